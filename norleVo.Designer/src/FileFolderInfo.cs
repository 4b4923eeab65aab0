/*
 * Holds one file or folder entry of the designer's tree: its name, type, local and backup paths,
 * execution settings, tree view state and an optional shortcut. LoadFromStream and SaveToStream
 * move it in and out of a tagged stream, where each field is a marker byte followed by a value
 * handled by ReadFiles or WriteFiles. Compare puts folders before files and orders names with
 * FilenameComparer. Clone copies an entry.
 */
using System;
using System.IO;
using norleVo.Common;

namespace norleVo.Designer
{
    public class FileFolderInfo : ICloneable
    {
        #region Private Variables

        private string m_Name;
        private FileFolderType m_Type;
        private string m_CompletePath;
        private string m_BackupCompletePath;
        private bool m_ExecuteFile;
        private bool m_ExecuteBefore;
        private string m_CommandLineSwitch;
        /// <summary>
        /// Starts true, so a folder written by SaveToStream, which never writes tag 71, loads back
        /// with waiting turned on.
        /// </summary>
        private bool m_WaitForExecution = true;
        private bool m_IsExpanded;
        private bool m_IsSelected;
        /// <summary>
        /// When set on a File entry, SaveToStream writes this shortcut's data instead of the path,
        /// execution, switch and backup fields.
        /// </summary>
        private ShortcutInfo m_ShortcutInfo;
        
        #endregion

        #region Non-saved Variables
        /// <summary>
        /// Kept only in memory: SaveToStream never writes it and LoadFromStream never sets it.
        /// </summary>
        public BackupInfo PendingBackupAction;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default (null name, default type, WaitForExecution true);
        /// LoadFromStream starts from this and fills fields as their tags arrive.
        /// </summary>
        public FileFolderInfo(){ }

        public FileFolderInfo(FileFolderType type)
        {
            m_Type = type;
        }
        public FileFolderInfo(string name, FileFolderType type)
        {
            m_Name = name;
            m_Type = type;
        }
        #endregion

        #region Public Accessors

        public ShortcutInfo ShortcutInfo
        {
            get { return m_ShortcutInfo; }
            set { m_ShortcutInfo = value; }
        }
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; }
        }
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set { m_IsExpanded = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public FileFolderType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string CompletePath
        {
            get { return m_CompletePath; }
            set { m_CompletePath = value; }
        }

        public string BackupCompletePath
        {
            get { return m_BackupCompletePath; }
            set { m_BackupCompletePath = value; }
        }

        public bool ExecuteFile
        {
            get { return m_ExecuteFile; }
            set { m_ExecuteFile = value; }
        }

        public bool ExecuteBefore
        {
            get { return m_ExecuteBefore; }
            set { m_ExecuteBefore = value; }
        }
        public bool WaitForExecution
        {
            get { return m_WaitForExecution; }
            set { m_WaitForExecution = value; }
        }

        public string CommandLineSwitch
        {
            get { return m_CommandLineSwitch; }
            set { m_CommandLineSwitch = value; }
        }
        #endregion

        #region Save/Load to file

        public static FileFolderInfo LoadFromStream(Stream fs)
        {
            FileFolderInfo info = new FileFolderInfo();

            // Reads one tag byte per pass and stops when ReadFiles.ReachedEndByte reports the end
            // with marker 154 or when the byte is 155; each case reads the value after its tag, so
            // tag and value must stay in step.
            for(byte b = (byte)fs.ReadByte() ;
                !ReadFiles.ReachedEndByte(fs, b, 154) && b != 155;
                b = (byte)fs.ReadByte()) //read starting byte
            {
                switch (b)
                {
                    // Type may arrive as an enum name (tag 66), matched without regard to case, or
                    // as an int (tag 81); if both appear the later one wins, and a name matching
                    // no member makes Enum.Parse throw.
                    case 66: //old 'type'
                        info.Type = (FileFolderType)Enum.Parse(typeof(FileFolderType), ReadFiles.ReadString(fs), true);
                        break;
                    case 81: //new 'type'
                        info.Type = (FileFolderType)ReadFiles.ReadInt(fs);
                        break;
                    case 67: //'name'
                        info.Name = ReadFiles.ReadString(fs);
                        break;
                    case 68: //'completepath'
                        info.CompletePath = ReadFiles.ReadString(fs);
                        break;
                    case 69: //'executebefore'
                        info.ExecuteBefore = ReadFiles.ReadBool(fs);
                        break;
                    case 70: //'executefile'
                        info.ExecuteFile = ReadFiles.ReadBool(fs);
                        break;
                    case 71: //'waitForExecution'
                        info.WaitForExecution = ReadFiles.ReadBool(fs);
                        break;
                    case 72: //'cmdlineswitches'
                        info.CommandLineSwitch = ReadFiles.ReadString(fs);
                        break;
                    case 83: //'BackupCompletePath'
                        info.BackupCompletePath = ReadFiles.ReadString(fs);
                        break;
                    case 73: //IsExpanded
                        info.IsExpanded = ReadFiles.ReadBool(fs);
                        break;
                    case 80: //IsSelected
                        info.IsSelected = ReadFiles.ReadBool(fs);
                        break;
                    // The shortcut data after this tag is read by ShortcutInfo.LoadFromStream.
                    case 141: //shortcut
                        info.ShortcutInfo = ShortcutInfo.LoadFromStream(fs);
                        break;

                    // Any tag not listed is passed with the stream to ReadFiles.SkipField instead
                    // of being stored on this entry.
                    default:
                        ReadFiles.SkipField(fs, b);
                        break;
                }
            }

            return info;
        }
        public void SaveToStream(Stream fs)
        {
            // Type is always written as an int under tag 81, so an entry loaded from the older
            // name form (tag 66) is saved back in the int form.
            WriteFiles.WriteInt(fs, 81, (int)m_Type);
            WriteFiles.WriteString(fs, 67, m_Name);
            // Folders get only type, name and the two view flags; paths and execution settings are
            // written just for files.
            if (m_Type == FileFolderType.File)
            {
                if (m_ShortcutInfo == null)     //don't export local file information for shortcuts
                {
                    WriteFiles.WriteString(fs, 68, m_CompletePath);
                    WriteFiles.WriteBool(fs, 70, m_ExecuteFile);
                    WriteFiles.WriteBool(fs, 69, m_ExecuteBefore);
                    WriteFiles.WriteBool(fs, 71, m_WaitForExecution);

                    // A null or empty switch or backup path is left out, so after a reload it
                    // comes back as null rather than an empty string.
                    if (!string.IsNullOrEmpty(m_CommandLineSwitch))
                        WriteFiles.WriteString(fs, 72, m_CommandLineSwitch);
                    
                    if (!string.IsNullOrEmpty(m_BackupCompletePath))
                        WriteFiles.WriteString(fs, 83, m_BackupCompletePath);
                }
                else
                {
                    m_ShortcutInfo.SaveToStream(fs, false);
                }
            }

            //only add if true
            if (m_IsExpanded)
                WriteFiles.WriteBool(fs, 73, true);

            //only add if true
            if (m_IsSelected)
                WriteFiles.WriteBool(fs, 80, true);
        }
        #endregion

        #region compare, clone, and types
        /// <summary>
        /// Same type compares names through FilenameComparer; File against Folder gives 1 and any
        /// other type mismatch gives -1, so Folder "b" against File "a" returns -1 and the folder
        /// sorts first despite its name.
        /// </summary>
        public static int Compare(FileFolderInfo info1, FileFolderInfo info2)
        {
            if (info1.Type == info2.Type)
            {
                return FilenameComparer.Compare(info1.Name, info2.Name);
            }
            if (info1.Type == FileFolderType.File && info2.Type == FileFolderType.Folder)
            {
                //files come after folders
                return 1;
            }
            return -1;
        }
        /// <summary>
        /// Same ordering as the overload above, but against a type and name given separately, with
        /// no second FileFolderInfo needed.
        /// </summary>
        public static int Compare(FileFolderInfo info1, FileFolderType type2, string name2)
        {
            if (info1.Type == type2)
            {
                return FilenameComparer.Compare(info1.Name, name2);
            }
            if (info1.Type == FileFolderType.File && type2 == FileFolderType.Folder)
            {
                //files come after folders
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// The shortcut gets its own copy through its Clone, while PendingBackupAction is assigned
        /// by reference, so both entries share one BackupInfo object.
        /// </summary>
        public object Clone()
        {
            FileFolderInfo info = new FileFolderInfo(m_Name, m_Type);

            info.m_CompletePath = m_CompletePath;
            info.m_ExecuteFile = m_ExecuteFile;
            info.m_ExecuteBefore = m_ExecuteBefore;
            info.m_CommandLineSwitch = m_CommandLineSwitch;
            info.m_WaitForExecution = m_WaitForExecution;
            info.m_IsExpanded = m_IsExpanded;
            info.m_IsSelected = m_IsSelected;
            info.m_BackupCompletePath = m_BackupCompletePath;
            info.PendingBackupAction = PendingBackupAction;

            if (m_ShortcutInfo != null)
                info.m_ShortcutInfo = (ShortcutInfo)m_ShortcutInfo.Clone();

            return info;
        }
        #endregion

    }
}
