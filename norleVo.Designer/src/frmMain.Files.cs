using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using norleVo.Common;
using wyDay.Controls;
using System.IO;
namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region file/folder add/edit/remove

        #region Alternative  keyboard handlers

        void treeFiles_KeyDown(object sender, KeyEventArgs e)
        {
            // This flag lets Delete fire only once while the key is held. Key auto-repeat raises
            // KeyDown repeatedly, and the flag is cleared in KeyUp.
            if (!treeFilesKeyDownAlreadyCalled)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    btnRemoveFileFolder_Click(sender, e);
                    treeFilesKeyDownAlreadyCalled = true;
                }
            }
        }

        void treeFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (treeFiles.SelectedNode == null) return;

            FileFolderInfo ffi = (FileFolderInfo)treeFiles.SelectedNode.Tag;

            // The context-menu key opens the menu below the selected node rather than at the
            // mouse. Rename and Remove are disabled on the root.
            if (e.KeyCode == Keys.Apps)
            {
                //enable disable right click menu items
                if (ffi.Type != FileFolderType.Root)
                {
                    mnuRenameFile.Enabled = true;
                    mnuRemoveFile.Enabled = true;
                }
                else
                {
                    mnuRenameFile.Enabled = false;
                    mnuRemoveFile.Enabled = false;
                }

                Point p = new Point(treeFiles.SelectedNode.Bounds.Left, treeFiles.SelectedNode.Bounds.Bottom);
                mnuTreeFiles.Show(treeFiles, p);
            }

            // Any key release re-arms Delete handling.
            treeFilesKeyDownAlreadyCalled = false;
        }

        #endregion

        #region file/folder add/remove

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            var ofd = new VistaApi.OpenFileDialog { Filter = "All Files|*.*", Multiselect = true };

            // where should we add the file(s) to?
            TreeNode addToNode = null;
            if (treeFiles.SelectedNode !=null)
            {
                // if the selected node is a file...
                if (((FileFolderInfo)treeFiles.SelectedNode.Tag).Type == FileFolderType.File)
                {
                    //...add to its folder instead of the file node.
                    addToNode = treeFiles.SelectedNode.Parent;
                }
                else
                {
                    addToNode = treeFiles.SelectedNode;
                }
            }
            else
            {
                addToNode = treeFiles.Nodes[0];
            }

            // show the dialog
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // add each file

                var paths = new List<string>(ofd.FileNames);

                List<UndoRedoInfo> urInfos = new List<UndoRedoInfo>();

                AddFiles(addToNode, paths, urInfos);

                CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));
            }

            // The target folder is expanded even when the dialog is cancelled.
            addToNode.Expand();
        }

        /// <summary>
        /// Moves a node under AddToNode, and on a name clash offers Replace or Rename for a file,
        /// or a folder merge. Every path that changes the tree records exactly one undo entry.
        /// </summary>
        void MoveFileFolderNode(TreeNode AddToNode, TreeNode moving)
        {
            //find the conflicting node
            TreeNode conflict = FindDuplicate(AddToNode, (FileFolderInfo)moving.Tag);

            var urInfos = new List<UndoRedoInfo>();

            // Clears remembered choices from any earlier move, so each drag prompts afresh.
            replaceFileResult = replaceFolderResult = ReplaceResult.Cancel;

            if (conflict != null)
            {
                bool isFile = (((FileFolderInfo)moving.Tag).Type == FileFolderType.File);

                ReplaceDialog rd;

                if (isFile)
                {
                    rd = new ReplaceDialog(ReplaceType.File)
                    {
                        RenameName = GetReplacementName(AddToNode, (FileFolderInfo)moving.Tag)
                    };
                }
                else
                {
                    rd = new ReplaceDialog(ReplaceType.Folder);
                }
                rd.ConflictName = moving.Text;

                // show the dialog
                var result = rd.ShowDialog(this);

                if (result == ReplaceResult.Replace)
                {
                    if (isFile)
                    {
                        //Add undo info for the move
                        urInfos.Add(MoveFileUndoRedo(moving, true));
                        urInfos.Add(AddRemoveFileUndoRedo(conflict, false));

                        CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));

                        // The moving node is detached before the add. A TreeNode can belong to
                        // only one collection, and adding a node that still has a parent throws.
                        moving.Remove();
                        conflict.Remove();
                        AddToNode.Nodes.Add(moving);
                    }
                    else
                    {
                        bool anyLeftBehind = false;

                        //replace folder
                        MoveFileFolderNodes(conflict, moving, urInfos, true, ref anyLeftBehind);

                        //remove top folder if nothing is left
                        if (!anyLeftBehind)
                        {
                            urInfos.Add(AddRemoveFileUndoRedo(moving, false));
                            moving.Remove();
                        }

                        CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));
                    }
                }
                else if (result == ReplaceResult.Rename)
                {
                    //edit the name
                    urInfos.Add(EditFileUndoRedo(moving, (moving.Tag as FileFolderInfo).Clone() as FileFolderInfo, false));
                    urInfos.Add(MoveFileUndoRedo(moving, true));

                    CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));

                    moving.Remove();
                    (moving.Tag as FileFolderInfo).Name = (moving.Text = rd.RenameName);
                    AddToNode.Nodes.Add(moving);
                }
            }
            else
            {
                //Add undo info for the move
                CurrentProject.AddUndo(MoveFileUndoRedo(moving, true));

                moving.Remove();
                AddToNode.Nodes.Add(moving);
            }
        }

        /// <summary>
        /// Merges moving's children into AddToNode, which holds the same-named folder. Folder
        /// clashes recurse, and file clashes prompt.
        /// </summary>
        void MoveFileFolderNodes(TreeNode AddToNode, TreeNode moving,
            List<UndoRedoInfo> urInfos,bool AddSubUndoInfos, ref bool anyLeftBehind)
        {
            List<TreeNode> conflictNodes = new List<TreeNode>();
            List<int> conflictIndices = new List<int>();

            // how many conflicts?
            int numFileConflicts = 0;
            MovingConflicts(AddToNode, moving, ref conflictIndices, ref conflictNodes, ref numFileConflicts);

            int numFolderConflicts = conflictIndices.Count - numFileConflicts;

            List<TreeNode> deleteNodes = new List<TreeNode>();
            List<TreeNode> addedNodesToDelete = new List<TreeNode>();

            //Setup the replacedialogs
            var rdFile = new ReplaceDialog(ReplaceType.File);
            var rdFolder= new ReplaceDialog(ReplaceType.Folder);

            ReplaceResult r = ReplaceResult.Cancel;
            if (replaceFileResult != ReplaceResult.Cancel)
                rdFile.DoForNextConflicts = true;
            if (replaceFolderResult != ReplaceResult.Cancel)
                rdFolder.DoForNextConflicts = true;

            // Nodes are only collected while the loop runs and are re-parented after it. Calling
            // Remove here would shift moving.Nodes and break index i and conflictIndices.
            for (int i = 0; i < moving.Nodes.Count; i++)
            {
                bool addSubUndoInfos = AddSubUndoInfos;

                if ((conflictIndices.Count > 0 && conflictIndices[0] == i))
                {
                    if (((FileFolderInfo)moving.Nodes[i].Tag).Type == FileFolderType.File)
                    {
                        if (replaceFileResult != ReplaceResult.Always)
                        {
                            if ((rdFile.DoForNextConflicts && replaceFileResult == ReplaceResult.Rename) || !rdFile.DoForNextConflicts)
                                rdFile.RenameName = GetReplacementName(AddToNode, (FileFolderInfo)moving.Nodes[i].Tag);

                            //only ask if it isn't ALWAYS going to replace the file
                            if (!rdFile.DoForNextConflicts)
                            {
                                rdFile.ConflictName = conflictNodes[0].Text;
                                rdFile.NumberOfConflicts = numFileConflicts;
                                r = rdFile.ShowDialog(this);
                            }
                            else
                                r = replaceFileResult;

                            if (r == ReplaceResult.Replace)
                            {
                                urInfos.Add(MoveFileUndoRedo(moving.Nodes[i], true));
                                urInfos.Add(AddRemoveFileUndoRedo(conflictNodes[0], false));

                                deleteNodes.Add(moving.Nodes[i]);
                                addedNodesToDelete.Add(conflictNodes[0]);
                            }
                            else if (r == ReplaceResult.Rename)
                            {
                                urInfos.Add(EditFileUndoRedo(moving.Nodes[i], (moving.Nodes[i].Tag as FileFolderInfo).Clone() as FileFolderInfo, false));
                                urInfos.Add(MoveFileUndoRedo(moving.Nodes[i], true));

                                //update name
                                (moving.Nodes[i].Tag as FileFolderInfo).Name = (moving.Nodes[i].Text = rdFile.RenameName);

                                deleteNodes.Add(moving.Nodes[i]);
                            }
                            else
                                anyLeftBehind = true;

                            //Save settings next time
                            if (rdFile.DoForNextConflicts)
                            {
                                // Skip and Always are both stored as Always, which skips any
                                // further prompting. Replace and Rename are stored as-is and
                                // applied silently.
                                if (r == ReplaceResult.Skip || r == ReplaceResult.SkipAll || r == ReplaceResult.Always)
                                    replaceFileResult = ReplaceResult.Always;
                                else
                                    replaceFileResult = r;
                            }
                        }

                        //one less conflict
                        numFileConflicts--;
                    }
                    else//Folder
                    {
                        if (replaceFolderResult != ReplaceResult.Always)
                        {
                            //only ask if it isn't ALWAYS going to replace the folder
                            if (!rdFolder.DoForNextConflicts)
                            {
                                rdFolder.ConflictName = conflictNodes[0].Text;
                                rdFolder.NumberOfConflicts = numFolderConflicts;
                                r = rdFolder.ShowDialog(this);
                            }
                            else
                                r = replaceFolderResult;

                            if (r == ReplaceResult.Replace)
                            {
                                //move the files/folders in the folder
                                bool anyLeftInSubFolder = false;
                                // The recursion's ref flag reports whether anything stayed behind
                                // in the sub-folder. The emptied sub-folder is only deleted when
                                // it stayed false.
                                MoveFileFolderNodes(conflictNodes[0], moving.Nodes[i], urInfos, addSubUndoInfos, ref anyLeftInSubFolder);

                                if (anyLeftInSubFolder)
                                {
                                    anyLeftBehind = true;
                                }
                                else
                                {
                                    urInfos.Add(AddRemoveFileUndoRedo(moving.Nodes[i], false));

                                    addedNodesToDelete.Add(moving.Nodes[i]);
                                }
                            }
                            else
                            {
                                anyLeftBehind = true;
                            }

                            //Save settings next time
                            if (rdFolder.DoForNextConflicts)
                            {
                                if (r == ReplaceResult.Skip || r == ReplaceResult.SkipAll || r == ReplaceResult.Always)
                                    replaceFolderResult = ReplaceResult.Always;
                                else
                                    replaceFolderResult = r;
                            }
                        }
                        //one less conflict
                        numFolderConflicts--;
                    }

                    conflictIndices.RemoveAt(0);
                    conflictNodes.RemoveAt(0);
                }
                else
                {
                    deleteNodes.Add(moving.Nodes[i]);

                    //add undo info to move each item individually
                    urInfos.Add(MoveFileUndoRedo(moving.Nodes[i], true));

                    //don't add each item's undo info
                    addSubUndoInfos = false;
                }
            }

            //remove & add nodes
            foreach (var tn in deleteNodes)
            {
                //remove it
                tn.Remove();

                AddToNode.Nodes.Add(tn);
            }

            //removed nodes to delete
            foreach (var tn in addedNodesToDelete)
            {
                tn.Remove();
            }
        }

        /// <summary>
        /// Collects, in ascending order, the indices of moving's children that clash with a child
        /// of parent, along with the clashing nodes. Only file clashes are counted in
        /// numFileConflicts, so folder clashes are the total minus that number.
        /// </summary>
        void MovingConflicts(TreeNode parent, TreeNode moving, ref List<int> conflictIndices, ref List<TreeNode> conflictNodes, ref int numFileConflicts)
        {
            TreeNode conflict;

            for (int i = 0; i < moving.Nodes.Count; i++)
            {
                conflict = FindDuplicate(parent, (FileFolderInfo)moving.Nodes[i].Tag);

                // Excludes moving itself, which may already sit under parent.
                if ((conflict != null) && conflict != moving)//not self
                {
                    conflictIndices.Add(i);
                    conflictNodes.Add(conflict);

                    if (((FileFolderInfo)conflict.Tag).Type == FileFolderType.File)
                        numFileConflicts++;
                }
            }
        }

        /// <summary>
        /// Finds a child of parent that matches lookFor by name and type, or returns null. The scan
        /// relies on the children being kept sorted in FileFolderInfo.Compare order. A compare
        /// result above zero means every later child sorts after lookFor too, so the search stops
        /// early.
        /// </summary>
        TreeNode FindDuplicate(TreeNode parent, FileFolderInfo lookFor)
        {
            // see if the two files are the same (case insensitive) 
            // this takes advantage of the fact that the nodes are sorted
            int result = -1;
            foreach(TreeNode tNode in parent.Nodes)
            {
                result = FileFolderInfo.Compare((FileFolderInfo)tNode.Tag, lookFor);

                // if this is a match, true!
                if (result == 0)
                    return tNode;

                //we've passed where the file would be, if it existed
                if (result > 0)
                    break;
            }

            // either we didn't get a match, or we passed where the file was going to be.
            return null;
        }

        /// <summary>
        /// Adds each file path under AddToNode and prompts on name clashes. Undo steps are appended
        /// to urInfos, which the caller must wrap and register.
        /// </summary>
        ReplaceResult AddFiles(TreeNode AddToNode, List<string> paths, List<UndoRedoInfo> urInfos)
        {
            return AddFiles(AddToNode, paths, urInfos, true, ReplaceResult.Cancel);
        }

        /// <summary>
        /// replaceResult carries a remembered choice in from an enclosing folder add. Cancel means
        /// nothing is remembered. The return value is the choice to carry on to the next call.
        /// </summary>
        ReplaceResult AddFiles(TreeNode AddToNode, List<string> paths, List<UndoRedoInfo> urInfos, bool AddSubUndoInfos, ReplaceResult replaceResult)
        {
            ReplaceDialog rd = new ReplaceDialog(ReplaceType.All);

            if (replaceResult != ReplaceResult.Cancel)
                rd.DoForNextConflicts = true;

            //find the conflicting nodes
            List<TreeNode> conflictNodes = new List<TreeNode>();
            List<int> conflictIndices = FindConflicts(AddToNode, FileFolderType.File, ref paths, ref conflictNodes);

            //Add files that aren't already there
            FileFolderInfo newFile;
            for (int i = 0; i < paths.Count; i++)
            {
                newFile = new FileFolderInfo(FileFolderType.File);

                // get the path
                newFile.Name = Path.GetFileName(paths[i]);
                newFile.CompletePath = paths[i];

                // Conflicts are handled front to back. conflictIndices[0] is always the next
                // conflicting path still waiting, since both lists are popped together further
                // down.
                if ((conflictIndices.Count > 0 && conflictIndices[0] == i))
                {
                    //if we have a conflict
                    if (replaceResult != ReplaceResult.Always)
                    {
                        //see what to do about it
                        if ((rd.DoForNextConflicts && replaceResult == ReplaceResult.Rename) || !rd.DoForNextConflicts)
                            rd.RenameName = GetReplacementName(AddToNode, newFile);
                        //only ask if it isn't ALWAYS going to replace
                        if (!rd.DoForNextConflicts)
                        {
                            rd.ConflictName = conflictNodes[0].Text;
                            rd.NumberOfConflicts = conflictIndices.Count;
                            replaceResult = rd.ShowDialog(this);
                        }

                        // see what they want to do about the conflict
                        if (replaceResult == ReplaceResult.Replace)
                        {
                            //Add undo info for the file replacement
                            if (AddSubUndoInfos)
                                urInfos.Add(EditFileUndoRedo(conflictNodes[0], (FileFolderInfo)conflictNodes[0].Tag, true));

                            //replace the file
                            //change the name since windows is case insensitive!
                            conflictNodes[0].Tag = newFile;
                            conflictNodes[0].Text = newFile.Name;
                        }
                        else if (replaceResult == ReplaceResult.Rename)
                        {
                            //rename the file
                            newFile.Name = rd.RenameName;

                            // add the file to the tree
                            TreeNode tn = CurrentRevision.AddFileObjectInfo(AddToNode, newFile);

                            //Add undo info for the new file
                            if (AddSubUndoInfos)
                                urInfos.Add(AddRemoveFileUndoRedo(tn, true));
                        }
                        else if (replaceResult == ReplaceResult.Skip || replaceResult == ReplaceResult.SkipAll)
                        {
                            // don't replace the file
                            // set the value to always as to not ask a second time

                            if (rd.DoForNextConflicts)
                                replaceResult = ReplaceResult.Always;
                        }
                    }
                    conflictIndices.RemoveAt(0);
                    conflictNodes.RemoveAt(0);
                }
                else
                {
                    // add the file to the tree
                    TreeNode tn = CurrentRevision.AddFileObjectInfo(AddToNode, newFile);

                    //Add undo info for the new file
                    if (AddSubUndoInfos)
                        urInfos.Add(AddRemoveFileUndoRedo(tn, true));
                }
            }

            // A choice is only returned for a caller to reuse if the user asked for it to apply to
            // later conflicts. Otherwise Cancel tells the caller to keep prompting.
            if (rd.DoForNextConflicts || replaceResult == ReplaceResult.Always)
                return replaceResult;

            return ReplaceResult.Cancel;
        }

        /// <summary>
        /// Returns the indices in paths whose file name already exists under parentNode, in
        /// ascending order. The matching nodes are added to conflictNode in the same order, so
        /// element k of each list describes the same conflict. Callers rely on this pairing and
        /// consume both lists from the front.
        /// </summary>
        List<int> FindConflicts(TreeNode parentNode, FileFolderType type, ref List<string> paths, ref List<TreeNode> conflictNode)
        {
            List<int> conflictIndices = new List<int>();
            string filename;
            int result = -1;
            
            //find the conflicting nodes
            for (int i = 0; i < paths.Count; i++)
            {
                filename = Path.GetFileName(paths[i]);
                // Children are sorted, so the inner scan stops once a child sorts after the name.
                // Each path records at most one conflict because the loop breaks on the first
                // match.
                for(int j=0; j <  parentNode.Nodes.Count;j++)
                {
                    result = FileFolderInfo.Compare((FileFolderInfo)parentNode.Nodes[j].Tag, new FileFolderInfo(filename,type));
                    if (result == 0) //found a match
                    {
                        conflictIndices.Add(i);
                        conflictNode.Add(parentNode.Nodes[j]);
                        break;
                    }
                    if (result > 0)
                        break;
                }
            }
            return conflictIndices;
        }

        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            FileFolderInfo ffi = new FileFolderInfo("New Folder", FileFolderType.Folder);

            // where should we add the file(s) to?
            TreeNode addToNode = null;

            //the given node
            if (treeFiles.SelectedNode != null)
            {
                //...if the selected node is a file...
                if (((FileFolderInfo)treeFiles.SelectedNode.Tag).Type == FileFolderType.File)
                {
                    //...add to its folder instead of the file node.
                    addToNode = treeFiles.SelectedNode.Parent;
                }
                else
                {
                    addToNode = treeFiles.SelectedNode;
                }
            }
            else
            {
                addToNode = treeFiles.Nodes[0];
            }

            // make sure we don't have a conflict
            ffi.Name = GetReplacementName(addToNode, ffi);

            // add the node to the tree and edit it
            TreeNode tNode = CurrentRevision.AddFileObjectInfo(addToNode, ffi);
            CurrentProject.AddUndo(AddRemoveFileUndoRedo(tNode, true));

            //Select node, focus on tree
            treeFiles.SelectedNode = tNode;
            treeFiles.Focus();

            //start editing
            treeFiles.LabelEdit = true;
            tNode.BeginEdit();
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            VistaApi.FolderBrowserDialog ftd = new VistaApi.FolderBrowserDialog
                                          {
                                              ShowNewFolderButton = false,
                                              Description = "Select a folder to add to the current project:"
                                          };
            if (!string.IsNullOrEmpty(CurrentProject.Filename))
                ftd.SelectedPath = Path.GetDirectoryName(CurrentProject.Filename);

            if (ftd.ShowDialog() == DialogResult.OK)
            {
                TreeNode addToNode;
                // With no node selected the folder goes to the root, as in the other add handlers.
                if (treeFiles.SelectedNode == null)
                    addToNode = treeFiles.Nodes[0];
                else if (((FileFolderInfo)treeFiles.SelectedNode.Tag).Type != FileFolderType.File)
                    addToNode = treeFiles.SelectedNode;
                else
                    addToNode = treeFiles.SelectedNode.Parent;

                var urInfos = new List<UndoRedoInfo>();

                AddFolders(addToNode, ftd.SelectedPath, urInfos);

                CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));
            }
            ftd.Dispose();
        }

        public ReplaceResult AddFolders(TreeNode AddToNode, string dir, List<UndoRedoInfo> urInfos)
        {
            var dirs = new List<string> {dir};

            return AddFolders(AddToNode, dirs, urInfos, true, ReplaceResult.Cancel, ReplaceResult.Cancel);
        }

        /// <summary>
        /// Adds each directory in dirs under AddToNode, recursing into its files and subfolders.
        /// replaceFilesResult and replaceDirResult carry remembered file and folder conflict
        /// choices, with Cancel meaning none.
        /// </summary>
        public ReplaceResult AddFolders(TreeNode AddToNode, List<string> dirs, List<UndoRedoInfo> urInfos, 
            bool AddSubUndoInfos, ReplaceResult replaceFilesResult, ReplaceResult replaceDirResult)
        {
            //find the conflicting nodes
            List<TreeNode> conflictNodes = new List<TreeNode>();
            List<int> conflictIndices = FindConflicts(AddToNode, FileFolderType.Folder, ref dirs, ref conflictNodes);

            DirectoryInfo dirInfo;
            TreeNode tn;

            List<string> subDirs, files;

            ReplaceDialog rd = new ReplaceDialog(ReplaceType.Folder);
            if (replaceDirResult != ReplaceResult.Cancel)
                rd.DoForNextConflicts = true;

            for (int i = 0; i < dirs.Count; i++)
            {
                bool addSubUndoInfos = AddSubUndoInfos;

                tn = null;

                dirInfo = new DirectoryInfo(dirs[i]);

                // The directory is read before conflict handling. GetFiles and GetDirectories
                // throw if it cannot be listed, even when the folder will end up skipped.
                var fileInfos = dirInfo.GetFiles();
                var dirInfos = dirInfo.GetDirectories();

                if ((conflictIndices.Count > 0 && conflictIndices[0] == i))
                {
                    if (replaceDirResult != ReplaceResult.Always)
                    {
                        //only ask if it isn't ALWAYS going to replace
                        if (!rd.DoForNextConflicts)
                        {
                            rd.ConflictName = conflictNodes[0].Text;
                            rd.NumberOfConflicts = conflictIndices.Count;
                            replaceDirResult = rd.ShowDialog(this);
                        }

                        // see what they want to do about the conflict
                        if (replaceDirResult == ReplaceResult.Replace)
                        {
                            //we're gonna add to the conflict node then
                            tn = conflictNodes[0];
                        }
                        else if (replaceDirResult == ReplaceResult.Skip || replaceDirResult == ReplaceResult.SkipAll)
                        {
                            // don't replace the directory
                            // set the value to always as to not ask a second time

                            if (rd.DoForNextConflicts)
                                replaceDirResult = ReplaceResult.Always;
                        }
                    }

                    conflictIndices.RemoveAt(0);
                    conflictNodes.RemoveAt(0);

                    // When the folder conflict is skipped, none of its contents are added.
                    if (tn == null)
                        continue;
                }
                else
                {
                    // add the folder to the tree
                    tn = CurrentRevision.AddFileObjectInfo(AddToNode, new FileFolderInfo(dirInfo.Name, FileFolderType.Folder));

                    //Add undo info for the new file
                    if (AddSubUndoInfos)
                        urInfos.Add(AddRemoveFileUndoRedo(tn, true));

                    //don't undo or ask if we're replacing
                    addSubUndoInfos = false;
                }

                // list of files and folders
                files = new List<string>(fileInfos.Length);
                foreach (FileInfo f in fileInfos)
                    files.Add(f.FullName);

                // add all of the files in the directory
                if(files.Count >0)
                    replaceFilesResult = AddFiles(tn, files, urInfos, addSubUndoInfos, replaceFilesResult);

                // list of all the subdirectories
                subDirs = new List<string>(dirInfos.Length);
                foreach (DirectoryInfo d in dirInfos)
                    subDirs.Add(d.FullName);

                // iterate through all the sub directories
                if (subDirs.Count > 0 && rd.DialogResult != ReplaceResult.Always)
                {
                    ReplaceResult tmpRes = ReplaceResult.Cancel;
                    if (rd.DoForNextConflicts)
                        tmpRes = replaceDirResult;

                    // recurse
                    replaceDirResult = AddFolders(tn, subDirs, urInfos, addSubUndoInfos, replaceFilesResult, tmpRes);
                    // If the recursion hands back a remembered choice, this level stops prompting
                    // for the rest of its folder conflicts too.
                    if(replaceDirResult != ReplaceResult.Cancel)
                        rd.DoForNextConflicts=true;
                }
            }

            if (rd.DoForNextConflicts || replaceDirResult == ReplaceResult.Always)
                return replaceDirResult;

            return ReplaceResult.Cancel;
        }

        /// <summary>
        /// Removes the selected node and its subtree with one undo entry. This is ignored when
        /// nothing is selected or the root is selected.
        /// </summary>
        private void btnRemoveFileFolder_Click(object sender, EventArgs e)
        {
            // don't let the user remove the root
            if (treeFiles.SelectedNode == null || ((FileFolderInfo)treeFiles.SelectedNode.Tag).Type == FileFolderType.Root)
                return;

            //Add undo info for the node removal
            CurrentProject.AddUndo(AddRemoveFileUndoRedo(treeFiles.SelectedNode, false));

            // remove the node
            treeFiles.SelectedNode.Remove();
        }

        string GetReplacementName(TreeNode parentNode, FileFolderInfo fileFolderInfo)
        {
            return GetReplacementName(parentNode, fileFolderInfo, -1);
        }

        //calculates the replacement automatically adding "(2)" that "(3)" etc to avoid conflicts
        string GetReplacementName(TreeNode parentNode, FileFolderInfo fileFolderInfo, int excludeIndex)
        {
            string replacedName = fileFolderInfo.Name;

            int i = 2;
            for (int j = 0; j < parentNode.Nodes.Count; j++)
            {
                // excludeIndex skips the node being renamed, so it does not clash with its own
                // name. Pass -1 to check every child.
                if (j == excludeIndex)
                    continue;

                //do a case insensitive comparison
                if (FileFolderInfo.Compare((FileFolderInfo)parentNode.Nodes[j].Tag, fileFolderInfo.Type, replacedName) == 0)
                {
                    // add (#) to the name and continue the search from the beginning since we need to find out if (#) exists
                    if (fileFolderInfo.Name.LastIndexOf(".") == -1)
                        replacedName = fileFolderInfo.Name.Insert(fileFolderInfo.Name.Length, " (" + i + ")");
                    else
                        replacedName = fileFolderInfo.Name.Insert(fileFolderInfo.Name.LastIndexOf("."), " (" + i + ")");
                    i++;
                    // The scan restarts from the first child, because the new candidate may match
                    // a child already passed.
                    j = -1;
                }
            }

            return replacedName;
        }

        /// <summary>
        /// Renames tn and resolves clashes by offering the next free "(n)" name. Empty or
        /// whitespace-only names are ignored.
        /// </summary>
        void RenameFileFolder(string newName, TreeNode tn)
        {
            // make sure we we have something to rename the file to...
            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(newName.Trim()))
            {
                return;
            }

            // new file object with the new name for conflict checking
            var fi = new FileFolderInfo(newName.Trim(), ((FileFolderInfo)tn.Tag).Type);

            string replacementName = GetReplacementName(tn.Parent, fi, tn.Index);

            string typeName = (fi.Type == FileFolderType.File) ? "File" : "Folder";

            TreeNode parent;

            if (string.Compare(replacementName, fi.Name) != 0)
            {
                if (MessageBox.Show("The " + typeName.ToLower() + " \"" + fi.Name + "\" already exists. Do you "
                    + "want to rename \"" + tn.Text + "\" to \"" + replacementName + "\" instead?", "Rename " + typeName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            parent = tn.Parent;

            // re-add the node to the parent to update the order of the nodes
            // this ensures the nodes are sorted properly
            tn.Remove();

            //Add to undo info
            CurrentProject.AddUndo(EditFileUndoRedo(tn, ((FileFolderInfo)tn.Tag).Clone() as FileFolderInfo, true));

            ((FileFolderInfo)tn.Tag).Name = (tn.Text = txtFandF_Filename.Text = replacementName);

            parent.Nodes.Add(tn);

            // set the focus back on the file
            treeFiles.SelectedNode = tn;
        }

        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            treeFiles.LabelEdit = true;
            treeFiles.SelectedNode.BeginEdit();
        }

        private void mnuCreateShortcut_Click(object sender, EventArgs e)
        {
            // The shortcut is named after the target without its extension, plus ".lnk". A clash
            // gets a " (n)" suffix below.
            FileFolderInfo ffi = new FileFolderInfo(Path.GetFileNameWithoutExtension(treeFiles.SelectedNode.Text) + ".lnk", FileFolderType.File);
            
            ffi.ShortcutInfo = GetShortcut(treeFiles.SelectedNode);
        
            // where should we add the file(s) to?
            TreeNode addToNode = null;

            //the given node
            if (treeFiles.SelectedNode != null)
            {
                //...if the selected node is a file...
                if (((FileFolderInfo)treeFiles.SelectedNode.Tag).Type == FileFolderType.File)
                {
                    //...add to its folder instead of the file node.
                    addToNode = treeFiles.SelectedNode.Parent;
                }
                else
                {
                    addToNode = treeFiles.SelectedNode;
                }
            }
            else
            {
                addToNode = treeFiles.Nodes[0];
            }

            // make sure we don't have a conflict
            ffi.Name = GetReplacementName(addToNode, ffi);

            // add the node to the tree and edit it
            TreeNode tNode = CurrentRevision.AddFileObjectInfo(addToNode, ffi);
            CurrentProject.AddUndo(AddRemoveFileUndoRedo(tNode, true));

            //Select node, focus on tree
            treeFiles.SelectedNode = tNode;
            treeFiles.Focus();

            //start editing
            treeFiles.LabelEdit = true;
            tNode.BeginEdit();
        }

        /// <summary>
        /// Builds the shortcut target as "%basedir%\folder\...\name". The loop stops before the
        /// top-level node, so the root's text is never part of the path.
        /// </summary>
        ShortcutInfo GetShortcut(TreeNode target)
        {
            ShortcutInfo shortcut = new ShortcutInfo();

            StringBuilder builder = new StringBuilder();

            string name = target.Text;
            
            //get the parent
            target = target.Parent;

            //get the folder of the shortcut
            while (target.Parent != null)
            {
                builder.Insert(0, "\\" + target.Text);
                target = target.Parent;
            }
            // For a file directly under a top-level node, the working directory is just
            // "%basedir%".
            builder.Insert(0, "%basedir%");

            shortcut.WorkingDirectory = builder.ToString();

            // re-use the buffer to save time!
            builder.Append("\\" + name);

            shortcut.Path = builder.ToString();
            
            return shortcut;
        }

        #endregion

        #region file extended functions
        private void chkExecuteFile_CheckedChanged(object sender, EventArgs e)
        {
            // Notes: we ignore when the SelectedNodeChanged event fires
            //        checkboxes act oddly returning different check values when
            //        selected node is changed

            //add undo info
            if (!treeFilesSelectionChanging && CurrentProject.CanAddToUndoRedo)
                CurrentProject.AddUndo(EditFileUndoRedo(treeFiles.SelectedNode, (treeFiles.SelectedNode.Tag as FileFolderInfo).Clone() as FileFolderInfo, true));

            ResizeExtendedFileInfo();

            ((FileFolderInfo)treeFiles.SelectedNode.Tag).ExecuteFile = chkExecuteFile.Checked;

            // resize the tree
            ResizeTreeFiles();
        }

        /// <summary>
        /// Walks up to the top-level ancestor. Only the seventh top-level node, at index 6, counts
        /// as the temp folder.
        /// </summary>
        bool InTempFolder(TreeNode tn)
        {
            if (tn.Level > 0)
                return InTempFolder(tn.Parent);

            if (tn.Index == 6) //Temp Folder has an index of 6
                return true;


            return false;
        }

        /// <summary>
        /// Shows or hides the execute options for the selected file and moves the dependent
        /// controls up or down. The options are laid out either below the before/after radios or
        /// directly below the checkbox.
        /// </summary>
        private void ResizeExtendedFileInfo()
        {
            // do we need to display options before/after update?
            bool showExecuteB4Update = InTempFolder(treeFiles.SelectedNode);

            // should these be displayed?
            radioAfterUpdate.Visible =
                radioBeforeUpdate.Visible =
                chkWaitForExecution.Visible =
                lblCommandLineSwitches.Visible =
                txtFandF_Switches.Visible = chkExecuteFile.Checked;

            // change wording a bit for in/not in the temp folder
            if (showExecuteB4Update)
                chkExecuteFile.Text = "Execute file";
            else
                chkExecuteFile.Text = "Execute file after updating has finished";

            int yMoveControls;

            // place the rest of the options depending on wether things are visible or not
            if (chkExecuteFile.Checked)
            {
                yMoveControls = 0;

                if (showExecuteB4Update)
                {
                    // show/hide before/after boxes & loosen execute wait box
                    radioBeforeUpdate.Visible = radioAfterUpdate.Visible = true;

                    // adjust command line switches for new locations of controls
                    yMoveControls = radioAfterUpdate.Bottom + 3 - chkWaitForExecution.Top;
                }
                else
                {
                    // hide before/after options
                    radioBeforeUpdate.Visible = radioAfterUpdate.Visible = false;

                    yMoveControls = chkExecuteFile.Bottom + 3 - chkWaitForExecution.Top;
                }

                chkWaitForExecution.Top += yMoveControls;
                lblCommandLineSwitches.Top += yMoveControls;
                txtFandF_Switches.Top += yMoveControls;
            }

            // resize file extended panel
            if (chkExecuteFile.Checked)
                panFileExtended.Height = (txtFandF_Switches.Bottom + 10);
            else
                panFileExtended.Height = (chkExecuteFile.Bottom + 10);
        }
        #endregion
        #endregion
    }
}
