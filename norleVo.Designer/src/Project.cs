using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using norleVo.Common;
using norleVo.Designer.Icons;
using wyDay.Controls;

namespace norleVo.Designer
{
    /// <summary>
    /// One open project: its settings, its versions (each holding the files, folders, shortcuts
    /// and registry changes new in that version), its sites, and the undo/redo history of the
    /// designer's edits. Saved to and opened from a .wyp file of tagged fields.
    /// </summary>
    public class Project
    {
        /// <summary>
        /// Indexes into Revision.FilesFolders.
        /// </summary>
        public enum FileFolderLocation
        {
            BaseDirectory = 0,
            SystemDirectory = 1,
            CommonAppData = 2,
            AppData = 3,
            CommonDesktop = 4,
            CommonStartMenu = 5
        }

        /// <summary>
        /// The client's own server site, used when the project lists none.
        /// </summary>
        public const string DefaultWyDayCSSite = "http://updater-vendor.example/updates/client.wys";

        const string ProjectHeader = "IUPDFV2";
        const string ClientHeader = "IUCDFV2";

        /// <summary>
        /// The folder in an update that each root of Revision.FilesFolders installs to (a to g).
        /// </summary>
        static readonly string[] RootFolders = { "base", "system", "comappdata", "appdata", "comdesktop", "comstartmenu", "temp" };

        #region Project settings

        public string Filename;
        public string ProductName;
        public string CompanyName;
        public string ClientTheme;
        public string Language;

        public string UpdateFilename = "update%versionfrom%.wyu";
        public string ServerFilename = "server.wys";
        public string UpdatesOutputDir = "Updates";
        public string ClientOutputDir = "Client";
        public string BackupDirectory = "Backup\\%version%";
        public bool BackupFiles;

        public bool DeltaCompressionEnabled = true;
        public int DeltaCompressionLevel = 7;
        public int ZipCompressionLevel = 7;
        public bool CreateCatchAllUpdate = true;
        public bool CompressServerFiles = true;
        public bool OnlyAddShortcutsWhenPrevExisted;
        public string NoUpdateToLatestLinkText;
        public string NoUpdateToLatestLinkURL;

        public List<string> ClientServerSites = new List<string> { DefaultWyDayCSSite };

        /// <summary>
        /// Site nodes show the parsed address; Tag holds the address as entered.
        /// </summary>
        public List<TreeNode> UpdateSiteMirrors = new List<TreeNode>();
        public List<TreeNode> ServerSiteMirrors = new List<TreeNode>();

        /// <summary>
        /// Upload site nodes hold the whole address in Tag and show it with the password hidden.
        /// </summary>
        public List<TreeNode> UploadSites = new List<TreeNode>();

        public List<Revision> Revisions = new List<Revision>();

        #endregion

        #region Designer state (not saved)

        public Revision CurrentRevision;
        public TabStrip RevisionTabStrip;

        public SystemImageList ImageList;
        public VistaApi.TreeView RegistryTV;

        public int Group;
        public int Subsection;

        public ClientTheme EditingTheme = new ClientTheme();
        public bool IsEditingTheme;
        public bool IsAddThemeText;

        public TreeNode SelectedUploadSite;
        public TreeNode SelectedUpdateSite;
        public TreeNode SelectedServerSite;

        /// <summary>
        /// The update files of the last build, then its server file. Saved with the project (the
        /// designer marks it changed after a build), so they can be uploaded after reopening it.
        /// </summary>
        public List<string> UpdateLocalFilenames = new List<string>();
        public object UpdateLocalFilenamesVersion;

        public List<ErrorItem> ErrorItems = new List<ErrorItem>();

        /// <summary>
        /// Set when versions are added, removed, moved or renamed, so the version lists get
        /// refilled.
        /// </summary>
        public bool VersionDataDirty;

        /// <summary>
        /// False while the designer fills its fields, or while an undo or redo runs, so those
        /// changes are not recorded.
        /// </summary>
        public bool CanAddToUndoRedo = true;

        public Stack UndoStack = new Stack();
        public Stack RedoStack = new Stack();

        public event EventHandler DirtyStatusChanged;
        public event EventHandler UndoRedoStatusChanged;

        readonly char m_PasswordChar;
        bool m_IsDirty;

        #endregion

        #region Constructors

        /// <summary>
        /// A new project with one version, 1.0.
        /// </summary>
        public Project(SystemImageList imageList, VistaApi.TreeView registryTV, char passwordChar)
        {
            ImageList = imageList;
            RegistryTV = registryTV;
            m_PasswordChar = passwordChar;

            CurrentRevision = new Revision(this, 0) { Version = "1.0" };
            Revisions.Add(CurrentRevision);
        }

        /// <summary>
        /// Opens filename. Throws when it is not a project file or cannot be read.
        /// </summary>
        public Project(SystemImageList imageList, VistaApi.TreeView registryTV, char passwordChar, string filename)
            : this(imageList, registryTV, passwordChar)
        {
            Filename = filename;

            Revisions.Clear();
            ClientServerSites.Clear();

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                byte[] header = new byte[7];
                fs.Read(header, 0, 7);

                if (Encoding.UTF8.GetString(header) != ProjectHeader)
                    throw new Exception("The file is not a norleVo project file.");

                for (byte b = (byte)fs.ReadByte(); !ReadFiles.ReachedEndByte(fs, b, 255); b = (byte)fs.ReadByte())
                {
                    switch (b)
                    {
                        case 1:
                            ProductName = ReadFiles.ReadString(fs);
                            break;
                        case 2:
                            CompanyName = ReadFiles.ReadString(fs);
                            break;
                        case 3:
                            ClientTheme = ReadFiles.ReadString(fs);
                            break;
                        case 4:
                            Language = ReadFiles.ReadString(fs);
                            break;
                        case 5:
                            UpdateFilename = ReadFiles.ReadString(fs);
                            break;
                        case 6:
                            ServerFilename = ReadFiles.ReadString(fs);
                            break;
                        case 7:
                            UpdatesOutputDir = ReadFiles.ReadString(fs);
                            break;
                        case 8:
                            ClientOutputDir = ReadFiles.ReadString(fs);
                            break;
                        case 9:
                            DeltaCompressionEnabled = ReadFiles.ReadBool(fs);
                            break;
                        case 10:
                            DeltaCompressionLevel = ReadFiles.ReadInt(fs);
                            break;
                        case 11:
                            ZipCompressionLevel = ReadFiles.ReadInt(fs);
                            break;
                        case 12:
                            CreateCatchAllUpdate = ReadFiles.ReadBool(fs);
                            break;
                        case 13:
                            CompressServerFiles = ReadFiles.ReadBool(fs);
                            break;
                        case 14:
                            OnlyAddShortcutsWhenPrevExisted = ReadFiles.ReadBool(fs);
                            break;
                        case 15:
                            NoUpdateToLatestLinkText = ReadFiles.ReadString(fs);
                            break;
                        case 16:
                            NoUpdateToLatestLinkURL = ReadFiles.ReadString(fs);
                            break;
                        case 17:
                            BackupDirectory = ReadFiles.ReadString(fs);
                            break;
                        case 18:
                            BackupFiles = ReadFiles.ReadBool(fs);
                            break;
                        case 19:
                            ClientServerSites.Add(ReadFiles.ReadString(fs));
                            break;
                        case 20:
                            UpdateSiteMirrors.Add(SiteNode(ReadFiles.ReadString(fs)));
                            break;
                        case 21:
                            ServerSiteMirrors.Add(SiteNode(ReadFiles.ReadString(fs)));
                            break;
                        case 22:
                            UploadSites.Add(UploadSiteNode(ReadFiles.ReadString(fs)));
                            break;
                        case 23:
                            UpdateLocalFilenames.Add(ReadFiles.ReadString(fs));
                            break;
                        case 130: //start of a version
                            Revision rev = new Revision(this, Revisions.Count);
                            Revisions.Add(rev);
                            LoadRevision(fs, rev);
                            break;
                        default:
                            ReadFiles.SkipField(fs, b);
                            break;
                    }
                }
            }

            // the newest version is the one on show
            CurrentRevision = Revisions[Revisions.Count - 1];
        }

        /// <summary>
        /// Reads a version's fields up to its end byte 131. Registry changes are put back into
        /// the version's registry tree as they are read.
        /// </summary>
        void LoadRevision(Stream fs, Revision rev)
        {
            for (byte b = (byte)fs.ReadByte(); !ReadFiles.ReachedEndByte(fs, b, 131); b = (byte)fs.ReadByte())
            {
                switch (b)
                {
                    case 1:
                        rev.Version = ReadFiles.ReadString(fs);
                        break;
                    case 2:
                        rev.Changes = ReadFiles.ReadString(fs);
                        break;
                    case 3:
                        rev.PostUpdateCommands = ReadFiles.ReadString(fs);
                        break;
                    case 132: //the files & folders of each root, in order
                        foreach (TreeNode root in rev.FilesFolders)
                            rev.LoadFileStructure(fs, root);
                        break;
                    case 140: //a registry change
                        rev.AddRegistryMod(RegChange.ReadFromStream(fs), null, false);
                        break;
                    default:
                        ReadFiles.SkipField(fs, b);
                        break;
                }
            }
        }

        #endregion

        #region Saving

        public void SaveProject()
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.Write))
            {
                fs.Write(Encoding.UTF8.GetBytes(ProjectHeader), 0, 7);

                // names and file names come before the sites and versions, which are parsed with
                // them as they are read back
                WriteFiles.WriteString(fs, 1, ProductName);
                WriteFiles.WriteString(fs, 2, CompanyName);
                WriteFiles.WriteString(fs, 3, ClientTheme);
                WriteFiles.WriteString(fs, 4, Language);
                WriteFiles.WriteString(fs, 5, UpdateFilename);
                WriteFiles.WriteString(fs, 6, ServerFilename);
                WriteFiles.WriteString(fs, 7, UpdatesOutputDir);
                WriteFiles.WriteString(fs, 8, ClientOutputDir);
                WriteFiles.WriteBool(fs, 9, DeltaCompressionEnabled);
                WriteFiles.WriteInt(fs, 10, DeltaCompressionLevel);
                WriteFiles.WriteInt(fs, 11, ZipCompressionLevel);
                WriteFiles.WriteBool(fs, 12, CreateCatchAllUpdate);
                WriteFiles.WriteBool(fs, 13, CompressServerFiles);
                WriteFiles.WriteBool(fs, 14, OnlyAddShortcutsWhenPrevExisted);
                WriteFiles.WriteString(fs, 15, NoUpdateToLatestLinkText);
                WriteFiles.WriteString(fs, 16, NoUpdateToLatestLinkURL);
                WriteFiles.WriteString(fs, 17, BackupDirectory);
                WriteFiles.WriteBool(fs, 18, BackupFiles);

                foreach (string site in ClientServerSites)
                    WriteFiles.WriteString(fs, 19, site);

                foreach (TreeNode tn in UpdateSiteMirrors)
                    WriteFiles.WriteString(fs, 20, (string)tn.Tag);

                foreach (TreeNode tn in ServerSiteMirrors)
                    WriteFiles.WriteString(fs, 21, (string)tn.Tag);

                foreach (TreeNode tn in UploadSites)
                    WriteFiles.WriteString(fs, 22, (string)tn.Tag);

                foreach (string file in UpdateLocalFilenames)
                    WriteFiles.WriteString(fs, 23, file);

                foreach (Revision rev in Revisions)
                {
                    fs.WriteByte(130);

                    WriteFiles.WriteString(fs, 1, rev.Version);
                    WriteFiles.WriteString(fs, 2, rev.Changes);
                    WriteFiles.WriteString(fs, 3, rev.PostUpdateCommands);

                    fs.WriteByte(132);
                    foreach (TreeNode root in rev.FilesFolders)
                        rev.SaveFileStructure(fs, root);

                    foreach (TreeNode baseKey in rev.RegistryChanges)
                        Revision.SaveRegistryChanges(fs, baseKey.Nodes);

                    fs.WriteByte(131);
                }

                fs.WriteByte(255);
            }

            // the saved state is now the only clean one
            m_IsDirty = false;
            DirtyUpPast();

            if (DirtyStatusChanged != null)
                DirtyStatusChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Dirty state

        public bool IsDirty
        {
            get { return m_IsDirty; }
            set
            {
                if (m_IsDirty == value)
                    return;

                m_IsDirty = value;

                if (DirtyStatusChanged != null)
                    DirtyStatusChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A project never saved needs saving even with no changes.
        /// </summary>
        public bool NeedsToBeSaved
        {
            get { return m_IsDirty || string.IsNullOrEmpty(Filename); }
        }

        /// <summary>
        /// The file no longer matches any earlier state, so no undo or redo makes the project
        /// clean again.
        /// </summary>
        public void DirtyUpPast()
        {
            foreach (UndoRedoInfo info in UndoStack)
                info.WasClean = false;

            foreach (UndoRedoInfo info in RedoStack)
                info.WasClean = false;
        }

        #endregion

        #region Undo/Redo

        public bool CanUndo
        {
            get { return UndoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return RedoStack.Count > 0; }
        }

        /// <summary>
        /// Records a change already made. A new change drops whatever could be redone.
        /// </summary>
        public void AddUndo(UndoRedoInfo info)
        {
            UndoStack.Push(info);
            RedoStack.Clear();

            IsDirty = true;
            OnUndoRedoStatusChanged();
        }

        /// <summary>
        /// Forgets the last change without reverting it (the designer has already put the value
        /// back). The project is clean again if it was before that change.
        /// </summary>
        public void RollbackLastUndo()
        {
            UndoRedoInfo info = (UndoRedoInfo)UndoStack.Pop();

            IsDirty = !info.WasClean;
            OnUndoRedoStatusChanged();
        }

        public void ExecuteUndo()
        {
            UndoRedoInfo info = (UndoRedoInfo)UndoStack.Pop();

            Execute(info, true);

            RedoStack.Push(info);
            OnUndoRedoStatusChanged();
        }

        public void ExecuteRedo()
        {
            UndoRedoInfo info = (UndoRedoInfo)RedoStack.Pop();

            Execute(info, false);

            UndoStack.Push(info);
            OnUndoRedoStatusChanged();
        }

        /// <summary>
        /// Reverts (undo) or reapplies a change. WasClean is swapped with the current state, so the
        /// same entry restores the right dirty state whichever way it is run next.
        /// </summary>
        void Execute(UndoRedoInfo info, bool undo)
        {
            bool becomesClean = info.WasClean;
            info.WasClean = !m_IsDirty;

            // a file info text box acts on the selected file, so that file is selected first
            if (info.TypeOfChange is NodeTypeOfChange && (NodeTypeOfChange)info.TypeOfChange == NodeTypeOfChange.InfoChange
                && ((TreeNode)info.OtherData).TreeView != null)
                ((TreeNode)info.OtherData).TreeView.SelectedNode = (TreeNode)info.OtherData;

            bool canAdd = CanAddToUndoRedo;
            CanAddToUndoRedo = false;

            ApplyChange(info, undo);

            CanAddToUndoRedo = canAdd;

            IsDirty = !becomesClean;
        }

        void ApplyChange(UndoRedoInfo info, bool undo)
        {
            if (info.TypeOfChange is NodeTypeOfChange)
            {
                NodeTypeOfChange type = (NodeTypeOfChange)info.TypeOfChange & ~NodeTypeOfChange.LastModOnNode;

                // several changes made as one step: undone last first
                if (info.Data is List<UndoRedoInfo>)
                {
                    List<UndoRedoInfo> steps = (List<UndoRedoInfo>)info.Data;

                    if (undo)
                    {
                        for (int i = steps.Count - 1; i >= 0; i--)
                            ApplyChange(steps[i], true);
                    }
                    else
                    {
                        foreach (UndoRedoInfo step in steps)
                            ApplyChange(step, false);
                    }
                }
                else if (info.Data is Revision)
                    ApplyVersionChange(info, type, undo);
                else if (info.Data is RegChange)
                    ApplyRegistryChange(info, type, undo);
                else if (type == NodeTypeOfChange.InfoChange)
                    SwapText(info);
                else
                    ApplyFileChange(info, type, undo);
            }
            else if (info.ReferenceControl is ComboBox)
                SwapComboBox(info);
            else
                SwapText(info);
        }

        /// <summary>
        /// Data holds the text before the change; the text it replaces is kept for the way back.
        /// Setting the text runs the box's own handler, which stores it in the project.
        /// </summary>
        static void SwapText(UndoRedoInfo info)
        {
            string current = info.ReferenceControl.Text;
            info.ReferenceControl.Text = (string)info.Data ?? "";
            info.Data = current;
        }

        /// <summary>
        /// Data is an item index, or a theme name (TypeOfChange -1) or language name (-2) that
        /// OtherData, the designer's Settings, turns into an index.
        /// </summary>
        static void SwapComboBox(UndoRedoInfo info)
        {
            ComboBox comboBox = (ComboBox)info.ReferenceControl;

            if (info.Data is int)
            {
                int index = comboBox.SelectedIndex;
                comboBox.SelectedIndex = (int)info.Data;
                info.Data = index;
                return;
            }

            Settings settings = (Settings)info.OtherData;
            string current;

            if ((int)info.TypeOfChange == -1)
            {
                current = comboBox.Text;
                comboBox.SelectedIndex = settings.FindTheme((string)info.Data);
            }
            else
            {
                // item 0 is the default language, which the project stores as no language
                current = comboBox.SelectedIndex > 0 ? settings.Languages[comboBox.SelectedIndex - 1].EnglishName : null;
                comboBox.SelectedIndex = settings.FindLanguage((string)info.Data) + 1;
            }

            info.Data = current;
        }

        /// <summary>
        /// Data is the node; OtherData its parent (add, remove), its previous parent (move) or
        /// its previous FileFolderInfo (edit). Moves and edits swap OtherData with the present
        /// state, so the entry can be run again the other way.
        /// </summary>
        void ApplyFileChange(UndoRedoInfo info, NodeTypeOfChange type, bool undo)
        {
            TreeNode node = (TreeNode)info.Data;
            TreeNode parent;

            switch (type)
            {
                case NodeTypeOfChange.Add:
                case NodeTypeOfChange.Remove:
                    parent = (TreeNode)info.OtherData;

                    if ((type == NodeTypeOfChange.Add) == undo)
                    {
                        node.Remove();
                        SelectFileNode(info, parent);
                    }
                    else
                    {
                        parent.Nodes.Add(node);
                        SelectFileNode(info, node);
                    }
                    break;

                case NodeTypeOfChange.Move:
                    parent = (TreeNode)info.OtherData;
                    info.OtherData = node.Parent;

                    node.Remove();
                    parent.Nodes.Add(node);
                    break;

                case NodeTypeOfChange.FileEdit:
                    FileFolderInfo ffi = (FileFolderInfo)info.OtherData;
                    info.OtherData = node.Tag;

                    // re-added so the tree's sorter puts it in place for its name
                    parent = node.Parent;
                    node.Remove();

                    node.Tag = ffi;
                    node.Text = ffi.Name;

                    if (ffi.Type == FileFolderType.File && ffi.ShortcutInfo == null)
                    {
                        node.ImageIndex = node.SelectedImageIndex = ImageList.IconIndex(ffi.CompletePath);
                        node.ForeColor = File.Exists(ffi.CompletePath) ? SystemColors.WindowText : Color.Red;
                    }

                    parent.Nodes.Add(node);
                    break;
            }

            // the last change on a node leaves it selected
            if (((NodeTypeOfChange)info.TypeOfChange & NodeTypeOfChange.LastModOnNode) == NodeTypeOfChange.LastModOnNode)
                SelectFileNode(info, node);
        }

        static void SelectFileNode(UndoRedoInfo info, TreeNode node)
        {
            if (node.TreeView != null)
                node.TreeView.SelectedNode = node;

            info.RevisionOn.SelectedFilesFolder = node;
        }

        /// <summary>
        /// Data is the change added or removed; for a replaced change (Rename) OtherData is the
        /// change it replaced, and adding either one back replaces the other.
        /// </summary>
        static void ApplyRegistryChange(UndoRedoInfo info, NodeTypeOfChange type, bool undo)
        {
            Revision rev = info.RevisionOn;

            if (type == NodeTypeOfChange.Rename)
            {
                rev.AddRegistryMod((RegChange)(undo ? info.OtherData : info.Data), null, false);
            }
            else if ((type == NodeTypeOfChange.Add) == undo)
            {
                TreeNode node = rev.GetNodeFromRegChange((RegChange)info.Data);

                if (node != null)
                    rev.RemoveRegistryMod(node);
            }
            else
            {
                rev.AddRegistryMod((RegChange)info.Data, null, true);
            }
        }

        /// <summary>
        /// Data is the version; OtherData the index it was added or removed at, or the index it was
        /// moved from (swapped with its present index as it is moved back).
        /// </summary>
        void ApplyVersionChange(UndoRedoInfo info, NodeTypeOfChange type, bool undo)
        {
            Revision rev = (Revision)info.Data;

            if (type == NodeTypeOfChange.Move)
            {
                int moveTo = (int)info.OtherData;
                info.OtherData = rev.RevisionIndex;

                MoveVersion(rev.RevisionIndex, moveTo);
            }
            else if ((type == NodeTypeOfChange.Add) == undo)
                RemoveRevision(rev.RevisionIndex);
            else
                InsertRevision((int)info.OtherData, rev);
        }

        void OnUndoRedoStatusChanged()
        {
            if (UndoRedoStatusChanged != null)
                UndoRedoStatusChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Versions

        /// <summary>
        /// Adds an empty version after the last one and shows it.
        /// </summary>
        public void AddVersion(string version)
        {
            Revision rev = new Revision(this, Revisions.Count) { Version = version };

            InsertRevision(rev.RevisionIndex, rev);

            if (CanAddToUndoRedo)
                AddUndo(new UndoRedoInfo(1, -1, null, !m_IsDirty, RevisionTabStrip, rev, rev.RevisionIndex) { TypeOfChange = NodeTypeOfChange.Add });
        }

        public void RemoveVersion(int index)
        {
            Revision rev = Revisions[index];

            RemoveRevision(index);

            if (CanAddToUndoRedo)
                AddUndo(new UndoRedoInfo(1, -1, null, !m_IsDirty, RevisionTabStrip, rev, index) { TypeOfChange = NodeTypeOfChange.Remove });
        }

        /// <summary>
        /// Moves the version at from to index to, with its tab.
        /// </summary>
        public void MoveVersion(int from, int to)
        {
            Revision rev = Revisions[from];

            Revisions.RemoveAt(from);
            Revisions.Insert(to, rev);
            RenumberRevisions();

            if (RevisionTabStrip != null)
                RevisionTabStrip.Move(from, to);

            VersionDataDirty = true;

            if (CanAddToUndoRedo)
                AddUndo(new UndoRedoInfo(1, -1, rev, !m_IsDirty, RevisionTabStrip, rev, from) { TypeOfChange = NodeTypeOfChange.Move });
        }

        void InsertRevision(int index, Revision rev)
        {
            Revisions.Insert(index, rev);
            RenumberRevisions();

            CurrentRevision = rev;

            // selecting the tab makes the designer show the version
            if (RevisionTabStrip != null)
            {
                RevisionTabStrip.Insert(index, rev.Version, null, false);
                RevisionTabStrip.Select(index);
            }

            VersionDataDirty = true;
        }

        /// <summary>
        /// The version after the removed one, or the new last one, becomes current, as the tab
        /// strip selects the same neighbour when the tab closes.
        /// </summary>
        void RemoveRevision(int index)
        {
            Revision rev = Revisions[index];

            Revisions.RemoveAt(index);
            RenumberRevisions();

            if (CurrentRevision == rev)
                CurrentRevision = Revisions[Math.Min(index, Revisions.Count - 1)];

            if (RevisionTabStrip != null)
                RevisionTabStrip.CloseTab(index);

            VersionDataDirty = true;
        }

        void RenumberRevisions()
        {
            for (int i = 0; i < Revisions.Count; i++)
                Revisions[i].RevisionIndex = i;
        }

        #endregion

        #region Sites

        /// <summary>
        /// Adds an upload site, shown with its password hidden.
        /// </summary>
        public void AddSite(Org.Mentalis.Network.Url url, TreeView list)
        {
            TreeNode node = UploadSiteNode(url.ToString());

            UploadSites.Add(node);
            list.Nodes.Add(node);
            list.SelectedNode = SelectedUploadSite = node;

            IsDirty = true;
        }

        /// <summary>
        /// Adds an update site (SiteType.UpdateSite) or a server site (SiteType.ClientSite).
        /// </summary>
        public void AddSite(string site, SiteType type, TreeView list)
        {
            TreeNode node = SiteNode(site);

            Sites(type).Add(node);
            list.Nodes.Add(node);
            list.SelectedNode = node;
            SetSelectedSite(type, node);

            IsDirty = true;
        }

        public void RemoveSite(TreeNode node, SiteType type, TreeView list)
        {
            Sites(type).Remove(node);
            list.Nodes.Remove(node);
            SetSelectedSite(type, list.SelectedNode);

            IsDirty = true;
        }

        public void RenameSite(TreeNode node, Org.Mentalis.Network.Url url, TreeView list)
        {
            TreeNode renamed = UploadSiteNode(url.ToString());

            node.Text = renamed.Text;
            node.Tag = renamed.Tag;

            IsDirty = true;
        }

        public void RenameSite(TreeNode node, string newName, SiteType type, TreeView list)
        {
            node.Text = ParseText(newName);
            node.Tag = newName;

            IsDirty = true;
        }

        public void MoveSite(TreeNode node, int newIndex, SiteType type, TreeView list)
        {
            List<TreeNode> sites = Sites(type);

            sites.Remove(node);
            sites.Insert(newIndex, node);

            list.Nodes.Remove(node);
            list.Nodes.Insert(newIndex, node);
            list.SelectedNode = node;
            SetSelectedSite(type, node);

            IsDirty = true;
        }

        List<TreeNode> Sites(SiteType type)
        {
            if (type == SiteType.Upload)
                return UploadSites;

            return type == SiteType.UpdateSite ? UpdateSiteMirrors : ServerSiteMirrors;
        }

        void SetSelectedSite(SiteType type, TreeNode node)
        {
            if (type == SiteType.Upload)
                SelectedUploadSite = node;
            else if (type == SiteType.UpdateSite)
                SelectedUpdateSite = node;
            else
                SelectedServerSite = node;
        }

        TreeNode SiteNode(string site)
        {
            return new TreeNode(ParseText(site)) { Tag = site };
        }

        TreeNode UploadSiteNode(string address)
        {
            Org.Mentalis.Network.Url url = new Org.Mentalis.Network.Url(address);

            if (!string.IsNullOrEmpty(url.Password))
                url.Password = new string(m_PasswordChar, url.DecodedPassword.Length);

            return new TreeNode(url.ToString()) { Tag = address };
        }

        #endregion

        #region Variables and paths

        public string ParseText(string text)
        {
            return ParseText(text, null, null);
        }

        /// <summary>
        /// %version% becomes rev's version; see the other overload.
        /// </summary>
        public string ParseText(string text, Revision rev)
        {
            return ParseText(text, rev, null);
        }

        /// <summary>
        /// Replaces %upd_filename%, %srv_filename%, %product%, %version% (with rev) and
        /// %versionfrom% (with versionFrom), ignoring case. A variable with no value is left as it
        /// is; %basedir% is left for the client.
        /// </summary>
        string ParseText(string text, Revision rev, string versionFrom)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // the file names are put in first, so the variables in them are replaced too
            text = ReplaceVariable(text, "%upd_filename%", UpdateFilename);
            text = ReplaceVariable(text, "%srv_filename%", ServerFilename);
            text = ReplaceVariable(text, "%product%", ProductName);
            text = ReplaceVariable(text, "%versionfrom%", versionFrom);

            if (rev != null)
                text = ReplaceVariable(text, "%version%", rev.Version);

            return text;
        }

        static string ReplaceVariable(string text, string variable, string value)
        {
            if (string.IsNullOrEmpty(value))
                return text;

            return Regex.Replace(text, variable, value.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// A relative path is taken from the project file's folder; rooted paths, and all paths of
        /// a project not yet saved, are returned as they are.
        /// </summary>
        public string AbsoluteFromRelative(string path)
        {
            if (string.IsNullOrEmpty(Filename) || Path.IsPathRooted(path))
                return path;

            return Path.Combine(Path.GetDirectoryName(Filename), path);
        }

        #endregion

        #region Building

        /// <summary>
        /// Writes the client file (client.wyc): the product, its newest version (the first one
        /// when limited), the server sites, the theme's images and header settings, the language
        /// file, and the limited flag. Returns the client folder.
        /// </summary>
        public string BuildClient(ClientTheme theme, string languageFile, bool limited)
        {
            string outputDir = AbsoluteFromRelative(ClientOutputDir);
            Directory.CreateDirectory(outputDir);

            using (FileStream fs = new FileStream(Path.Combine(outputDir, "client.wyc"), FileMode.Create, FileAccess.Write))
            {
                fs.Write(Encoding.UTF8.GetBytes(ClientHeader), 0, 7);

                WriteFiles.WriteString(fs, 1, CompanyName);
                WriteFiles.WriteString(fs, 2, ProductName);
                WriteFiles.WriteString(fs, 3, Revisions[limited ? 0 : Revisions.Count - 1].Version);

                foreach (TreeNode tn in ServerSiteMirrors)
                    WriteFiles.WriteString(fs, 4, ParseText((string)tn.Tag));

                foreach (string site in ClientServerSites)
                    WriteFiles.WriteString(fs, 5, site);

                WriteFiles.WriteByteArray(fs, 6, File.ReadAllBytes(theme.TopFilename));
                WriteFiles.WriteByteArray(fs, 7, File.ReadAllBytes(theme.SideFilename));
                WriteFiles.WriteInt(fs, 8, (int)theme.Align);
                WriteFiles.WriteInt(fs, 9, theme.TextIndent);
                WriteFiles.WriteString(fs, 10, theme.TextColor);
                WriteFiles.WriteBool(fs, 11, theme.HideHeaderDivider);

                if (languageFile != null)
                    WriteFiles.WriteByteArray(fs, 12, File.ReadAllBytes(languageFile));

                WriteFiles.WriteString(fs, 13, NoUpdateToLatestLinkText);
                WriteFiles.WriteString(fs, 14, NoUpdateToLatestLinkURL);
                WriteFiles.WriteBool(fs, 15, limited);

                fs.WriteByte(255);
            }

            return outputDir;
        }

        /// <summary>
        /// Fills builder with one update from each version revisionFrom..revisionTo-1 to version
        /// revisionTo (the changes of the versions after it), then, with CreateCatchAllUpdate or
        /// when the two are the same, a catch-all update holding everything of versions 0 to
        /// revisionTo. Starts the build on a new thread and returns true, or returns false with
        /// ErrorItems when files are missing.
        /// </summary>
        public bool BuildUpdate(int revisionFrom, int revisionTo, UpdateBuilder builder)
        {
            ErrorItems.Clear();

            bool catchAll = CreateCatchAllUpdate || revisionFrom == revisionTo;
            Revision revTo = Revisions[revisionTo];

            // every version whose files go into an update must have its files on disk
            for (int r = catchAll ? 0 : revisionFrom + 1; r <= revisionTo; r++)
            {
                foreach (KeyValuePair<string, TreeNode> file in GetFiles(r, r))
                {
                    FileFolderInfo info = (FileFolderInfo)file.Value.Tag;

                    if (info.ShortcutInfo == null && !File.Exists(info.CompletePath))
                        ErrorItems.Add(new ErrorItem("The file \"" + info.CompletePath + "\" of version " + Revisions[r].Version +
                            " does not exist.", 1, 1, null, file.Value, r));
                }
            }

            if (ErrorItems.Count > 0)
                return false;

            int updates = revisionTo - revisionFrom + (catchAll ? 1 : 0);

            UpdateEngine serverInfo = new UpdateEngine { NewVersion = revTo.Version };

            builder.UpdatesDetails = new UpdateDetails[updates];
            builder.UpdatesFilenames = new string[updates];

            for (int u = 0; u < updates; u++)
            {
                // the catch-all is last and holds versions 0 to revisionTo
                bool isCatchAll = revisionFrom + u == revisionTo;
                string versionFrom = isCatchAll ? "all" : Revisions[revisionFrom + u].Version;

                builder.UpdatesDetails[u] = GetUpdateDetails(isCatchAll ? -1 : revisionFrom + u, revisionTo);
                builder.UpdatesFilenames[u] = Path.Combine(AbsoluteFromRelative(ParseText(UpdatesOutputDir, revTo, versionFrom)),
                    ParseText(UpdateFilename, revTo, versionFrom));

                // the catch-all has no version of its own: it serves any version without an update
                VersionChoice choice = new VersionChoice
                {
                    Version = isCatchAll ? null : versionFrom,
                    Changes = GetChanges(isCatchAll ? -1 : revisionFrom + u, revisionTo)
                };

                foreach (TreeNode site in UpdateSiteMirrors)
                    choice.FileSites.Add(ParseText((string)site.Tag, revTo, versionFrom));

                serverInfo.VersionChoices.Add(choice);
            }

            builder.ServerFilename = Path.Combine(AbsoluteFromRelative(ParseText(UpdatesOutputDir, revTo)), ParseText(ServerFilename, revTo));
            builder.ServerUpdateInfo = serverInfo;

            builder.ZipCompressionLevel = ZipCompressionLevel;
            builder.DeltaCompressionLevel = DeltaCompressionLevel;
            builder.DeltaCompressionEnabled = DeltaCompressionEnabled;
            builder.CompressServerFile = CompressServerFiles;
            builder.CreateCatchAllUpdate = catchAll;

            UpdateLocalFilenames.Clear();
            UpdateLocalFilenames.AddRange(builder.UpdatesFilenames);
            UpdateLocalFilenames.Add(builder.ServerFilename);
            UpdateLocalFilenamesVersion = revTo.Version;

            new Thread(builder.RunCreateUpdateFiles).Start();

            return true;
        }

        /// <summary>
        /// The update from version revisionFrom (-1: from any version) to revisionTo: the files,
        /// shortcuts and registry changes of the versions after revisionFrom. A file that an older
        /// version also has gets that older file (its backup, if it has one) as the source for a
        /// patch, unless both are the same file on disk.
        /// </summary>
        UpdateDetails GetUpdateDetails(int revisionFrom, int revisionTo)
        {
            UpdateDetails details = new UpdateDetails();

            Dictionary<string, TreeNode> oldFiles = GetFiles(0, revisionFrom);

            foreach (KeyValuePair<string, TreeNode> file in GetFiles(revisionFrom + 1, revisionTo))
            {
                FileFolderInfo info = (FileFolderInfo)file.Value.Tag;

                if (info.ShortcutInfo != null)
                {
                    ShortcutInfo shortcut = (ShortcutInfo)info.ShortcutInfo.Clone();
                    shortcut.RelativeOuputPath = file.Key;
                    details.ShortcutInfos.Add(shortcut);
                    continue;
                }

                UpdateFile updateFile = new UpdateFile
                {
                    Filename = info.CompletePath,
                    RelativePath = file.Key,
                    Execute = info.ExecuteFile,
                    ExecuteBefore = info.ExecuteBefore,
                    WaitForExecution = info.WaitForExecution,
                    CommandLineArgs = info.CommandLineSwitch
                };

                TreeNode oldNode;
                if (oldFiles.TryGetValue(file.Key, out oldNode) && ((FileFolderInfo)oldNode.Tag).ShortcutInfo == null)
                {
                    FileFolderInfo oldInfo = (FileFolderInfo)oldNode.Tag;
                    string oldFile = File.Exists(oldInfo.BackupCompletePath) ? oldInfo.BackupCompletePath : oldInfo.CompletePath;

                    if (File.Exists(oldFile) && string.Compare(Path.GetFullPath(oldFile), Path.GetFullPath(info.CompletePath), true) != 0)
                        updateFile.DeltaPatchRelativePath = oldFile;
                }

                details.UpdateFiles.Add(updateFile);
            }

            for (int r = revisionFrom + 1; r <= revisionTo; r++)
            {
                foreach (TreeNode baseKey in Revisions[r].RegistryChanges)
                    AddRegChanges(baseKey.Nodes, Revisions[r], details.RegistryModifications);
            }

            return details;
        }

        /// <summary>
        /// The changes texts of the versions after revisionFrom up to revisionTo, newest first.
        /// </summary>
        string GetChanges(int revisionFrom, int revisionTo)
        {
            List<string> changes = new List<string>();

            for (int r = revisionTo; r > revisionFrom; r--)
            {
                if (!string.IsNullOrEmpty(Revisions[r].Changes))
                    changes.Add(Revisions[r].Changes);
            }

            return string.Join("\r\n\r\n", changes.ToArray());
        }

        /// <summary>
        /// The file and shortcut nodes of versions first to last by their path in the update (for
        /// example "base\bin\app.exe"), a later version's file replacing an earlier one's.
        /// </summary>
        Dictionary<string, TreeNode> GetFiles(int first, int last)
        {
            Dictionary<string, TreeNode> files = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);

            for (int r = first; r <= last; r++)
            {
                for (int i = 0; i < Revisions[r].FilesFolders.Count; i++)
                    AddFiles(Revisions[r].FilesFolders[i], RootFolders[i], files);
            }

            return files;
        }

        static void AddFiles(TreeNode folder, string relativePath, Dictionary<string, TreeNode> files)
        {
            foreach (TreeNode tn in folder.Nodes)
            {
                FileFolderInfo info = (FileFolderInfo)tn.Tag;

                if (info.Type == FileFolderType.File)
                    files[relativePath + "\\" + info.Name] = tn;
                else
                    AddFiles(tn, relativePath + "\\" + info.Name, files);
            }
        }

        /// <summary>
        /// Copies of the registry changes under nodes, in tree order, with the variables in their
        /// key, name and text data replaced.
        /// </summary>
        void AddRegChanges(TreeNodeCollection nodes, Revision rev, List<RegChange> regChanges)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.Tag is RegChange)
                {
                    RegChange reg = (RegChange)((RegChange)tn.Tag).Clone();

                    reg.SubKey = ParseText(reg.SubKey, rev);
                    reg.ValueName = ParseText(reg.ValueName, rev);

                    if (reg.RegValueKind == RegistryValueKind.String || reg.RegValueKind == RegistryValueKind.ExpandString ||
                        reg.RegValueKind == RegistryValueKind.MultiString)
                        reg.ValueData = ParseText((string)reg.ValueData, rev);

                    regChanges.Add(reg);
                }

                AddRegChanges(tn.Nodes, rev, regChanges);
            }
        }

        #endregion
    }
}
