using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace norleVo.Common
{
    /// <summary>
    /// The folders an update installs into, so the client knows which rights it needs.
    /// </summary>
    [Flags]
    public enum InstallingTo { BaseDir = 1, SysDir = 2, CommonDesktop = 4, CommonStartMenu = 8, CommonAppData = 16 }

    /// <summary>
    /// One update offered in the server file: the version it updates from, where its update file
    /// can be downloaded, and the file's size and Adler-32. RegChanges holds one sample change per
    /// base key the update writes to.
    /// </summary>
    public class VersionChoice
    {
        public string Version;
        public string Changes;
        public List<string> FileSites = new List<string>();
        public InstallingTo InstallingTo;
        public long Adler32;
        public long FileSize;
        public List<RegChange> RegChanges = new List<RegChange>();
    }

    /// <summary>
    /// The server file: the newest version and every update that leads to it.
    /// </summary>
    public class UpdateEngine
    {
        public string NewVersion;
        public List<VersionChoice> VersionChoices = new List<VersionChoice>();

        /// <summary>
        /// Writes the header "IUSDFV2", the newest version, each version choice (139 ... 155) and
        /// end byte 255.
        /// </summary>
        public void SaveServerDatav2(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                fs.Write(Encoding.UTF8.GetBytes("IUSDFV2"), 0, 7);

                WriteFiles.WriteString(fs, 1, NewVersion);

                foreach (VersionChoice choice in VersionChoices)
                {
                    fs.WriteByte(139);

                    WriteFiles.WriteString(fs, 1, choice.Version);

                    foreach (string site in choice.FileSites)
                        WriteFiles.WriteString(fs, 2, site);

                    if (!string.IsNullOrEmpty(choice.Changes))
                        WriteFiles.WriteString(fs, 3, choice.Changes);

                    WriteFiles.WriteInt(fs, 4, (int)choice.InstallingTo);
                    WriteFiles.WriteLong(fs, 5, choice.Adler32);
                    WriteFiles.WriteLong(fs, 6, choice.FileSize);

                    foreach (RegChange reg in choice.RegChanges)
                        reg.WriteToStream(fs, true);

                    fs.WriteByte(155);
                }

                fs.WriteByte(255);
            }
        }

        /// <summary>
        /// Compares dotted versions part by part: numbers by value, other parts as text without
        /// regard to case. A missing part counts as 0, so "1.0" equals "1.0.0".
        /// Returns -1, 0 or 1.
        /// </summary>
        public static int VersionCompare(string v1, string v2)
        {
            string[] parts1 = v1.Split('.');
            string[] parts2 = v2.Split('.');

            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                string p1 = i < parts1.Length ? parts1[i] : "0";
                string p2 = i < parts2.Length ? parts2[i] : "0";
                int n1, n2, result;

                if (int.TryParse(p1, out n1) && int.TryParse(p2, out n2))
                    result = n1.CompareTo(n2);
                else
                    result = string.Compare(p1, p2, StringComparison.OrdinalIgnoreCase);

                if (result != 0)
                    return Math.Sign(result);
            }

            return 0;
        }

        /// <summary>
        /// The next version: the number at the end goes up by one ("1.0.9" gives "1.0.10"). A
        /// version that doesn't end in a digit gets ".1" added.
        /// </summary>
        public static string VerisonPlusPlus(string version)
        {
            int start = version.Length;

            while (start > 0 && char.IsDigit(version[start - 1]))
                start--;

            if (start == version.Length)
                return version + ".1";

            return version.Substring(0, start) + (long.Parse(version.Substring(start)) + 1);
        }
    }
}
