/*
 * Shows the selected file-tree node's FileFolderInfo in the detail controls, writes edits back to
 * it and records undo entries for those edits. FillFFInfo reads the node's Tag and sets
 * fillingFileInfo while it assigns control values, so the change handlers that fire during filling
 * add no text undo entries and the local-path handler does not write back. Each change handler
 * first records undo, with the stored value as the previous state, and then writes the control's
 * value into the same Tag. The Undo helpers build UndoRedoInfo entries that carry the toolbox
 * selection, the revision and whether the project was clean before the change.
 */
using System.Windows.Forms;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region Selection Binding methods

        /// <summary>
        /// The button caption is the only record of the expanded state: "Less" means expanded, so
        /// the working directory, window style and description rows are shown and the panel reaches
        /// below the description by the button height plus 20. Any other caption collapses the
        /// panel to the button height plus 10.
        /// </summary>
        private void ResizeShortcutInfoPanel()
        {
            lblShortcutWorkingDir.Visible = txtShortcutWorkingDir.Visible = lblShortcutWindowStyle.Visible =
                cmbShortcutWindowStyle.Visible = lblShortcutDescription.Visible = txtShortcutDescription.Visible =
                btnShortcutMoreLess.Text == "Less";

            if (btnShortcutMoreLess.Text=="Less")
            {
                panShortcutInfo.Height = txtShortcutDescription.Bottom + btnShortcutMoreLess.Height+20;
            }
            else
            {
                panShortcutInfo.Height = btnShortcutMoreLess.Height + 10;
            }
        }

        /// <summary>
        /// Toggling the caption is what changes the mode, so ResizeShortcutInfoPanel must run after
        /// it to read the new caption.
        /// </summary>
        private void btnShortcutMoreLess_Click(object sender, System.EventArgs e)
        {
            if (btnShortcutMoreLess.Text == "Less")
                btnShortcutMoreLess.Text = "More";
            else
                btnShortcutMoreLess.Text = "Less";

            ResizeShortcutInfoPanel();
        }

        /// <summary>
        /// Loads the node's FileFolderInfo into the editor and adapts labels, visibility and
        /// editability to the node type, then re-lays out the tree area.
        /// </summary>
        private void FillFFInfo(TreeNode node, bool forceReload)
        {
            FileFolderInfo info = (FileFolderInfo)node.Tag;

            // txtFandF_Filename.Tag holds the info last shown, compared by reference, so
            // reselecting the same item skips the refill. The skip applies only when forceReload
            // is false and ExecuteFile is off.
            if (!forceReload && info == txtFandF_Filename.Tag && !info.ExecuteFile)
            {
                return;
            }

            // Cleared again below; while true, FileInfoTextUndoRedo returns at once and
            // txtFandF_TextChanged does not copy the path back, so filling is not recorded as an
            // edit.
            fillingFileInfo = true;

            txtFandF_Filename.Tag = info;

            switch (info.Type)
            {
                case FileFolderType.File:
                    btnRemoveFileFolder.Enabled = true;

                    txtFandF_Filename.ReadOnly = false;
                    txtFandF_LocalPath.Enabled = true;
                    txtFandF_Filename.Text = info.Name;

                    // A null ShortcutInfo means a plain file with local path and execution
                    // options; otherwise the entry is a shortcut and the path box edits the
                    // shortcut target.
                    if (info.ShortcutInfo == null)
                    {
                        lblFandF_LocalPath.Text = "Local path:";
                        panShortcutInfo.Visible = false;

                        txtFandF_LocalPath.Text = info.CompletePath;
                        txtFandF_Switches.Text = info.CommandLineSwitch;
                        chkExecuteFile.Checked = info.ExecuteFile;
                        chkWaitForExecution.Checked = info.WaitForExecution;

                        if (info.ExecuteBefore)
                            radioBeforeUpdate.Checked = true;
                        else
                            radioAfterUpdate.Checked = true;

                        ResizeExtendedFileInfo();

                        // if the file name ends in ".exe"
                        panFileExtended.Visible = info.Name.Length >= 4 &&
                                                  ((info.Name.Substring(info.Name.Length - 4, 4)).ToLower() == ".exe");
                    }
                    else // shortcut
                    {
                        panFileExtended.Visible = false;

                        lblFandF_LocalPath.Text = "Shortcut path:";

                        txtFandF_LocalPath.Text = info.ShortcutInfo.Path;
                        txtShortcutWorkingDir.Text = info.ShortcutInfo.WorkingDirectory;
                        // The combo index is the WindowStyle value minus one, so style value 3
                        // selects index 2; cmbShortcutWindowStyle_SelectedIndexChanged applies the
                        // reverse mapping.
                        cmbShortcutWindowStyle.SelectedIndex = (int)info.ShortcutInfo.WindowStyle - 1;
                        txtShortcutDescription.Text = info.ShortcutInfo.Description;

                        ResizeShortcutInfoPanel();

                        panShortcutInfo.Visible = true;
                    }

                    lblFandF_LocalPath.Visible = true;
                    txtFandF_LocalPath.Visible = true;

                    lblFandF_Filename.Text = "File name:";
                    break;
                // Folders can be renamed and removed but have no local path, so the path row is
                // cleared and hidden.
                case FileFolderType.Folder:
                    btnRemoveFileFolder.Enabled = true;

                    txtFandF_Filename.Text = node.Text;
                    txtFandF_Filename.ReadOnly = false;
                    txtFandF_LocalPath.Enabled = false;
                    txtFandF_LocalPath.Text = "";

                    panShortcutInfo.Visible = panFileExtended.Visible = false;

                    lblFandF_LocalPath.Visible = false;
                    txtFandF_LocalPath.Visible = false;


                    lblFandF_Filename.Text = "Folder name:";
                    break;
                // Any other node type is labelled a destination: its name is read-only and it
                // cannot be removed.
                default:
                    btnRemoveFileFolder.Enabled = false;

                    txtFandF_Filename.Text = node.Text;
                    txtFandF_Filename.ReadOnly = true;
                    txtFandF_LocalPath.Enabled = false;
                    txtFandF_LocalPath.Text = "";

                    panShortcutInfo.Visible = panFileExtended.Visible = false;
                    lblFandF_LocalPath.Visible = false;
                    txtFandF_LocalPath.Visible = false;

                    lblFandF_Filename.Text = "Destination:";
                    break;
            }

            fillingFileInfo = false;

            // Must run after the panel visibility above is settled, because ResizeTreeFiles reads
            // it.
            ResizeTreeFiles();
        }

        /// <summary>
        /// Moves the name and path rows, the remove button and the tree bottom by one offset so the
        /// path box ends 8 pixels above the parent's bottom, less the height of any visible extra
        /// panel. Example: parent height 400, path box bottom 380 and a 30-high shortcut panel give
        /// 400-380-8-30 = -18, so everything moves up 18 and the tree shrinks by 18. A second call
        /// with no change in between yields an offset of 0.
        /// </summary>
        private void ResizeTreeFiles()
        {
            //Localpath.bottom + X = bottom
            int offset = txtFandF_LocalPath.Parent.Height - txtFandF_LocalPath.Bottom - 8;

            // The extended panel is checked first; FillFFInfo never leaves both panels visible at
            // once.
            if (panFileExtended.Visible)
                offset -= panFileExtended.Height;
            else if (panShortcutInfo.Visible)
                offset -= panShortcutInfo.Height;

            lblFandF_Filename.Top += offset;
            txtFandF_Filename.Top += offset;

            lblFandF_LocalPath.Top += offset;
            txtFandF_LocalPath.Top += offset;

            treeFiles.Height += offset;
            btnRemoveFileFolder.Top += offset;
        }

        #region File extended information

        /// <summary>
        /// The clone is taken before ExecuteBefore is assigned, so the undo entry keeps the old
        /// value. Checking one radio button unchecks the other, which also raises this handler.
        /// </summary>
        private void radioBeforeUpdate_CheckedChanged(object sender, System.EventArgs e)
        {
            // only add events to queue if not switching selected nodes and it's dirty
            if (!treeFilesSelectionChanging && CurrentProject.CanAddToUndoRedo)
                CurrentProject.AddUndo(
                    EditFileUndoRedo(treeFiles.SelectedNode, 
                                    ((FileFolderInfo)treeFiles.SelectedNode.Tag).Clone() as FileFolderInfo, true));

            ((FileFolderInfo)treeFiles.SelectedNode.Tag).ExecuteBefore = radioBeforeUpdate.Checked;
        }

        /// <summary>
        /// Same pattern as the radio handler: snapshot the node's state for undo, then store the
        /// new check state.
        /// </summary>
        private void chkWaitForExecution_CheckedChanged(object sender, System.EventArgs e)
        {
            // only add events to queue if not switching selected nodes
            if (!treeFilesSelectionChanging && CurrentProject.CanAddToUndoRedo)
                CurrentProject.AddUndo(
                    EditFileUndoRedo(treeFiles.SelectedNode,
                                    ((FileFolderInfo)treeFiles.SelectedNode.Tag).Clone() as FileFolderInfo, true));
       
            ((FileFolderInfo)treeFiles.SelectedNode.Tag).WaitForExecution = chkWaitForExecution.Checked;
        }

        /// <summary>
        /// The stored switch string is passed as the previous state before it is overwritten.
        /// </summary>
        private void txtFandF_Switches_TextChanged(object sender, System.EventArgs e)
        {
            // only add events to queue if not switching selected nodes
            FileInfoTextUndoRedo(treeFiles.SelectedNode, txtFandF_Switches, 
                                ((FileFolderInfo)treeFiles.SelectedNode.Tag).CommandLineSwitch);

            ((FileFolderInfo)treeFiles.SelectedNode.Tag).CommandLineSwitch = txtFandF_Switches.Text;
        }

        #endregion File extended information

        #region Filename / LocalPath

        /// <summary>
        /// Return commits a rename only when the text differs from the node's current text, so
        /// pressing Return on an unchanged name does nothing.
        /// </summary>
        private void txtFandF_Filename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && treeFiles.SelectedNode != null && txtFandF_Filename.Text != treeFiles.SelectedNode.Text)
                RenameFileFolder(txtFandF_Filename.Text, treeFiles.SelectedNode);
        }

        /// <summary>
        /// Leaving the box is treated like pressing Return, so a typed name is committed on focus
        /// loss.
        /// </summary>
        private void txtFandF_Filename_Leave(object sender, System.EventArgs e)
        {
            txtFandF_Filename_KeyDown(sender, new KeyEventArgs(Keys.Return));

            // if what is in the filename is different from the tree, reset it
            if (treeFiles.SelectedNode != null && txtFandF_Filename.Text != treeFiles.SelectedNode.Text)
            {
                // If the node text still differs after the rename attempt, the box is reset to
                // show the node's actual name.
                txtFandF_Filename.Text = treeFiles.SelectedNode.Text;
            }
        }

        /// <summary>
        /// The previous state passed for undo is CompletePath for a plain file and the shortcut
        /// target for a shortcut, matching what this box edits.
        /// </summary>
        private void txtFandF_TextChanged(object sender, System.EventArgs e)
        {
            FileInfoTextUndoRedo(treeFiles.SelectedNode, txtFandF_LocalPath,
                                 ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo == null
                                     ? ((FileFolderInfo)treeFiles.SelectedNode.Tag).CompletePath
                                     : ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.Path);

            // if not from choosing a new directory (img)
            if (!fillingFileInfo)
            {
                if (((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo == null)
                {
                    ((FileFolderInfo)treeFiles.SelectedNode.Tag).CompletePath = txtFandF_LocalPath.Text;
                    // The node icon is looked up from the new path, and the node turns red when no
                    // file exists at that path; System.IO.File.Exists returns false for empty or
                    // invalid paths.
                    treeFiles.SelectedNode.ImageIndex =
                        treeFiles.SelectedNode.SelectedImageIndex =
                        imageListDocuments.IconIndex(((FileFolderInfo)treeFiles.SelectedNode.Tag).CompletePath);

                    if (System.IO.File.Exists(txtFandF_LocalPath.Text))
                        treeFiles.SelectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
                    else
                        treeFiles.SelectedNode.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.Path = txtFandF_LocalPath.Text;
                }
            }
        }

        private void txtShortcutWorkingDir_TextChanged(object sender, System.EventArgs e)
        {
            FileInfoTextUndoRedo(treeFiles.SelectedNode, txtShortcutWorkingDir, ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.WorkingDirectory);
            ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.WorkingDirectory = txtShortcutWorkingDir.Text;
        }

        private void txtShortcutDescription_TextChanged(object sender, System.EventArgs e)
        {
            FileInfoTextUndoRedo(treeFiles.SelectedNode, txtShortcutDescription, ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.Description);
            ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.Description = txtShortcutDescription.Text;
        }

        /// <summary>
        /// The previous index is derived from the stored style (value minus one); the new style is
        /// the index plus one, so index 0 stores value 1.
        /// </summary>
        private void cmbShortcutWindowStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBoxUndoRedo(cmbShortcutWindowStyle, (int)((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.WindowStyle - 1, cmbShortcutWindowStyle.SelectedIndex);
            ((FileFolderInfo)treeFiles.SelectedNode.Tag).ShortcutInfo.WindowStyle = (Common.WindowStyle)(cmbShortcutWindowStyle.SelectedIndex + 1);
        }

        #endregion Filename / LocalPath

        /// <summary>
        /// Captures the node together with its parent as it is at call time.
        /// </summary>
        private UndoRedoInfo MoveFileUndoRedo(TreeNode movingNode, bool isLastModOnNode)
        {
            UndoRedoInfo ur = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                                          CurrentRevision, !CurrentProject.IsDirty, treeFiles, movingNode, movingNode.Parent);

            ur.TypeOfChange = NodeTypeOfChange.Move;

            // LastModOnNode is ORed into the change type, for example Move | LastModOnNode.
            if (isLastModOnNode)
                ur.TypeOfChange = (NodeTypeOfChange)ur.TypeOfChange | NodeTypeOfChange.LastModOnNode;

            return ur;
        }

        /// <summary>
        /// prevState is a clone of the node's FileFolderInfo taken before the edit, so later
        /// changes to the live object do not alter it.
        /// </summary>
        private UndoRedoInfo EditFileUndoRedo(TreeNode node, FileFolderInfo prevState, bool isLastModOnNode)
        {
            UndoRedoInfo ur = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                                          CurrentRevision, !CurrentProject.IsDirty, treeFiles, node, prevState);

            ur.TypeOfChange = NodeTypeOfChange.FileEdit;

            if (isLastModOnNode)
                ur.TypeOfChange = (NodeTypeOfChange)ur.TypeOfChange | NodeTypeOfChange.LastModOnNode;


            return ur;
        }

        private UndoRedoInfo AddRemoveFileUndoRedo(TreeNode node, bool add)
        {
            UndoRedoInfo ur = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                                          CurrentRevision, !CurrentProject.IsDirty, treeFiles, node, node.Parent);

            ur.TypeOfChange = add ? NodeTypeOfChange.Add : NodeTypeOfChange.Remove;

            return ur;
        }

        /// <summary>
        /// Groups several entries into one entry of type Rename.
        /// </summary>
        private UndoRedoInfo MultiFileUndoRedo(System.Collections.Generic.List<UndoRedoInfo> urInfos)
        {
            UndoRedoInfo ur = new UndoRedoInfo(designerToolbox.SelectedGroupIndex,
                                    designerToolbox.SelectedItemIndex, CurrentRevision, !CurrentProject.IsDirty,
                                    treeFiles, urInfos, null);

            ur.TypeOfChange = NodeTypeOfChange.Rename;

            return ur;
        }


        /// <summary>
        /// Coalesces keystrokes: while the top undo entry belongs to the same text box and node,
        /// typing adds no new entry, and if the text returns to that entry's saved value the entry
        /// is rolled back. Example: path "a", typing "b" adds an entry saving "a"; typing "c" adds
        /// nothing; deleting back to "a" removes the entry.
        /// </summary>
        private void FileInfoTextUndoRedo(TreeNode node, TextBox tBox, string prevState)
        {
            // only add events to queue if not switching selected nodes and it's dirty
            if (!CurrentProject.CanAddToUndoRedo || fillingFileInfo) return;

            // Only peeked, not popped; the entry stays on the stack unless rolled back below.
            UndoRedoInfo ur = CurrentProject.CanUndo ? (UndoRedoInfo)CurrentProject.UndoStack.Peek() : null;

            // if last item in the queue is a RenameFile event and it's the same object, remove it, don't want to 
            // save changes if it's done in a 1/10 of a second
            if (CurrentProject.IsDirty && CurrentProject.CanUndo && //last item in the queue is
                ur.ReferenceControl == tBox && ur.OtherData == node) //a txtFandF_TextChanged event of this node
            {
                // A null saved value counts as equal to empty text, since Equals against null
                // would return false.
                if ((ur.Data == null && tBox.Text == string.Empty) ||
                    tBox.Text.Equals((string) ur.Data))
                    CurrentProject.RollbackLastUndo();
            }
            else
            {
                // The new entry stores the text box, the value before this keystroke and the node,
                // which the coalescing test above compares against.
                ur = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                                      CurrentRevision, !CurrentProject.IsDirty, tBox, prevState, node);

                ur.TypeOfChange = NodeTypeOfChange.InfoChange;
                CurrentProject.AddUndo(ur);
            }
        }

        #endregion Selection Binding methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
