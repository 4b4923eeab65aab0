// Stand-in for EnterpriseDT.Net.Ftp.FTPClient (an FTP client library that cannot be had here).
// Only the members the designer calls, each handed on to the FluentFTP package.
using System.Collections.Generic;
using System.Net;
using FluentFTP;
using FluentFTP.Exceptions;

namespace EnterpriseDT.Net.Ftp
{
    public class FTPClient
    {
        FtpClient m_Client;

        public string RemoteHost { get; set; }

        public int ControlPort { get; set; }

        public bool Connected
        {
            get { return m_Client != null && m_Client.IsConnected; }
        }

        /// <summary>
        /// Prepares the connection to RemoteHost:ControlPort. FluentFTP opens it and logs in
        /// together, so the socket is opened by Login.
        /// </summary>
        public void Connect()
        {
            if (m_Client != null)
                m_Client.Dispose();

            m_Client = new FtpClient(RemoteHost, ControlPort);

            // The designer's Up button changes to "..", which FluentFTP refuses by default.
            m_Client.Config.SanitizeTraversal = false;
        }

        public void Login(string user, string password)
        {
            m_Client.Credentials = new NetworkCredential(user, password);
            m_Client.Connect();
        }

        public void ChDir(string dir)
        {
            m_Client.SetWorkingDirectory(dir);
        }

        public string Pwd()
        {
            return m_Client.GetWorkingDirectory();
        }

        public FTPFile[] DirDetails(string dir)
        {
            List<FTPFile> files = new List<FTPFile>();

            foreach (FtpListItem item in m_Client.GetListing(dir))
                files.Add(new FTPFile(item.Name, item.Type == FtpObjectType.Directory, item.Modified));

            return files.ToArray();
        }

        public void MkDir(string dir)
        {
            FtpReply reply = m_Client.Execute("MKD " + dir);

            if (!reply.Success)
                throw new FtpCommandException(reply);
        }

        public void Rename(string from, string to)
        {
            m_Client.Rename(from, to);
        }

        public void Quit()
        {
            m_Client.Disconnect();
        }
    }
}
