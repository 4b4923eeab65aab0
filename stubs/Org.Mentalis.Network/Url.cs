// Stand-in for Org.Mentalis.Network.Url (a URL parser library that cannot be had here).
// Splits an address like ftp://user:pass@host/dir with System.Uri, and builds it again.
using System;

namespace Org.Mentalis.Network
{
    public class Url
    {
        readonly string m_Scheme;

        /// <summary>
        /// The parts as they stand in the address (escaped); the Decoded forms unescape them.
        /// </summary>
        public string Host, Path, Username, Password;

        public Url(string url)
        {
            Uri uri = new Uri(url);

            m_Scheme = uri.Scheme;
            Host = uri.Host;
            Path = uri.AbsolutePath;

            string[] userInfo = uri.UserInfo.Split(new char[] { ':' }, 2);
            Username = userInfo[0];
            Password = userInfo.Length > 1 ? userInfo[1] : "";
        }

        public string DecodedUsername
        {
            get { return Uri.UnescapeDataString(Username); }
        }

        public string DecodedPassword
        {
            get { return Uri.UnescapeDataString(Password); }
        }

        public string DecodedPath
        {
            get { return Uri.UnescapeDataString(Path); }
        }

        /// <summary>
        /// The whole address, e.g. ftp://user:pass@host/dir; the user part is left out when
        /// there is no user name. A user name or password set as typed (e.g. p@ss) has the
        /// characters that would end it escaped.
        /// </summary>
        public override string ToString()
        {
            string userInfo = "";

            if (!string.IsNullOrEmpty(Username))
                userInfo = EscapeUserInfo(Username) + (string.IsNullOrEmpty(Password) ? "" : ":" + EscapeUserInfo(Password)) + "@";

            return m_Scheme + "://" + userInfo + Host + (Path.StartsWith("/") ? Path : "/" + Path);
        }

        static string EscapeUserInfo(string part)
        {
            return part.Replace("@", "%40").Replace(":", "%3A").Replace("/", "%2F");
        }
    }
}
