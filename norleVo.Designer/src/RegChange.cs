using System;
using System.IO;
using Microsoft.Win32;

namespace norleVo.Common
{
    /// <summary>
    /// Values are the item indices of the designer's base-key combo box.
    /// </summary>
    public enum RegBasekeys { HKEY_CLASSES_ROOT = 0, HKEY_CURRENT_CONFIG = 1, HKEY_CURRENT_USER = 2, HKEY_LOCAL_MACHINE = 3, HKEY_USERS = 4 }

    /// <summary>
    /// Values are the item indices of the designer's registry action combo box.
    /// </summary>
    public enum RegOperations { CreateValue = 0, RemoveValue = 1, CreateKey = 2, RemoveKey = 3 }

    /// <summary>
    /// One registry change. ValueData is an int for DWord, a long for QWord, and the text for every
    /// other kind (for Binary, the path of the file that holds the data).
    /// </summary>
    public class RegChange : ICloneable
    {
        public RegBasekeys RegBasekey;
        public RegOperations RegOperation;
        public RegistryValueKind RegValueKind;
        public string SubKey;
        public string ValueName;
        public object ValueData;

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Writes start byte 140, the fields, then end byte 158. When embedded (written into an
        /// update for the client), Binary data is written as the bytes of its file instead of the
        /// path.
        /// </summary>
        public void WriteToStream(Stream fs, bool embedded)
        {
            fs.WriteByte(140);

            WriteFiles.WriteInt(fs, 1, (int)RegBasekey);
            WriteFiles.WriteInt(fs, 2, (int)RegOperation);
            WriteFiles.WriteInt(fs, 3, (int)RegValueKind);
            WriteFiles.WriteString(fs, 4, SubKey);
            WriteFiles.WriteString(fs, 5, ValueName);

            if (RegValueKind == RegistryValueKind.DWord)
                WriteFiles.WriteInt(fs, 6, (int)ValueData);
            else if (RegValueKind == RegistryValueKind.QWord)
                WriteFiles.WriteLong(fs, 7, (long)ValueData);
            else if (embedded && RegValueKind == RegistryValueKind.Binary)
                WriteFiles.WriteByteArray(fs, 9, File.ReadAllBytes((string)ValueData));
            else
                WriteFiles.WriteString(fs, 8, (string)ValueData);

            fs.WriteByte(158);
        }

        /// <summary>
        /// Reads one change written by WriteToStream into a project (not embedded), after the
        /// caller has read its start byte 140, up to and including end byte 158.
        /// </summary>
        public static RegChange ReadFromStream(Stream fs)
        {
            RegChange reg = new RegChange();

            for (byte b = (byte)fs.ReadByte(); !ReadFiles.ReachedEndByte(fs, b, 158); b = (byte)fs.ReadByte())
            {
                switch (b)
                {
                    case 1:
                        reg.RegBasekey = (RegBasekeys)ReadFiles.ReadInt(fs);
                        break;
                    case 2:
                        reg.RegOperation = (RegOperations)ReadFiles.ReadInt(fs);
                        break;
                    case 3:
                        reg.RegValueKind = (RegistryValueKind)ReadFiles.ReadInt(fs);
                        break;
                    case 4:
                        reg.SubKey = ReadFiles.ReadString(fs);
                        break;
                    case 5:
                        reg.ValueName = ReadFiles.ReadString(fs);
                        break;
                    case 6:
                        reg.ValueData = ReadFiles.ReadInt(fs);
                        break;
                    case 7:
                        reg.ValueData = ReadFiles.ReadLong(fs);
                        break;
                    case 8:
                        reg.ValueData = ReadFiles.ReadString(fs);
                        break;
                    default:
                        ReadFiles.SkipField(fs, b);
                        break;
                }
            }

            return reg;
        }
    }
}
