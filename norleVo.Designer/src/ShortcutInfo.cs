using System;
using System.IO;

namespace norleVo.Common
{
    /// <summary>
    /// How the shortcut's program starts. The values are the Windows show commands, and the
    /// designer's combo box items in order (index + 1).
    /// </summary>
    public enum WindowStyle { Normal = 1, Minimized = 2, Maximized = 3 }

    public class ShortcutInfo : ICloneable
    {
        public string Path;
        public string WorkingDirectory;
        public string Description;
        public WindowStyle WindowStyle = WindowStyle.Normal;

        /// <summary>
        /// Where the shortcut is created, relative in the same way as UpdateFile.RelativePath
        /// (for example "coms\Product\App.lnk"). Only written when embedded in an update.
        /// </summary>
        public string RelativeOuputPath;

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Reads the fields a project holds (SaveToStream not embedded) after the start byte 141,
        /// which the caller has read, up to and including end byte 142.
        /// </summary>
        public static ShortcutInfo LoadFromStream(Stream fs)
        {
            ShortcutInfo info = new ShortcutInfo();

            for (byte b = (byte)fs.ReadByte(); !ReadFiles.ReachedEndByte(fs, b, 142); b = (byte)fs.ReadByte())
            {
                switch (b)
                {
                    case 1:
                        info.Path = ReadFiles.ReadString(fs);
                        break;
                    case 2:
                        info.WorkingDirectory = ReadFiles.ReadString(fs);
                        break;
                    case 3:
                        info.Description = ReadFiles.ReadString(fs);
                        break;
                    case 4:
                        info.WindowStyle = (WindowStyle)ReadFiles.ReadInt(fs);
                        break;
                    default:
                        ReadFiles.SkipField(fs, b);
                        break;
                }
            }

            return info;
        }

        /// <summary>
        /// Writes start byte 141, the fields, then end byte 142. When embedded (written into an
        /// update for the client), the output path is written too.
        /// </summary>
        public void SaveToStream(Stream fs, bool embedded)
        {
            fs.WriteByte(141);

            WriteFiles.WriteString(fs, 1, Path);
            WriteFiles.WriteString(fs, 2, WorkingDirectory);
            WriteFiles.WriteString(fs, 3, Description);
            WriteFiles.WriteInt(fs, 4, (int)WindowStyle);

            if (embedded)
                WriteFiles.WriteString(fs, 5, RelativeOuputPath);

            fs.WriteByte(142);
        }
    }
}
