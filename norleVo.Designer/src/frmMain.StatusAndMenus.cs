/*
 * Wires the main form's status panel, site context menus and undo/redo menu to the project and
 * background work. BackupProgress finishes a backup, starts the next queued project and shows the
 * failed items in errorContainer. The status panel's details button and errorPopup take the user
 * there, and a double-click on an item jumps to the project, tab, revision and control it names.
 * One mnuSites menu serves three site lists, and its Tag records which list opened it so that each
 * item routes to that list's button handler. TextUndoRedo and ComboBoxUndoRedo merge repeated
 * edits of one control into a single undo entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using wyDay.Controls;
using System.Net.Sockets;

using System.Security.Cryptography.X509Certificates;
using norleVo.Designer;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region Declarations

        #region enums

        enum InFolderType
        {
            BaseFolder,
            TempFoler,
            OtherFolder
        }

        #endregion

        /// <summary>
        /// Runs for each progress report of a backup run; errors holds flags that may be combined.
        /// </summary>
        void BackupProgress(int percentDone, bool done, BackupError errors)
        {
            // A queued backup started below replaces backupFiles, so this run's errors are kept.
            List<ErrorItem> errorItems = backupFiles.ErrorItems;

            if (done)
            {
                // Clears the step before starting the next project, which sets its own step.
                asyncStepOn = AsyncStepOn.Idle;

                //rename real file to back filename.
                backupFiles.FinalizeBackup();

                // The next queued project starts, or the buttons are re-enabled, after any run,
                // failed or cancelled ones too; the errors of this one are shown below.
                if (BackupQueProjs.Count > 0)
                {
                    // The head of the queue is started first and then removed, so the queue only
                    // ever holds projects still waiting.
                    BeginBackup(BackupQueProjs[0]);
                    BackupQueProjs.RemoveAt(0);
                }
                else
                    AsyncButtonsEnabled = true;
            }

            // Cancellation alone is not shown as a failure: Cancelled by itself passes the first
            // test but fails the second, while Cancelled combined with any other flag shows the
            // panel.
            if (errors != BackupError.NoErrors
                && (errors & ~BackupError.Cancelled) != BackupError.NoErrors)
            {
                errorContainer.ClearList();
                errorContainer.AddItems(errorItems);

                ShowStatusErrorPanel("Failed to backup files");
            }
        }

        /// <summary>
        /// should this project be backed up?
        /// </summary>
        /// <param name="proj"></param>
        /// <returns>Returns true if the project has been saved and this installation is Silver or better and BackupFiles is enabled</returns>
        public bool CanAddToBackupQue(Project proj)
        {
            // A project qualifies only when it has a filename (it has been saved), has BackupFiles
            // set and the key type is not Express.
            return proj.Filename != null && proj.BackupFiles && ProductKeyType != ProductKeyType.Express;
        }

        public bool AsyncButtonsEnabled
        {
            get { return m_AsyncButtonsEnabled; }
            // Enables or disables the build-client, build-update and upload buttons together, and
            // records the value so the getter returns it.
            set
            {
                btnBuildClient.Enabled = value;
                btnBuildUpdate.Enabled = value;
                btnUploadFiles.Enabled = value;

                m_AsyncButtonsEnabled = value;
            }
        }

        #endregion

        #region Error handling/Status Bar

        //shows and resets the status bar
        void ShowStatusPanel()
        {
            // Resets the panel to its in-progress layout: the details and hide buttons are hidden,
            // the cancel button is shown and progress starts at zero.
            btnStatusDetails.Hide();
            btnStatusHide.Hide();
            btnCancelWorkQue.Show();

            progress.Value = 0;
            progress.Show();
            // Pins the panel 5 pixels in from the bottom-right corner; with an 800×600 client area
            // and a 300×60 panel it lands at (495, 535).
            statusPanel.Location = new Point(ClientRectangle.Width - statusPanel.Width - 5, ClientRectangle.Height - statusPanel.Height - 5);
            statusPanel.Show();
        }

        void btnCancelWorkQue_Click(object sender, EventArgs e)
        {
            // For a build only the builder is asked to cancel, and state and buttons are left
            // unchanged here; an upload is cancelled and its state is reset at once.
            if (asyncStepOn == AsyncStepOn.BuildingUpdate && updateBuilder != null)
            {
                updateBuilder.Cancel();
            }
            else if (asyncStepOn == AsyncStepOn.UploadingFiles && uploadClient != null)
            {
                uploadClient.CancelAsync();
                AsyncButtonsEnabled = true;
                asyncStepOn = AsyncStepOn.Idle;
            }

            // The panel is hidden in every case, including when nothing was running.
            statusPanel.Hide();
        }

        void btnStatusHide_Click(object sender, EventArgs e)
        {
            statusPanel.Hide();
        }

        void btnStatusDetails_Click(object sender, EventArgs e)
        {
            errorPopup.Show(sender as Button);
        }

        void errorContainer_ItemDoubleClicked(object sender, ErrorItem e)
        {
            //select correct project
            if (asyncProject != null)
            {
                // Project i is shown on tab i + 1, because tab 0 is not a project. A project not
                // in the list gives IndexOf −1, so n is 0 and no tab is selected.
                int n = Projects.IndexOf(asyncProject) + 1; //+1 to include backwards
                if (n > 0) //>= 0 == fileinfo, >0 == Project (not a problem now)
                {
                    ProjectsTabStrip.Select(n);
                }
            }

            //refocus to the correct tab
            if (e.DesignerGroup != -1)
                designerToolbox.Select(e.DesignerGroup, e.DesignerSubsection);

            //select revision
            if (e.Revision != -1)
                RevisionsTabStrip.Select(e.Revision);

            if (e.ControlToFocus != null)
                e.ControlToFocus.Focus();

            // A TreeNode in ExtraData is selected and scrolled into view. When the item names no
            // control, the node's own TreeView gets the focus.
            if (e.ExtraData != null && e.ExtraData.GetType() == typeof(TreeNode))
            {
                if (e.ControlToFocus == null)
                {
                    e.ControlToFocus = ((TreeNode)e.ExtraData).TreeView;
                    e.ControlToFocus.Focus();
                }

                ((TreeView)e.ControlToFocus).SelectedNode = ((TreeNode)e.ExtraData);
                ((TreeView)e.ControlToFocus).SelectedNode.EnsureVisible();
            }
            // The popup closes only after the target has been selected and focused.
            errorPopup.Hide();
        }

        #endregion

        #region ServerSite/UpdateSite Context Menu

        void lstServerSiteMirrors_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-click on an actual node opens the menu, and it selects that node first
            // so the menu acts on it.
            TreeNode tn = lstServerSiteMirrors.GetNodeAt(e.Location);

            if (tn != null && e.Button == MouseButtons.Right)
            {
                lstServerSiteMirrors.SelectedNode = tn;

                ShowSitesMenu(lstServerSiteMirrors, e.Location);
            }
        }

        void lstUpdateSiteMirrors_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode tn = lstUpdateSiteMirrors.GetNodeAt(e.Location);

            if (tn != null && e.Button == MouseButtons.Right)
            {
                lstUpdateSiteMirrors.SelectedNode = tn;

                ShowSitesMenu(lstUpdateSiteMirrors, e.Location);
            }
        }

        void ShowSitesMenu(TreeView siteList, Point loc)
        {
            bool moveUpEnabled = false;
            bool moveDownEnabled = false;

            // The move items mirror the enabled state of the matching list's up and down buttons.
            if (siteList == lstServerSiteMirrors)
            {
                moveUpEnabled = btnUpServerSite.Enabled;
                moveDownEnabled = btnDownServerSite.Enabled;
            }
            else
            {
                moveUpEnabled = btnUpUpdateSite.Enabled;
                moveDownEnabled = btnDownUpdateSite.Enabled;
            }

            mnuAddNewSite.Visible = false;

            mnuMoveUp.Visible = true;
            mnuMoveUp.Enabled = moveUpEnabled;

            mnuMoveDown.Enabled = moveDownEnabled;
            mnuMoveDown.Visible = true;

            // The menu is shared with the upload list, so the previous Tag is checked before it is
            // overwritten below. After an upload-list opening, edit and remove may have been
            // disabled, and here they are turned back on because a node is always under the
            // cursor.
            if (mnuSites.Tag != null && (SiteType)mnuSites.Tag == SiteType.Upload)
            {
                mnuRemoveSite.Text = "Delete site";
                mnuEditSite.Enabled = true;
                mnuRemoveSite.Enabled =true;
            }

            // The Tag set here is what the edit, move and remove handlers switch on.
            mnuSites.Tag = siteList == lstServerSiteMirrors ? SiteType.Server : SiteType.Update;

            mnuSites.Show(siteList, loc);
        }

        #endregion

        #region Upload Site Context Menu

        void lstFTPUploadSites_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode tn = lstFTPUploadSites.GetNodeAt(e.Location);

            // A right-click opens the menu even on empty space, so Add stays reachable while edit
            // and remove are disabled.
            if (e.Button == MouseButtons.Right)
            {
                if (tn != null)
                {
                    lstFTPUploadSites.SelectedNode = tn;
                }

                ShowFTPMenu(e.Location, tn != null);
            }
        }

        void ShowFTPMenu(Point loc, bool nodeSelected)
        {
            // Adding from the menu is allowed only when the Add button itself is enabled.
            mnuAddNewSite.Enabled = btnNewFTPUploadSite.Enabled;

            mnuEditSite.Enabled = nodeSelected;
            mnuRemoveSite.Enabled = nodeSelected;

            mnuAddNewSite.Visible = true;
            mnuMoveUp.Visible = false;
            mnuMoveDown.Visible = false;

            mnuSites.Tag = SiteType.Upload;

            mnuSites.Show(lstFTPUploadSites, loc);
        }

        void addNewSiteMenu_Click(object sender, EventArgs e)
        {
            btnAddNewFTPUploadSite_Click(sender, e);
        }

        void editSiteMenu_Click(object sender, EventArgs e)
        {
            // Server and update mirrors are renamed in place by label editing, and upload sites go
            // through their edit handler.
            switch ((SiteType)mnuSites.Tag)
            {
                case SiteType.Update:
                    lstUpdateSiteMirrors.SelectedNode.BeginEdit();
                    break;

                case SiteType.Server:
                    lstServerSiteMirrors.SelectedNode.BeginEdit();
                    break;

                case SiteType.Upload:
                    btnEditFTPUploadSite_Click(sender, e);
                    break;
            } 
        }

        void moveUpMenu_Click(object sender, EventArgs e)
        {
            // Passes the matching up button as the sender so the shared handler knows which list
            // to act on; any tag other than Update selects the server button.
            btnUpSite_Click((SiteType)mnuSites.Tag == SiteType.Update ?
                                btnUpUpdateSite : btnUpServerSite, e);
        }

        void moveDownMenu_Click(object sender, EventArgs e)
        {
            btnDownSite_Click((SiteType)mnuSites.Tag == SiteType.Update ?
                                btnDownUpdateSite : btnDownServerSite, e);
        }

        void removeSiteMenu_Click(object sender, EventArgs e)
        {
            // Mirror lists share btnRemoveSite_Click, with the list identified by the button
            // passed as the sender.
            switch ((SiteType)mnuSites.Tag)
            {
                case SiteType.Update:
                    btnRemoveSite_Click(btnRemoveUpdateSite, e);
                    break;

                case SiteType.Server:
                    btnRemoveSite_Click(btnRemoveServerSite, e);
                    break;

                case SiteType.Upload:
                    btnRemoveFTPUploadSite_Click(sender, e);
                    break;
            } 
        }

        #endregion

        #region Control Menu Undo/Redo Logic

        void mnuUndo_Click(object sender, EventArgs e)
        {
            if (CurrentProject.CanUndo)
            {
                // Peeks rather than pops so the entry's tab, revision and control can be brought
                // into view before ExecuteUndo applies it.
                UndoRedoInfo undoInfo = (UndoRedoInfo)CurrentProject.UndoStack.Peek();

                //select correct tab
                if (undoInfo.subsection == -1)
                {
                    // An entry with subsection −1 switches only the group, and only when group 1
                    // is not already selected.
                    if (designerToolbox.SelectedGroupIndex != 1) //if not revisions
                        designerToolbox.Select(undoInfo.group, 0);//files/folders, gui screens, options
                }
                else
                    designerToolbox.Select(undoInfo.group, undoInfo.subsection);

                //select correct revision
                if (undoInfo.RevisionOn != null)
                    RevisionsTabStrip.Select(undoInfo.RevisionOn.RevisionIndex);

                //if editing the registry on this revision
                if (CurrentRevision.IsEditingRegistry && undoInfo.ReferenceControl == treeRegistry)
                    EndRegEdit();

                // A registry edit in progress is ended before undo runs, so the undo is applied to
                // a tree that is no longer being edited.
                CurrentProject.ExecuteUndo();

                //special events for the files/folders
                if (undoInfo.ReferenceControl == treeFiles)
                    FillFFInfo(treeFiles.SelectedNode, (NodeTypeOfChange)undoInfo.TypeOfChange == NodeTypeOfChange.Rename);
            }
        }

        void mnuRedo_Click(object sender, EventArgs e)
        {
            if (CurrentProject.CanRedo)
            {
                // Mirrors mnuUndo_Click but reads the redo stack and calls ExecuteRedo.
                UndoRedoInfo redoInfo = (UndoRedoInfo)CurrentProject.RedoStack.Peek();

                //select correct tab
                if (redoInfo.subsection == -1)
                {
                    if (designerToolbox.SelectedGroupIndex != 1) //if not revisions
                        designerToolbox.Select(redoInfo.group, 0);//files/folders, gui screens, options 
                }
                else
                    designerToolbox.Select(redoInfo.group, redoInfo.subsection);

                //select correct revision
                if (redoInfo.RevisionOn != null)
                    RevisionsTabStrip.Select(redoInfo.RevisionOn.RevisionIndex);

                //if editing the registry on this revision
                if (CurrentRevision.IsEditingRegistry && redoInfo.ReferenceControl == treeRegistry)
                    EndRegEdit();

                CurrentProject.ExecuteRedo();

                //special events for the files/folders
                if (redoInfo.ReferenceControl == treeFiles)
                    FillFFInfo(treeFiles.SelectedNode, (NodeTypeOfChange)redoInfo.TypeOfChange == NodeTypeOfChange.Rename);
            }
        }

        void CurrentProject_DirtyStatusChanged(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                // The menu item and the toolbar button are kept in step with the project's unsaved
                // state.
                mnuSave.Enabled = saveToolbarButton.Enabled = CurrentProject.NeedsToBeSaved;
            }
        }

        void CurrentProject_UndoRedoStatusChanged(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                mnuUndo.Enabled = CurrentProject.CanUndo;
                mnuRedo.Enabled = CurrentProject.CanRedo;
            }
        }

        /// <summary>
        /// A later edit to the same text box, in the same revision when the edit is
        /// revision-specific, does not add an entry while the project is dirty. The first entry for
        /// that control keeps the text from before the run of edits.
        /// </summary>
        void TextUndoRedo(TextBox textBox, string previousData, bool revisionSpecific)
        {
            if (CurrentProject.CanAddToUndoRedo)
            {
                UndoRedoInfo lastUndo = CurrentProject.CanUndo? (UndoRedoInfo)CurrentProject.UndoStack.Peek() : null;

                //if last undo/redo is the same control, data, and group/subsection, then don't add to the undo/redo stack
                if (CurrentProject.IsDirty && CurrentProject.CanUndo &&
                    (revisionSpecific && lastUndo.RevisionOn == CurrentRevision || !revisionSpecific) && 
                    (lastUndo.ReferenceControl == textBox))
                {
                    // When the text has returned to the value stored in that first entry (for
                    // example, typing into an empty box and deleting back to empty), the entry is
                    // dropped.
                    if (lastUndo.Data == null && textBox.Text == string.Empty || textBox.Text.Equals((string)lastUndo.Data))
                        CurrentProject.RollbackLastUndo();

                    return;
                }

                // Stores the selected group and item, the revision when the edit is
                // revision-specific, the control, the previous text and the caret position.
                lastUndo = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                            revisionSpecific? CurrentRevision : null, !CurrentProject.IsDirty, 
                            textBox, previousData, textBox.SelectionStart);
                CurrentProject.AddUndo(lastUndo);
            }
        }

        void ComboBoxUndoRedo(ComboBox comboBox, object previousData, object currentData)
        {
            if (CurrentProject.CanAddToUndoRedo)
            {
                //if last undo/redo is the same control, data, and group/subsection, then don't add to the undo/redo stack
                UndoRedoInfo lastUndo = CurrentProject.CanUndo ? (UndoRedoInfo)CurrentProject.UndoStack.Peek() : null;

                // A change to the same combo box as the newest entry, while the project is dirty,
                // never adds a new entry. It removes that entry only when the new value equals the
                // stored one, comparing as strings or ints by the type of previousData.
                if (CurrentProject.IsDirty && CurrentProject.UndoStack.Count > 0 &&
                    (lastUndo.ReferenceControl == comboBox))
                {
                    if (previousData != null && (previousData.GetType() == typeof(string) &&
                            ((lastUndo.Data == null && (string)currentData == string.Empty)
                            || currentData.Equals((string)lastUndo.Data))
                        || (previousData.GetType() == typeof(int) &&
                            currentData.Equals((int)lastUndo.Data))))
                    {
                        CurrentProject.RollbackLastUndo();
                        return;
                    }
                }
                else
                {
                    lastUndo = new UndoRedoInfo(designerToolbox.SelectedGroupIndex, designerToolbox.SelectedItemIndex,
                             null, !CurrentProject.IsDirty,
                             comboBox, previousData, settings);

                    // Entries from the theme combo are tagged −1 and those from other combos −2.
                    lastUndo.TypeOfChange = comboBox == cmbThemes ? -1 : -2;

                    CurrentProject.AddUndo(lastUndo);
                }
            }
        }

        #endregion

        #region mnuProperties_Click and mnuOptions_Click

        //Show the properties form
        void mnuProperties_Click(object sender, EventArgs e)
        {
            // Opens the properties dialog modally for the current project.
            frmProperties prop = new frmProperties(CurrentProject, settings.IsTrialExpired);
            prop.ShowDialog();
        }

        void mnuDesignerOptions_Click(object sender, EventArgs e)
        {
            frmDesignerOptions options = new frmDesignerOptions(settings);
            options.ShowDialog();
        }

        #endregion

        #region linkBuynorleVo_Click, linkLearnnorleVo_Click

        void linkBuynorleVo_Click(object sender, EventArgs e)
        {
            // Opens the purchase page in the default browser.
            System.Diagnostics.Process.Start("https://updater-vendor.example/buy/");
        }

        void linkLearnnorleVo_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://updater-vendor.example/");
        }
        #endregion

        //files/folders TreeNode sorter
        public class FilesNodeSorter : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                // Each node's Tag must hold a FileFolderInfo, and the order is whatever
                // FileFolderInfo.Compare returns.
                FileFolderInfo info1 = (FileFolderInfo)((TreeNode)x).Tag;
                FileFolderInfo info2 = (FileFolderInfo)((TreeNode)y).Tag;

                return FileFolderInfo.Compare(info1, info2);
            }
        }
    }
}
