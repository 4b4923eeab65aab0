/*
 * Holds the editable state of one project revision: a file and folder tree seeded with seven
 * predefined folders, a registry-change tree grouped by base key, saved update text and the
 * current tree selections. File trees go to and from a stream as marker bytes, one level per call,
 * with folders recursing into their children and each level closed by 143. Registry changes are
 * placed in a sorted TreeNode hierarchy built from the subkey path after ParentProject.ParseText
 * expands each segment. Each add, replace or remove can be recorded as an UndoRedoInfo on the
 * parent project while CanAddToUndoRedo is true.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using norleVo.Common;

namespace norleVo.Designer
{
    /// <summary>
    /// One undo/redo record. The registry helpers below always use group 1 and subsection 2, point
    /// ReferenceControl at ParentProject.RegistryTV, and put the new RegChange (or a list of
    /// records) in Data and the replaced RegChange, if any, in OtherData.
    /// </summary>
    public class UndoRedoInfo
    {
        public int group;
        public int subsection;

        public Revision RevisionOn;

        /// <summary>
        /// Captured as !ParentProject.IsDirty when the record is built, so it tells whether the
        /// project had no unsaved changes just before this change.
        /// </summary>
        public bool WasClean;

        public Control ReferenceControl;
        /// <summary>
        /// TypeOfChange is not a constructor argument; the registry helpers set it to a
        /// NodeTypeOfChange value with an object initializer.
        /// </summary>
        public object OtherData, Data, TypeOfChange;

        public UndoRedoInfo(int group, int subsection, Revision revisionOn, bool wasClean, Control referenceControl, object data, object otherData)
        {
            this.group = group;
            this.subsection = subsection;
            this.RevisionOn = revisionOn;
            this.WasClean = wasClean;
            this.ReferenceControl = referenceControl;
            this.Data = data;
            this.OtherData = otherData;
        }
    }

    /// <summary>
    /// Needs ParentProject.ImageList to be usable at construction, because icon indexes are looked
    /// up there.
    /// </summary>
    public class Revision
    {
        private Project ParentProject;
        public int RevisionIndex;

        /// <summary>
        /// Root nodes of the file tree. Index 0 is the program base folder, and its ImageIndex is
        /// reused as the generic folder icon for loaded folders, registry base keys and registry
        /// key nodes.
        /// </summary>
        public List<TreeNode> FilesFolders = new List<TreeNode>();
        /// <summary>
        /// Root registry nodes, one per base key, kept in case-insensitive order of their text by
        /// GetBaseKeyNode. RemoveEmptyKeys drops a root from here once it has no children.
        /// </summary>
        public List<TreeNode> RegistryChanges = new List<TreeNode>();

        //saved 'Update for' info
        public string Version, Changes, PostUpdateCommands;

        //needs to be updated when switching revisions
        //these control/talk to the corresponding UI element(s)
        public TreeNode SelectedFilesFolder; //tree node that is selected in the file folders tree
        public TreeNode SelectedRegistry;    //tree node that is selected in the registry tree

        //register
        public int RegActionIndex;
        public int RegBaseKeyIndex = 3;
        public string RegSubKey = @"SOFTWARE\%product%";
        public int RegValueTypeIndex;
        public string RegValueName, RegValueData;
        public bool IsEditingRegistry; // this is set to true when editing (and writing to project)
        public RegChange PreviousRegState;

        public List<BackupInfo> BackupQue = new List<BackupInfo>();

        public Revision(Project parentProject, int revisionIndex)
        {
            this.ParentProject = parentProject;
            this.RevisionIndex = revisionIndex;

            //Program_Base_Folder Node
            int imgIndex = ParentProject.ImageList.IconIndex(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), true);

            TreeNode tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("a", FileFolderType.PredefinedFolder);
            tn.Text = "Program base folder";

            FilesFolders.Add(tn);

            //System_32_Folder Node
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("b", FileFolderType.PredefinedFolder);
            tn.Text = "System32 folder";

            FilesFolders.Add(tn);

            //AppData_Folder Node
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("c", FileFolderType.PredefinedFolder);
            tn.Text = "Common AppData folder";

            FilesFolders.Add(tn);

            //Users_AppData_Folder
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("d", FileFolderType.PredefinedFolder);
            tn.Text = "Current user's AppData folder";

            FilesFolders.Add(tn);

            //Common_Desktop
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("e", FileFolderType.PredefinedFolder);
            tn.Text = "Common Desktop";

            FilesFolders.Add(tn);

            //Common_Start_Menu_Programs
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("f", FileFolderType.PredefinedFolder);
            tn.Text = "Common Start Menu Programs folder";

            FilesFolders.Add(tn);

            //Temp_Folder Node
            tn = new TreeNode();
            tn.ImageIndex = tn.SelectedImageIndex = imgIndex;
            tn.Tag = new FileFolderInfo("g", FileFolderType.PredefinedFolder);
            tn.Text = "Temporary folder";

            FilesFolders.Add(tn);

            // Defaults the selection to the first root so it is set right after construction;
            // LoadFileStructure may move it to a stored node.
            SelectedFilesFolder = FilesFolders[0];
        }

        /// <summary>
        /// Reads the children of tn until ReadFiles.ReachedEndByte reports the end-of-children
        /// marker 143. This mirrors SaveFileStructure: a folder record is followed by its own
        /// nested level, so the recursion at the folder case consumes exactly that folder's bytes
        /// before the loop continues.
        /// </summary>
        public void LoadFileStructure(Stream fs, TreeNode tn)
        {
            byte marker = (byte)fs.ReadByte();
            TreeNode child = null;
            while (!ReadFiles.ReachedEndByte(fs, marker, 143))
            {
                switch (marker)
                {
                    case 138://ID - start of a 'file'
                        child = AddFileObjectInfo(tn, FileFolderInfo.LoadFromStream(fs));

                        if (((FileFolderInfo)child.Tag).IsSelected)
                        {
                            SelectedFilesFolder = child;
                        }
                        break;
                    case 139://ID - start of a 'folder'
                        child = AddFileObjectInfo(tn, FileFolderInfo.LoadFromStream(fs));

                        if (((FileFolderInfo)child.Tag).IsSelected)
                        {
                            SelectedFilesFolder = child;
                        }

                        // The recursive call reads this folder's children up to its own 143
                        // marker, so afterwards the stream sits at the next sibling's marker.
                        LoadFileStructure(fs, child);
                        break;
                    // SaveFileStructure writes markers 73 and 80 only for a root node, so here
                    // they apply to tn itself, not to a child.
                    case 73://ID - File folder in Expanded State
                        if (ReadFiles.ReadBool(fs))
                        {
                            tn.Expand();
                        }
                        break;
                    case 80://ID - File folder is Selected
                        if (ReadFiles.ReadBool(fs))
                        {
                            SelectedFilesFolder = tn;
                        }
                        break;
                    // Fields with markers not listed here are passed to ReadFiles.SkipField so
                    // they are skipped instead of being misread as file or folder records.
                    default://skips past unknown fields
                        ReadFiles.SkipField(fs, marker);
                        break;
                }

                marker = (byte)fs.ReadByte();
            }
            // Only the outermost call (tn is a root) applies the stored expanded flags, and it
            // does so once for the whole subtree after all nodes have been added.
            if (tn.Parent == null)
            {
                ExpandFileFolders(tn);
            }
        }

        //used when loading files
        public TreeNode AddFileObjectInfo(TreeNode parentNode, FileFolderInfo fileFolderInfo)
        {
            TreeNode tn = new TreeNode();
            tn.Text = fileFolderInfo.Name;
            tn.Tag = fileFolderInfo;

            if (fileFolderInfo.Type == FileFolderType.File)
            {
                tn.ImageIndex = tn.SelectedImageIndex = ParentProject.ImageList.IconIndex(fileFolderInfo.CompletePath);

                if (fileFolderInfo.ShortcutInfo == null && !File.Exists(fileFolderInfo.CompletePath))
                {
                    tn.ForeColor = Color.Red;
                }
            }
            else
                tn.ImageIndex = tn.SelectedImageIndex = FilesFolders[0].ImageIndex;

            parentNode.Nodes.Add(tn);

            // Lets a selected record from the stream become the current selection as soon as it is
            // added.
            if (fileFolderInfo.IsSelected)
            {
                SelectedFilesFolder = tn;
            }

            return tn;
        }

        /// <summary>
        /// Depth first: descendants are expanded before their own parent, using each
        /// FileFolderInfo.IsExpanded flag.
        /// </summary>
        private void ExpandFileFolders(TreeNode tn)
        {
            foreach (TreeNode t in tn.Nodes)
            {
                FileFolderInfo info = (FileFolderInfo)t.Tag;

                if (t.Nodes != null)
                {
                    ExpandFileFolders(t);
                }
                if (info.IsExpanded)
                {
                    t.Expand();
                }
            }
        }

        /// <summary>
        /// Writes the children of d: first each folder as 139, its record, 155, then its nested
        /// level; then each file as 138, its record, 154. A root also writes 73 when expanded and
        /// 80 when selected, and every level ends with 143. For example, a root holding folder F
        /// that holds file x gives 139 F 155 138 x 154 143 143. Because folders go first, a reload
        /// puts folders before files.
        /// </summary>
        public void SaveFileStructure(Stream fs, TreeNode d)
        {
            List<TreeNode> files = new List<TreeNode>();
            List<TreeNode> folders = new List<TreeNode>();

            GetFilesFolders(d, files, folders);

            foreach (TreeNode t in folders)
            {
                FileFolderInfo fileFolderInfo = (FileFolderInfo)t.Tag;

                //set selected and expand property for all
                fileFolderInfo.IsExpanded = t.IsExpanded;
                fileFolderInfo.IsSelected = (t == SelectedFilesFolder);

                //start of a 'folder'
                fs.WriteByte(139);

                fileFolderInfo.SaveToStream(fs);

                //end of a 'folder'
                fs.WriteByte(155);

                SaveFileStructure(fs, t);
            }

            foreach (TreeNode t in files)
            {
                FileFolderInfo fileFolderInfo = (FileFolderInfo)t.Tag;

                //set selected and expand property for all
                fileFolderInfo.IsExpanded = t.IsExpanded;
                fileFolderInfo.IsSelected = (t == SelectedFilesFolder);

                //start of a 'file'
                fs.WriteByte(138);
                fileFolderInfo.SaveToStream(fs);

                //end of a 'file'
                fs.WriteByte(154);
            }

            //only for treeview items on root
            if (d.Parent == null)
            {
                if (d.IsExpanded)
                {
                    WriteFiles.WriteBool(fs, 73, true);
                }

                if (d == SelectedFilesFolder)
                {
                    WriteFiles.WriteBool(fs, 80, true);
                }
            }

            //end-of-children
            fs.WriteByte(143);
        }

        /// <summary>
        /// Sorts only the direct children of parentNode into files and folders, keeping tree order.
        /// A null parent leaves both lists unchanged.
        /// </summary>
        public static void GetFilesFolders(TreeNode parentNode, List<TreeNode> files, List<TreeNode> dirs)
        {
            if (parentNode == null)
            {
                return;
            }

            foreach (TreeNode t in parentNode.Nodes)
            {
                if (((FileFolderInfo)t.Tag).Type == FileFolderType.File)
                    files.Add(t);
                else
                    dirs.Add(t);
            }
        }

        #region Undo/Redo function related

        /// <summary>
        /// Records a new registry node; undoing it would have to remove reg.
        /// </summary>
        private UndoRedoInfo AddRegistryUndoRedo(RegChange reg)
        {
            return new UndoRedoInfo(1, 2, this, !ParentProject.IsDirty, ParentProject.RegistryTV, reg, null)
            {
                TypeOfChange = NodeTypeOfChange.Add
            };
        }

        /// <summary>
        /// Records an in-place replacement: Data holds the change now in the tree, OtherData the
        /// one it replaced.
        /// </summary>
        private UndoRedoInfo RenameRegistryUndoRedo(RegChange regCurrent, RegChange regPrevious)
        {
            return new UndoRedoInfo(1, 2, this, !ParentProject.IsDirty, ParentProject.RegistryTV, regCurrent, regPrevious)
            {
                TypeOfChange = NodeTypeOfChange.Rename
            };
        }

        private UndoRedoInfo RemoveRegistryUndoRedo(RegChange reg)
        {
            return new UndoRedoInfo(1, 2, this, !ParentProject.IsDirty, ParentProject.RegistryTV, reg, null) {TypeOfChange = NodeTypeOfChange.Remove};
        }

        /// <summary>
        /// Wraps several records into one undo step; Data is the list itself and TypeOfChange is
        /// set to Rename as well.
        /// </summary>
        private UndoRedoInfo MultiRegistryUndoRedo(List<UndoRedoInfo> urInfos)
        {
            return new UndoRedoInfo(1, 2, this, !ParentProject.IsDirty, ParentProject.RegistryTV, urInfos, null)
            {
                TypeOfChange = NodeTypeOfChange.Rename
            };
        }

        #endregion

        #region Registry helper functions

        /// <summary>
        /// Adds regMod under its base key and subkey path, or replaces an equal change already
        /// there. When a new node is inserted and deleteNode is given, deleteNode is removed in the
        /// same undo step.
        /// </summary>
        public void AddRegistryMod(RegChange regMod, TreeNode deleteNode, bool selectCreated)
        {
            // The leaf node for the change; it is inserted only when no equal change exists at the
            // target key.
            TreeNode regNode = new TreeNode();
            regNode.Text = RegChangeToPretty(regMod);
            regNode.ImageIndex = regNode.SelectedImageIndex =
                                 ParentProject.ImageList.IconIndex(".reg");

            regNode.Tag = regMod;


            //create temporary treenodes for keys
            List<string> regTree = new List<string>();
            List<string> varTree = new List<string>();

            // Fills regTree with the expanded key names and varTree with the matching unexpanded
            // segments or null.
            FormRegTree(regTree, varTree, regMod.SubKey);

            // The base key node reaches the tree view only when selectCreated is true; otherwise
            // it is added to RegistryChanges alone.
            TreeNode tnBasekey = GetBaseKeyNode(regMod.RegBasekey, selectCreated);

            List<UndoRedoInfo> urInfo = new List<UndoRedoInfo>();

            // CreateRegistryTree always adds exactly one entry to urInfo. So urInfo[0] exists
            // below, and Count is above 1 only when deleteNode was removed.
            if (CreateRegistryTree(regTree, varTree, regNode, tnBasekey.Nodes, ref urInfo))
            {
                //a registry node was sucessfully created
                if (deleteNode != null)
                {
                    // The parent is read before Remove, because a removed node no longer has a
                    // parent to prune from.
                    TreeNode parent = deleteNode.Parent;

                    urInfo.Add(RemoveRegistryUndoRedo((RegChange) deleteNode.Tag));

                    deleteNode.Remove();

                    // Removing deleteNode can leave its key and ancestors empty, so they are
                    // pruned upward.
                    RemoveEmptyKeys(parent);
                }
            }

            // Undo is recorded only on this path, so a call with selectCreated false changes the
            // tree without any undo record.
            if (selectCreated)
            {
                // an equal change already there takes regMod instead of regNode
                regNode = GetNodeFromRegChange(regMod);
                ParentProject.RegistryTV.SelectedNode = regNode;
                regNode.EnsureVisible();
                if (ParentProject.CanAddToUndoRedo)
                    ParentProject.AddUndo(urInfo.Count > 1 ? MultiRegistryUndoRedo(urInfo) : urInfo[0]);
            }
        }

        /// <summary>
        /// Records the undo before removing, then prunes any keys left empty above the node.
        /// </summary>
        public void RemoveRegistryMod(TreeNode node)
        {
            if (ParentProject.CanAddToUndoRedo)
                ParentProject.AddUndo(RemoveRegistryUndoRedo((RegChange)node.Tag));

            TreeNode tnParent = node.Parent;

            node.Remove();

            RemoveEmptyKeys(tnParent);
        }

        /// <summary>
        /// Finds the root node for basekey, or creates one at its sorted place. With roots "B","D":
        /// "C" is below "D" at i=1, so it goes in at 1; "E" is above "D" at the last index, so it
        /// goes in at 2; "D" matches and is returned. With no roots the loop is skipped, comparison
        /// stays -1 and the new node goes in at 0.
        /// </summary>
        private TreeNode GetBaseKeyNode(RegBasekeys basekey, bool addToTreeView)
        {
            int comparison = -1;
            int addIndex = 0;

            TreeNode tnBasekey = null;

            for (int i = 0; i < RegistryChanges.Count; i++)
            {
                comparison = String.Compare(basekey.ToString(), RegistryChanges[i].Text, true);

                if (comparison < 0 || (comparison > 0 && i == RegistryChanges.Count - 1))
                {
                    addIndex = i;
                    break;
                }
                else if (comparison == 0)
                {
                    tnBasekey = RegistryChanges[i];
                }
            }

            if (tnBasekey == null)
            {
                tnBasekey = new TreeNode();
                tnBasekey.Text = basekey.ToString();
                tnBasekey.ImageIndex = tnBasekey.SelectedImageIndex = FilesFolders[0].ImageIndex;

                RegistryChanges.Insert(comparison < 0 ? addIndex : addIndex + 1, tnBasekey);

                if (addToTreeView)
                {
                    // Uses the same index as RegistryChanges, so this relies on the tree view
                    // roots being in the same order as that list.
                    ParentProject.RegistryTV.Nodes.Insert(comparison < 0 ? addIndex : addIndex + 1, tnBasekey);
                }
            }

            return tnBasekey;
        }

        /// <summary>
        /// Splits subkey on either slash and drops empty or blank segments. Each segment goes
        /// through ParseText. When the result has no slash, varTree gets the original segment if
        /// the text changed, or null if not. When the result has slashes, it becomes several key
        /// names with "" in varTree, and the last of them gets the original segment. For example,
        /// if "%product%" expands to "X\Y", "SOFTWARE\%product%" gives tree SOFTWARE, X, Y and
        /// varTree null, "", "%product%".
        /// </summary>
        private void FormRegTree(List<string> tree, List<string> varTree, string subkey)
        {
            char[] slash = new char[] { '\\', '/' };
            string[] keys = subkey.Split(slash, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i].Trim() != "")
                {
                    string pretty = ParentProject.ParseText(keys[i].Trim(), this);

                    if (pretty.IndexOfAny(slash) > -1)
                    {
                        string[] keysInKeys = pretty.Split(slash, StringSplitOptions.RemoveEmptyEntries);

                        for (int a = 0; a < keysInKeys.Length; a++)
                        {
                            if (keysInKeys[a].Trim() != "")
                            {
                                tree.Add(keysInKeys[a].Trim());
                                varTree.Add("");
                            }
                        }

                        varTree[varTree.Count - 1] = keys[i].Trim();
                    }
                    else if ( pretty != keys[i].Trim())
                    {
                        tree.Add(pretty);
                        varTree.Add(keys[i].Trim());
                    }
                    else
                    {
                        tree.Add(pretty);
                        varTree.Add(null);
                    }
                }
            }
        }

        /// <summary>
        /// Creates registry key trees (treenodes)
        /// Recursive
        /// </summary>
        /// <param name="regTree">List of nodes</param>
        /// <param name="varTree">List of tags for the nodes</param>
        /// <param name="regChange">The registry change to add (type at a leaf node)</param>
        /// <param name="nodes">The nodes at the current level</param>
        /// <param name="ur">The collected undo/redo entries</param>
        /// <returns>true if a treenode was created (not just created/removed keys)</returns>
        private bool CreateRegistryTree(List<string> regTree, List<string> varTree, TreeNode regChange,
            TreeNodeCollection nodes, ref List<UndoRedoInfo> ur)
        {
            // Walks one level per call, taking regTree[0] and varTree[0] and removing them before
            // recursing, so the caller's lists are empty afterwards.
            TreeNode tn = null;
            int index = 0;
            int comparison;

            if (regTree.Count == 0)
            {
                //last key... compare regChange to keys at same level (alphabetically)

                bool replaced = false;

                foreach (TreeNode t in nodes)
                {
                    // Key nodes (null or string tag) count as less than any value, so values
                    // always sort after the keys at the same level.
                    if (t.Tag == null || t.Tag.GetType() == typeof(string))
                        comparison = -1;
                    else
                        comparison = CompareRegChanges((RegChange) t.Tag, (RegChange) regChange.Tag);

                    if (comparison == 0)
                    {
                        //the same value/key we are adding... replace node with new one
                        ur.Add(RenameRegistryUndoRedo((RegChange) regChange.Tag, (RegChange) t.Tag));

                        t.Text = regChange.Text;
                        t.Tag = regChange.Tag;
                        replaced = true;
                        break;
                    }

                    // Index counts the nodes that sort before the new change; it stops at the
                    // first node that sorts after it, or stays at the count to append.
                    if (comparison < 0)
                    {
                        index++;
                    }
                    else
                    {
                        index = t.Index;
                        break;
                    }
                }

                //not same key/value... insert in alphabetical order (at the end of that key)
                if (!replaced)
                {
                    ur.Add(AddRegistryUndoRedo((RegChange) regChange.Tag));

                    nodes.Insert(index, regChange);
                    return true;
                }

                return false;
            }

            //compare nodes at the same level
            foreach (TreeNode t in nodes)
            {
                //keys come before values
                if (t.Tag == null || t.Tag.GetType() == typeof (string))
                    comparison = String.Compare(t.Text, regTree[0], true);
                else
                    comparison = 1;

                if (comparison == 0)
                {
                    tn = t;

                    // A null varTree entry leaves an existing key's tag as it is; otherwise the
                    // unexpanded segment is stored as its tag.
                    if (varTree[0] == null)
                        break;

                    tn.Tag = varTree[0];
                    break;
                }

                if (comparison < 0)
                {
                    index++;
                }
                else
                {
                    index = t.Index;
                    break;
                }
            }

            if (tn == null)
            {
                tn = new TreeNode();
                tn.Text = regTree[0];

                if (varTree[0] != null)
                    tn.Tag = varTree[0];

                tn.ImageIndex = tn.SelectedImageIndex = FilesFolders[0].ImageIndex;

                nodes.Insert(index, tn);
            }

            //repeat comparison for child nodes
            regTree.RemoveAt(0);
            varTree.RemoveAt(0);

            return CreateRegistryTree(regTree, varTree, regChange, tn.Nodes, ref ur);
        }

        /// <summary>
        /// Follows the expanded subkey path from the base key. On a name match it moves into that
        /// child and sets i to -1, so the loop restarts at 0 on the new level. Once every segment
        /// is used, it returns the first RegChange node that compares equal. It returns null when
        /// no such node is found. The base key is created in RegistryChanges if missing, but not
        /// added to the tree view.
        /// </summary>
        public TreeNode GetNodeFromRegChange(RegChange reg)
        {
            TreeNode childNode = GetBaseKeyNode(reg.RegBasekey, false);

            List<string> regTree = new List<string>();
            List<string> varTree = new List<string>();

            int regTreeIndex = 0;

            FormRegTree(regTree, varTree, reg.SubKey);

            for (int i = 0; i < childNode.Nodes.Count; i++)
            {
                if (regTreeIndex == regTree.Count)
                {
                    //last key in the path (value/key is here)
                    if (childNode.Nodes[i].Tag is RegChange && CompareRegChanges(reg, (RegChange) childNode.Nodes[i].Tag) == 0)
                        return childNode.Nodes[i];
                }
                else if (String.Compare(childNode.Nodes[i].Text, regTree[regTreeIndex], true) == 0) //found a key
                {
                    childNode = childNode.Nodes[i];
                    i = -1;
                    regTreeIndex++;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares two registry changes and returns the difference between them
        /// </summary>
        /// <param name="reg1">First</param>
        /// <param name="reg2">Second</param>
        /// <returns>returns reg1 - reg2 as an int</returns>
        private int CompareRegChanges(RegChange reg1, RegChange reg2)
        {
            // Returning 0 means both changes occupy the same node. That is why a RemoveKey
            // replaces a CreateKey in the same key, and why CreateValue and RemoveValue with the same
            // value name replace each other.
            if (reg1.RegOperation == reg2.RegOperation)
            {
                // Same operation: the value name alone decides, case-insensitively, so CreateValue
                // "Path" and CreateValue "path" give 0 and share one node.
                return String.Compare(reg1.ValueName, reg2.ValueName, true);
            }

            //Create key and remove key are processed at the same time (at the value level)
            if ((reg1.RegOperation == RegOperations.CreateKey && reg2.RegOperation == RegOperations.RemoveKey) ||
                (reg1.RegOperation == RegOperations.RemoveKey && reg2.RegOperation == RegOperations.CreateKey))
                return 0;

            //Create value and remove value are processed at the same time (at the key level)
            if ((reg1.RegOperation == RegOperations.CreateValue && reg2.RegOperation == RegOperations.RemoveValue) ||
                (reg2.RegOperation == RegOperations.CreateValue && reg1.RegOperation == RegOperations.RemoveValue))
            {
                if (string.Compare(reg1.ValueName, reg2.ValueName, true) == 0)
                    return 0;
            }

            // For any other pair, the tree text decides, e.g. "[RemoveKey]" compared with "Name:
            // data".
            return String.Compare(RegChangeToPretty(reg1), RegChangeToPretty(reg2), true);
        }

        /// <summary>
        /// Exact equality. Names and subkey use case-sensitive ==, unlike the case-insensitive tree
        /// matching. ValueData is cast by kind: DWord as int, QWord as long, and the string kinds
        /// and Binary as string. Any other kind returns false even when all fields match.
        /// </summary>
        public bool AreRegChangesEqual(RegChange reg1, RegChange reg2)
        {
            if (reg1.RegBasekey != reg2.RegBasekey ||
                reg1.RegOperation != reg2.RegOperation ||
                reg1.RegValueKind != reg2.RegValueKind ||
                reg1.SubKey != reg2.SubKey ||
                reg1.ValueName != reg2.ValueName)
            {
                return false;
            }

            switch (reg1.RegValueKind)
            {
                case RegistryValueKind.DWord:
                    return (int)reg1.ValueData == (int)reg2.ValueData;
                case RegistryValueKind.QWord:
                    return (long)reg1.ValueData == (long)reg2.ValueData;
                case RegistryValueKind.String:
                case RegistryValueKind.ExpandString:
                case RegistryValueKind.Binary:
                case RegistryValueKind.MultiString:
                    return (string)reg1.ValueData == (string)reg2.ValueData;
            }
            return false;
        }


        /// <summary>
        /// Converts a registry change to the text shown in the tree
        /// </summary>
        /// <param name="regMod">The registry modification to convert</param>
        /// <returns>The readable text</returns>
        public string RegChangeToPretty(RegChange regMod)
        {
            string result;

            // An empty or null value name is shown as the default value.
            if (string.IsNullOrEmpty(regMod.ValueName))
                result = "(Default)";
            else
                result = ParentProject.ParseText(regMod.ValueName, this);

            if (regMod.RegOperation == RegOperations.CreateValue)
            {
                if (regMod.RegValueKind == RegistryValueKind.MultiString ||
                    regMod.RegValueKind == RegistryValueKind.String)
                {
                    // String and MultiString data are passed through ParseText like the name, so
                    // variables show expanded; other kinds show ValueData as is.
                    result = String.Format("{0}: {1}", result, ParentProject.ParseText((string)regMod.ValueData, this));
                }
                else if (regMod.RegValueKind == RegistryValueKind.Binary)
                {
                    //sometimes there is no original file available
                    try
                    {
                        // For Binary, ValueData holds a path and only its file name is shown; if
                        // Path.GetFileName throws, a generic label is used instead.
                        result = String.Format("{0}: Binary from '{1}'", result,
                                               Path.GetFileName((string)regMod.ValueData));
                    }
                    catch(Exception)
                    {
                        result += ": Binary from file";
                    }
                }
                else
                {
                    result = String.Format("{0}: {1}", result, regMod.ValueData);
                }
            }
            else if (regMod.RegOperation == RegOperations.RemoveValue)
            {
                // Removals show the operation name first, e.g. "[RemoveValue]: Name"; key
                // operations show only the name, e.g. "[CreateKey]".
                result = String.Format("[{0}]: {1}", regMod.RegOperation, result);
            }
            else
            {
                result = String.Format("[{0}]", regMod.RegOperation);
            }

            return result;
        }

        /// <summary>
        /// Removes parent if it has no children, then repeats for its own parent, and stops at the
        /// first node that still has children. An empty root is also dropped from RegistryChanges.
        /// </summary>
        public void RemoveEmptyKeys(TreeNode parent)
        {
            if (parent == null)
            {
                return;
            }

            TreeNode tnTemp = null;

            if (parent.Nodes.Count == 0)
            {
                tnTemp = parent.Parent;

                if (tnTemp == null)
                {
                    RegistryChanges.Remove(parent);
                }
                parent.Remove();

                RemoveEmptyKeys(tnTemp);
            }
        }

        /// <summary>
        /// Writes depth first, in tree order. Only nodes whose tag is a RegChange are written; key
        /// nodes write nothing, since each RegChange carries its own base key and subkey.
        /// </summary>
        public static void SaveRegistryChanges(Stream fs, TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                if (t.Tag != null && t.Tag.GetType() == typeof (RegChange))
                {
                    ((RegChange)t.Tag).WriteToStream(fs, false);
                }

                if (t.Nodes.Count != 0)
                    SaveRegistryChanges(fs, t.Nodes);
            }
        }

        #endregion
    }
}
