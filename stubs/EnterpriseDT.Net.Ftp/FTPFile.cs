// Stand-in for EnterpriseDT.Net.Ftp.FTPFile: one entry of FTPClient.DirDetails.
using System;

namespace EnterpriseDT.Net.Ftp
{
    public class FTPFile
    {
        public FTPFile(string name, bool dir, DateTime lastModified)
        {
            Name = name;
            Dir = dir;
            LastModified = lastModified;
        }

        public string Name { get; }

        public bool Dir { get; }

        public DateTime LastModified { get; }
    }
}
