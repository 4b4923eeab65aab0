using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace norleVo.Common
{
    /// <summary>
    /// One file of an update. Filename is the file on this computer; RelativePath is where it goes,
    /// starting with the folder code ("base", "syst", "comd", "coms", "coma" or "temp").
    /// DeltaPatchRelativePath holds the old file's path until UpdateBuilder makes a patch, then the
    /// patch's path inside the update zip.
    /// </summary>
    public class UpdateFile
    {
        public string Filename;
        public string RelativePath;
        public string DeltaPatchRelativePath;
        public long NewFileAdler32;
        public bool DeleteFile;
        public bool IsNETAssembly;

        public bool Execute;
        public bool ExecuteBefore;
        public bool WaitForExecution;
        public string CommandLineArgs;
    }

    /// <summary>
    /// What one update does on the client. Saved as the update details file (updtdetails.udt)
    /// inside the update zip.
    /// </summary>
    public class UpdateDetails
    {
        public List<UpdateFile> UpdateFiles = new List<UpdateFile>();
        public List<RegChange> RegistryModifications = new List<RegChange>();
        public List<ShortcutInfo> ShortcutInfos = new List<ShortcutInfo>();

        /// <summary>
        /// Writes the header "IUUDFV2", the registry changes (140 ... 158), the files (138 ... 154),
        /// the shortcuts (141 ... 142) and end byte 255. The stream is left open.
        /// </summary>
        public void Save(Stream fs)
        {
            fs.Write(Encoding.UTF8.GetBytes("IUUDFV2"), 0, 7);

            foreach (RegChange reg in RegistryModifications)
                reg.WriteToStream(fs, true);

            foreach (UpdateFile file in UpdateFiles)
            {
                fs.WriteByte(138);

                WriteFiles.WriteString(fs, 1, file.RelativePath);

                if (file.DeltaPatchRelativePath != null)
                {
                    WriteFiles.WriteString(fs, 2, file.DeltaPatchRelativePath);
                    // lets the client check the patched file
                    WriteFiles.WriteLong(fs, 3, file.NewFileAdler32);
                }

                if (file.DeleteFile)
                    WriteFiles.WriteBool(fs, 4, true);

                if (file.IsNETAssembly)
                    WriteFiles.WriteBool(fs, 5, true);

                if (file.Execute)
                {
                    WriteFiles.WriteBool(fs, 6, true);
                    WriteFiles.WriteBool(fs, 7, file.ExecuteBefore);
                    WriteFiles.WriteBool(fs, 8, file.WaitForExecution);

                    if (!string.IsNullOrEmpty(file.CommandLineArgs))
                        WriteFiles.WriteString(fs, 9, file.CommandLineArgs);
                }

                fs.WriteByte(154);
            }

            foreach (ShortcutInfo shortcut in ShortcutInfos)
                shortcut.SaveToStream(fs, true);

            fs.WriteByte(255);
        }
    }
}
