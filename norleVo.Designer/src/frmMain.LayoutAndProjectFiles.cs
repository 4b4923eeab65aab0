/*
 * Lays out the designer's visible panel by hand and manages the open project documents: creating,
 * opening, saving and closing them, and copying the current project's values into the panel
 * fields. ResizeCurrentPanel switches on the visible panel's Name. It positions that panel's
 * controls through small helpers that stretch a control toward its parent's right edge,
 * right-align it, or attach it beside or below another control, so each case must place controls
 * in dependency order. Open projects live in Projects, whose index i matches tab i + 1 of
 * ProjectsTabStrip; NewProject, OpenProjectFile and ProjectToFields rely on that offset. Saving
 * goes through SaveProject, which cancels a pending close through a CancelEventArgs when the user
 * backs out or the write fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using wyDay.Controls;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region "resize controls"
        /// <summary>
        /// Repositions and resizes the controls of whichever panel is current, chosen by its Name
        /// string; a panel whose name has no case is left untouched.
        /// </summary>
        private void ResizeCurrentPanel()
        {
            // Nothing is laid out when no panel is shown or the window is minimized, so sizes
            // computed from a minimized window are never applied.
            if ((CurrentPanel == null) || (WindowState == FormWindowState.Minimized))
                return;

            switch (CurrentPanel.Name)
            {
                case "panGeneralInfo":
                    // Both text boxes stretch to 11 px short of the parent's client right edge,
                    // but never narrower than 100 px.
                    ResizeControlWidth(txtCompanyName, null, null, false, 11, 100);
                    ResizeControlWidth(txtProductName, null, null, false, 11, 100);
                    break;

                case "panClientTheme":
                    // Centers the two overlay previews, including their 6 px gap, in the parent.
                    // Example: parent 400 wide, header 150, welcome 120 gives 200 - 276 / 2 = 62.
                    int overlaysLeft = overlayHeader.Parent.Width / 2 - (overlayHeader.Width + overlayWelcome.Width + 6) / 2;

                    // The clamp keeps a narrow parent from pushing the pair past the left margin;
                    // below that width the previews run past the right side instead.
                    if (overlaysLeft < 18)
                        overlaysLeft = 18;

                    overlayHeader.Left = overlaysLeft;
                    // Keeps the welcome preview 6 px right of the header, the same gap used in the
                    // centering formula.
                    overlayWelcome.Left = 6 + overlayHeader.Right;

                    // Builds a right-aligned button row from the edge inward. Each call uses the
                    // Left just set for the button to its right, so the order matters, and the
                    // combo box then fills up to 5 px before the leftmost button.
                    ResizeAlignRight(btnRemoveTheme, 5);
                    ResizeAlignRight(btnNewTheme, btnRemoveTheme, 3);
                    ResizeAlignRight(btnEditTheme, btnNewTheme, 3);
                    ResizeControlWidth(cmbThemes, btnEditTheme, 5);

                    // The theme group is stretched with equal left and right margins first,
                    // because its browse buttons are then placed flush with its new right edge and
                    // the text boxes fill up to them.
                    ResizeControlWidth(grpNewTheme, null, null, true, 0);
                    ResizeAlignRight(btnBrowseTopImg, 0);
                    ResizeControlWidth(txtTopImg, btnBrowseTopImg, 5);
                    ResizeAlignRight(btnBrowseSideImg, 0);
                    ResizeControlWidth(txtSideImg, btnBrowseSideImg, 5);
                    ResizeControlWidth(txtThemeName, btnBrowseSideImg, 5);
                    break;

                case "panClientLanguage":
                    // Same right-to-left button chain as the theme panel, with the language combo
                    // filling the remaining width.
                    ResizeAlignRight(btnRemoveLanguage, 5);
                    ResizeAlignRight(btnNewLanguage, btnRemoveLanguage, 3);
                    ResizeAlignRight(btnEditLanguage, btnNewLanguage, 3);
                    ResizeControlWidth(cmbLanguage, btnEditLanguage, 5);
                    break;

                case "panNewUpdateInfo":
                    ResizeControlWidth(txtCurrentVersion, null, null, false, 11, 100);
                    ResizeControlWidth(txtChanges, null, null, false, 11, 100);
                    break;

                case "panUpdateFilesFolders":
                    // The tree takes the width left after reserving the button column's width and
                    // equal side margins, at least 200 px; the buttons are then attached 5 px
                    // right of the tree's new edge, so the tree must be sized first.
                    ResizeControlWidth(treeFiles, btnAddFiles, null, true, 11, 200);

                    ResizeAttachRight(btnAddFiles, treeFiles, 5);
                    ResizeAttachRight(btnAddFolder, treeFiles, 5);
                    ResizeAttachRight(btnNewFolder, treeFiles, 5);
                    ResizeAttachRight(btnRemoveFileFolder, treeFiles, 5);

                    ResizeControlWidth(txtFandF_Filename, null, null, false, 11, 100);
                    // The local path, working directory and description boxes copy the file name
                    // box's width, so that box has to be sized on the line before.
                    txtFandF_LocalPath.Width = txtShortcutWorkingDir.Width = txtShortcutDescription.Width = txtFandF_Filename.Width;
                    ResizeControlWidth(panFileExtended, null, null, true, 0, 250);

                    ResizeControlWidth(txtFandF_Switches, null, null, false, 11);

                    // Called after the tree and the detail fields have their final widths on this
                    // panel.
                    ResizeTreeFiles();
                    break;

                case "panRegistry":
                    // The registry tree fills the area left of the label-and-field column and
                    // above the Remove button row, at least 200 by 100 px. Every later position on
                    // this panel is derived from the tree's new edges.
                    ResizeControlRectangle(treeRegistry, txtRegValueName, lblValueName, true, 18, 200, btnRemoveRegMod, 18, 100);

                    // All labels line up 5 px right of the tree, and all input fields 5 px right
                    // of lblValueName, which serves as the column's reference label.
                    lblBaseKey.Left = lblSubKey.Left = lblRegAction.Left = lblValueType.Left =
                                      lblValueName.Left = lblValueData.Left = treeRegistry.Right + 5;

                    comboRegBaseKey.Left = txtRegSubKey.Left = comboRegAction.Left =
                                           comboRegValueType.Left = txtRegValueName.Left = txtRegValueData.Left = lblValueName.Right + 5;

                    // These buttons are right-aligned to the value data box, so they follow the
                    // field column as it moves.
                    btnAddRegMod.Left = txtRegValueData.Right - btnAddRegMod.Width;
                    btnApplyRegChange.Left = txtRegValueData.Right - btnApplyRegChange.Width;
                    btnCancelRegChange.Left = txtRegValueData.Right - btnCancelRegChange.Width;
                    btnRegBrowse.Left = txtRegValueData.Right - btnRegBrowse.Width;

                    // Remove and Edit sit 4 px below the tree, Edit flush with the tree's right
                    // edge; the tree's height was reduced by the Remove button's height plus 18 px
                    // to leave room for this row.
                    btnRemoveRegMod.Top = treeRegistry.Bottom + 4;
                    btnEditRegMod.Top = treeRegistry.Bottom + 4;
                    btnEditRegMod.Left = treeRegistry.Right - btnEditRegMod.Width;
                    break;

                case "panBuildClient":
                    // The description label is widened first because the site text box is then
                    // placed 10 px below its Bottom.
                    ResizeControlWidth(lblServerDescr, null, null, false, 0);

                    // delta is how far the site box moved up. Example: Top 120 before and 100
                    // after gives delta 20, and each control below is lifted by the same 20 px so
                    // the spacing is kept; a downward move gives a negative delta.
                    int delta = txtServerFileSite.Top;
                    ResizeAttachBottom(txtServerFileSite, lblServerDescr, 10);
                    delta -= txtServerFileSite.Top;//save the change in size

                    if (delta != 0)
                    { 
                        btnAddServerSite.Top -= delta;

                        lstServerSiteMirrors.Top -= delta;

                        btnUpServerSite.Top -= delta;
                        btnDownServerSite.Top -= delta;
                        btnRemoveServerSite.Top -= delta;
                        
                        // The build label, build button, status label and folder link are
                        // restacked from the list's new Bottom rather than shifted by delta.
                        lblBuildClient.Top = lstServerSiteMirrors.Bottom + 13;
                        btnBuildClient.Top = lblBuildClient.Bottom;
                        linkOpenClientFolder.Top = lblClientStatus.Top = btnBuildClient.Bottom + 20;                        
                    }

                    // Only a multiline status label is stretched across the parent.
                    if (lblClientStatus.Multiline)
                        ResizeControlWidth(lblClientStatus, null, null, false, 0);

                    // The add button goes 11 px from the right edge, then the site box fills the
                    // width left of it with equal side margins and a 5 px pad.
                    ResizeAlignRight(btnAddServerSite, 11);
                    ResizeControlWidth(txtServerFileSite, btnAddServerSite, null, true, 5);

                    // The mirror list reserves both the add button's and the up button's widths,
                    // and the up, down and remove buttons are then attached 5 px to its right.
                    ResizeControlWidth(lstServerSiteMirrors, btnAddServerSite, btnUpServerSite, true, 10);
                    ResizeAttachRight(btnUpServerSite, lstServerSiteMirrors, 5);
                    ResizeAttachRight(btnDownServerSite, lstServerSiteMirrors, 5);
                    ResizeAttachRight(btnRemoveServerSite, lstServerSiteMirrors, 5);
                    break;

                case "panBuildUpdate":
                    ResizeControlWidth(lblUpdateDescr, null, null, false, 0);
                    // Same delta shifting as the client panel, reusing the delta variable declared
                    // in the previous case.
                    delta = txtUpdateSite.Top;
                    ResizeAttachBottom(txtUpdateSite, lblUpdateDescr, 10);
                    delta -= txtUpdateSite.Top;//save the change in size

                    if (delta != 0)
                    {
                        btnAddUpdateSite.Top -= delta;

                        lstUpdateSiteMirrors.Top -= delta;

                        btnUpUpdateSite.Top -= delta;
                        btnDownUpdateSite.Top -= delta;
                        btnRemoveUpdateSite.Top -= delta;

                        // The version combos and build button restack below the list's new Bottom.
                        cmbVersionUpdateFrom.Top = cmbVersionUpdateTo.Top = lstUpdateSiteMirrors.Bottom + 13;
                        btnBuildUpdate.Top = cmbVersionUpdateFrom.Bottom + 11;
                    }

                    ResizeAlignRight(btnAddUpdateSite, 11);
                    ResizeControlWidth(txtUpdateSite, btnAddUpdateSite, null, true, 5);

                    ResizeControlWidth(lstUpdateSiteMirrors, btnAddUpdateSite, btnUpUpdateSite, true, 10);
                    ResizeAttachRight(btnUpUpdateSite, lstUpdateSiteMirrors, 5);
                    ResizeAttachRight(btnDownUpdateSite, lstUpdateSiteMirrors, 5);
                    ResizeAttachRight(btnRemoveUpdateSite, lstUpdateSiteMirrors, 5);
                    break;

                case "panUploadFiles":
                    // The three site buttons share one right-aligned column 11 px from the edge,
                    // and the site list fills the width left of it.
                    ResizeAlignRight(btnNewFTPUploadSite, 11);
                    ResizeAlignRight(btnEditFTPUploadSite, 11);
                    ResizeAlignRight(btnRemoveFTPUploadSite, 11);

                    ResizeControlWidth(lstFTPUploadSites, btnNewFTPUploadSite, null, true, 0);

                    ResizeControlWidth(grpFTP, null, null, true, 0);

                    // Credentials are placed from the right: each box sits flush with the group's
                    // right edge, its label directly before it with no gap, then the address box
                    // fills up to 5 px before the user label.
                    ResizeAlignRight(txtFTPPassword, 0);
                    ResizeAlignRight(lblFTPPass, txtFTPPassword);
                    ResizeAlignRight(txtFTPUsername, 0);
                    ResizeAlignRight(lblFTPUser, txtFTPUsername);
                    
                    ResizeControlWidth(txtFTPAddress, lblFTPUser, 5);

                    // When the user label is hidden the directory box instead ends 5 px before
                    // btnFTPUp.
                    if (lblFTPUser.Visible)
                        ResizeControlWidth(txtFTPDirectory, lblFTPUser, 5);
                    else
                        ResizeControlWidth(txtFTPDirectory, btnFTPUp, 5);
                    
                    ResizeControlWidth(listFTP, null, null, true, 0);

                    // While the FTP listing is shown, the group grows down to 10 px above the
                    // parent's bottom, and the listing takes the group's height minus a row for
                    // the Add and Discard buttons placed 10 px below it.
                    if (listFTP.Visible)
                    {
                        grpFTP.Height = grpFTP.Parent.Height - grpFTP.Top - 10;
                        listFTP.Height = grpFTP.Height - listFTP.Top - btnAddFTPUploadSite.Height - 10;

                        btnDiscardFTPUploadSite.Top = listFTP.Bottom + 10;
                        btnAddFTPUploadSite.Top = listFTP.Bottom + 10;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// sets "control"'s width: "control"'s left + width to the parents right + RightPad
        /// and, if makeRoomFor != null: setting makeRoomFor's left + width to "control"'s width + RightPad
        /// </summary>
        private void ResizeControlWidth(Control control, Control makeRoomFor1, Control makeRoomFor2, bool RightSameAsLeftPad, int RightPad)
        {
            // Passes a minimum width of 0, so a negative result clamps to 0.
            ResizeControlWidth(control, makeRoomFor1, makeRoomFor2, RightSameAsLeftPad, RightPad, 0);
        }

        /// <summary>
        /// sets "control"'s width: "control"'s left + width to the parents right + RightPad
        /// and, if makeRoomFor != null: setting makeRoomFor's left + width to "control"'s width + RightPad
        /// </summary>
        private void ResizeControlWidth(Control control, Control makeRoomFor1, Control makeRoomFor2, bool RightSameAsLeftPad, int RightPad, int minWidth)
        {
            // Example: parent client width 500, Left 11, RightSameAsLeftPad true, makeRoomFor1 75
            // wide, RightPad 11, minWidth 200 gives 500 - 11 - 11 - 75 - 11 = 392.
            int w = control.Parent.ClientRectangle.Width - control.Left;

            // With RightSameAsLeftPad the control's own Left is used again as the right margin, in
            // addition to RightPad.
            if (RightSameAsLeftPad)
                w -= control.Left;

            if (makeRoomFor1 != null)
            {
                w -= makeRoomFor1.Width;

                // makeRoomFor2 is only subtracted when makeRoomFor1 is also given.
                if(makeRoomFor2 != null)
                    w -= makeRoomFor2.Width;
            }

            w -= RightPad;

            // A result at or below minWidth, including a negative one, sets exactly minWidth.
            if (w <= minWidth)
                control.Width = minWidth;
            else
                control.Width = w;
        }

        /// <summary>
        /// sets "control"'s width: "control"'s left + width to putBefore's left
        /// </summary>
        /// <param name="control"></param>
        private void ResizeControlWidth(Control control, Control putBefore, int padding)
        {
            // Example: control at Left 10, putBefore at Left 300 and padding 5 give a width of
            // 285.
            control.Width = putBefore.Left - control.Left - padding;
        }

        /// <summary>
        /// sets "control"'s width: "control"'s left + width to the parents right + RightPad
        /// and
        /// sets "control"'s height: "control"'s top + height to the parents bottom + BottomPad
        /// and, if rightCrtl != null: setting rightCtrl's left + width to control's width + RightPad
        /// and, if bottCtrl != null: setting bottCtrl's top + height to control's height + BottomPad
        /// </summary>
        private void ResizeControlRectangle(Control control, Control rightCtrl1, Control rightCtrl2, bool RightSameAsLeftPad, int RightPad, int minWidth,
                                            Control bottCtrl, int BottomPad, int minHeight)
        {
            // Width follows the same rules as ResizeControlWidth; height is the space from Top to
            // the parent's bottom minus bottCtrl's height and BottomPad. Example: parent height
            // 400, Top 20, a 23 px button and pad 18 gives 339.
            int newHeight = control.Parent.ClientRectangle.Height - control.Top;
            int newWidth = control.Parent.ClientRectangle.Width - control.Left;

            if (RightSameAsLeftPad)
                newWidth -= control.Left;

            if (rightCtrl1 != null)
            {
                newWidth -= rightCtrl1.Width;

                if (rightCtrl2 != null)
                    newWidth -= rightCtrl2.Width;
            }

            if (bottCtrl != null)
            {
                newHeight -= bottCtrl.Height;
            }

            newWidth -= RightPad;
            newHeight -= BottomPad;

            // Each dimension is clamped to its own minimum independently of the other.
            if (newWidth <= minWidth)
                control.Width = minWidth;
            else
                control.Width = newWidth;

            if (newHeight <= minHeight)
                control.Height = minHeight;
            else
                control.Height = newHeight;

            
        }

        /// <summary>
        /// Moves "control"'s left: parent's width - control's width - RightPad
        /// </summary>
        private void ResizeAlignRight(Control control, int RightPad)
        {
            // Uses the parent's client width, so the control's right edge lands RightPad pixels
            // inside the parent's right edge.
            control.Left = control.Parent.ClientRectangle.Width - control.Width - RightPad;
        }

        /// <summary>
        /// Moves "control"'s left: putBefore's left - control's width
        /// </summary>
        private void ResizeAlignRight(Control control, Control putBefore)
        {
            // Places control directly against putBefore with no gap.
            ResizeAlignRight(control, putBefore, 0);
        }

        /// <summary>
        /// Moves "control"'s left: putBefore's left - control's width - RightPad
        /// </summary>
        private void ResizeAlignRight(Control control, Control putBefore, int RightPad)
        {
            // Example: putBefore at Left 300, control 75 wide and RightPad 3 give Left 222.
            control.Left = putBefore.Left - control.Width - RightPad;
        }

        private void ResizeAttachRight(Control control, Control attachTo, int LeftPad)
        {
            // Only Left changes; Top and size stay as they were.
            control.Left = attachTo.Right + LeftPad;
        }

        private void ResizeAttachBottom(Control control, Control attachTo, int BottPad)
        {
            // Only Top changes; the panel cases measure this move to shift the controls below.
            control.Top = attachTo.Bottom + BottPad;
        }

        #endregion

        #region File|New, Open, Save, Close, SaveIDE, and Exit
        private void NewProject(object sender, EventArgs e)
        {
            // Sets the designer up on first use, before any project is added to it.
            if (!designerBeenSetup)
                SetupDesigner();

            //check if there is an empty project that we can use
            for (int i = 0; i < Projects.Count; i++)
                if (!Projects[i].IsDirty && String.IsNullOrEmpty(Projects[i].Filename))
                {
                    // Tab i + 1 shows Projects[i]; an untouched, never-saved project is selected
                    // and reused instead of adding another.
                    ProjectsTabStrip.Select(i + 1);
                    return;
                }

            Project newProj = new Project(imageListDocuments, treeRegistry, txtFTPPassword.PasswordChar);

            AddProject(newProj);
        }

        void ProjectHistoryList_HistoryClicked(object sender, ProjectHistory p)
        {
            // Opening from the history does not add a new history entry.
            OpenProjectFile(p.FullPath, false);
        }

        private void OpenProject_Click(object sender, EventArgs e)
        {
            VistaApi.OpenFileDialog dialog = new VistaApi.OpenFileDialog();

            // One filter entry offers both .wyp and .iup files.
            dialog.Filter = "norleVo project (*.wyp)|*.wyp;*.iup|All Files|*.*";


            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Files chosen through the dialog are recorded in the history.
                OpenProjectFile(dialog.FileName, true);
            }
        }
        
        /// <summary>
        /// Tries to open and show on frmMain the given file.
        /// </summary>
        private void OpenProjectFile(string filename, bool addToProjectHistory)
        {
            if (!designerBeenSetup)
                SetupDesigner();

            // Trimmed before the duplicate check, so surrounding whitespace does not give a second
            // tab for the same file.
            filename = filename.Trim();

            //check if we already have it open
            for (int i = 0; i < Projects.Count; i++)
                if (Projects[i].Filename == filename)
                {
                    // Filenames are compared with ==, an exact ordinal match; an already open file
                    // just has its tab selected.
                    ProjectsTabStrip.Select(i + 1);
                    return;
                }

            //try to open it
            try
            {
                // The Project constructor takes the filename, and any exception it throws is
                // handled by the catch below.
                Project newProj = new Project(imageListDocuments, treeRegistry, txtFTPPassword.PasswordChar, filename);
                AddProject(newProj);

                // Projects[Projects.Count - 1] is the project AddProject just appended; a blank
                // product name is stored as "[Untitled project]" along with the file's last write
                // time.
                if (addToProjectHistory)
                    ProjectHistoryList.AddHistory(
                             String.IsNullOrEmpty(Projects[Projects.Count - 1].ProductName) ?
                             "[Untitled project]"
                                 :
                             Projects[Projects.Count - 1].ProductName,
                             filename,
                             File.GetLastWriteTime(filename));
            }
            catch (Exception ex)
            {
                // A file that fails to open is dropped from the history, so a stale recent entry
                // does not keep failing.
                ProjectHistoryList.RemoveHistory(filename);
                MessageBox.Show("The project file failed to open: " + ex.Message, "Opening error...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AddProject(Project newProject)
        {
            // The project is added to Projects before its tab, keeping index i aligned with tab i
            // + 1.
            Projects.Add(newProject);

            // These subscriptions let the form react to the project's dirty and undo/redo status
            // changes.
            newProject.DirtyStatusChanged += CurrentProject_DirtyStatusChanged;
            newProject.UndoRedoStatusChanged += CurrentProject_UndoRedoStatusChanged;
            // The tab title uses "Untitled project" without the brackets used in the history list.
            ProjectsTabStrip.Add(
                         String.IsNullOrEmpty(newProject.ProductName) ?
                         "Untitled project"
                             :
                         newProject.ProductName,
                        null, true);

            // Selects the last tab in the strip, which is the one just added.
            ProjectsTabStrip.Select(ProjectsTabStrip.Tabs.Count - 1);
        }

        private void SaveProject_Click(object sender, EventArgs e)
        {
            // OnClosing passes the project itself as sender, so that project is saved; menu and
            // toolbar clicks save CurrentProject. The bool result is discarded here.
            if (sender != null && sender.GetType() == typeof(Project))
            {
                SaveProject((Project)sender, e);
                return;
            }

            SaveProject(CurrentProject, e);
        }

        private bool SaveProject(Project projToSave, EventArgs e)
        {
            //"create" the file name if it's not been saved
            if (String.IsNullOrEmpty(projToSave.Filename))
            {
                // A project without a filename first gets one from the save dialog.
                VistaApi.SaveFileDialog saveFile = new VistaApi.SaveFileDialog();

                saveFile.AddExtension = true;
                saveFile.Filter = "norleVo project (*.wyp)|*.wyp|All Files|*.*";

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    projToSave.Filename = saveFile.FileName;

                    // Appends .wyp unless the chosen name already ends with it, compared
                    // case-insensitively: "a.WYP" stays, "a" becomes "a.wyp".
                    if (!String.Equals(projToSave.Filename.Substring(projToSave.Filename.Length - 4, 4), ".wyp", StringComparison.InvariantCultureIgnoreCase))
                        projToSave.Filename += ".wyp";
                }
                else
                {
                    // Cancelling the save dialog while the form is closing cancels the close, so
                    // unsaved work is not lost. OnClosing's arguments are a CancelEventArgs.
                    if (e is CancelEventArgs)
                        ((CancelEventArgs)e).Cancel = true;

                    // false tells the caller that nothing was written.
                    return false;
                }
            }
            //save the file
            try
            {
                projToSave.SaveProject();
                // On success the history entry is refreshed with the current product name, without
                // a timestamp.
                ProjectHistoryList.AddHistory(
                         String.IsNullOrEmpty(projToSave.ProductName) ?
                         "[Untitled project]"
                             :
                         projToSave.ProductName,
                         projToSave.Filename);
            }
            catch (Exception ex)
            {
                // A failed write also cancels a pending close, so the form stays open with the
                // unsaved project.
                if (e is CancelEventArgs)
                    ((CancelEventArgs)e).Cancel = true;

                MessageBox.Show("An error occurred while saving the file: " + ex.Message, "Saving error...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void closeMenuItem_Click(object sender, EventArgs e)
        {
            // Closes whichever tab is selected.
            ProjectsTabStrip.CloseTab(ProjectsTabStrip.SelectedIndex);
        }

        private void SaveIDESettings()
        {         
            //save the command line settings
            if (WindowState == FormWindowState.Normal)
            {
                // Position and size are stored only in the Normal state, so maximized or minimized
                // bounds never replace the restore bounds.
                settings.WindowPosition = Location;
                settings.WindowSize = Size;
            }

            //Maximized windows are displayed Normal once minimized,
            //so store the state to be able to restore them from the taskbar
            settings.WindowState = WindowState;

            settings.ErrorWindowSize = errorPopup.Size;

            // The toolbox state is read only once the designer has been set up.
            if (designerBeenSetup)
                settings.DesignerToolboxCollapsed = designerToolbox.Collapsed;

            settings.SaveSettings();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {          
            //prompt for any unsaved projects
            foreach (Project p in Projects)
            {
                if (p.IsDirty)
                {
                    // Yes saves the project, No moves on without saving, and Cancel stops the
                    // close at once.
                    DialogResult d = PromptProjectSave(p, true);

                    if (d == DialogResult.Yes)
                        SaveProject_Click(p, e);
                    else if (d == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // A cancelled close leaves the window open and working.
            if (e.Cancel)
                return;
            
            // formIsClosing is set before the settings are written.
            formIsClosing = true;
            SaveIDESettings();
            
            //turn of DoubleBuffer, we're closing (IsClosing causes errors when closing: we're disabling painting of all controls)
            Tools.SetRedraw(panelContainsAll, false);

            // The base call comes last, after all prompts and saving, so Closing subscribers see
            // the final state of e.
            base.OnClosing(e);
        }
        #endregion

        #region Development
        private void ProjectToFields()
        {
            // Undo/redo recording is turned off while fields are filled from the project and
            // turned back on at the end.
            CurrentProject.CanAddToUndoRedo = false;
            
            // For group 1, the revision tabs are rebuilt when they were loaded for a different
            // project index than the selected tab's.
            if (designerToolbox.SelectedGroupIndex == 1 // Application Info group
                && RevisionTabsLoaded != ProjectsTabStrip.SelectedIndex - 1)//Revision tab strip is out of sync
                SetRevisionTabStrip();

            // Fields are reloaded only when the selected project (tab index minus one) or its
            // current revision differs from the last load; otherwise the values already shown
            // stay.
            if (CurrentSectionLoaded != ProjectsTabStrip.SelectedIndex - 1 ||
                CurrentRevisionLoaded != CurrentProject.CurrentRevision)
            {
                switch (designerToolbox.SelectedGroupIndex)
                {
                    #region group0
                    case 0://Basic Setup

                        switch (designerToolbox.SelectedItemIndex)
                        {
                            case 0://General Information
                                txtCompanyName.Text = CurrentProject.CompanyName;
                                txtProductName.Text = CurrentProject.ProductName;
                                break;

                            case 1://Client theme
                                // FindTheme maps the project's theme to a combo index.
                                cmbThemes.SelectedIndex = settings.FindTheme(CurrentProject.ClientTheme);

                                // An in-progress theme edit is restored with its fields and
                                // overlays; otherwise an editor left visible from another project
                                // is hidden and the selected theme is reapplied through the
                                // combo's handler.
                                if (CurrentProject.IsEditingTheme)
                                {
                                    ThemeToFields(CurrentProject.EditingTheme);
                                    NewThemeVisible(true, CurrentProject.IsAddThemeText);
                                    RefreshThemeOverlays();
                                }
                                else if (grpNewTheme.Visible)
                                {
                                    NewThemeVisible(false, false);
                                    cmbThemes_SelectedIndexChanged(null, null);
                                }
                                break;

                            case 2://Client language
                                //the +1 is done because the first index is "English (Default)"
                                cmbLanguage.SelectedIndex = settings.FindLanguage(CurrentProject.Language) + 1;
                                break;
                        }
                        break;
                    #endregion

                    #region group1
                    case 1://Application Info

                        switch (designerToolbox.SelectedItemIndex)
                        {
                            case 0: //New version information
                                txtCurrentVersion.Text = CurrentRevision.Version;
                                txtChanges.Text = CurrentRevision.Changes;
                                txtPostUpdateCommands.Text = CurrentRevision.PostUpdateCommands;
                                break;

                            case 1: //Update files / folders

                                // The tree nodes stored with the revision are added directly;
                                // clearing first detaches the nodes from the previously shown
                                // revision or project.
                                if (treeFiles.Nodes.Count > 0)
                                    treeFiles.Nodes.Clear();

                                foreach (TreeNode n in CurrentRevision.FilesFolders)
                                    treeFiles.Nodes.Add(n);

                                // The selection comes from the revision, and the detail fields are
                                // filled for that node.
                                treeFiles.SelectedNode = CurrentRevision.SelectedFilesFolder;
                                FillFFInfo(treeFiles.SelectedNode, false);
                                break;

                            case 2: //Registry changes

                                if (treeRegistry.Nodes.Count > 0)
                                    treeRegistry.Nodes.Clear();

                                foreach (TreeNode n in CurrentRevision.RegistryChanges)
                                    treeRegistry.Nodes.Add(n);

                                treeRegistry.SelectedNode = CurrentRevision.SelectedRegistry;

                                // The registry input fields are restored from the revision's saved
                                // values, not from the selected node.
                                comboRegAction.SelectedIndex = CurrentRevision.RegActionIndex;
                                comboRegBaseKey.SelectedIndex = CurrentRevision.RegBaseKeyIndex;
                                comboRegValueType.SelectedIndex = CurrentRevision.RegValueTypeIndex;
                                txtRegSubKey.Text = CurrentRevision.RegSubKey;
                                txtRegValueName.Text = CurrentRevision.RegValueName;
                                txtRegValueData.Text = CurrentRevision.RegValueData;

                                // An edit in progress shows Apply/Cancel and hides Add; with
                                // nothing selected only Add is offered; with a node selected and
                                // no edit in progress the buttons are left as they are.
                                if (CurrentRevision.IsEditingRegistry)
                                {
                                    btnApplyRegChange.Visible = btnCancelRegChange.Visible = true;
                                    btnAddRegMod.Visible = btnEditRegMod.Enabled = false;
                                }
                                else if (treeRegistry.SelectedNode == null)
                                {
                                    btnApplyRegChange.Visible = btnCancelRegChange.Visible = 
                                    btnEditRegMod.Enabled = btnRemoveRegMod.Enabled = false;
                                    btnAddRegMod.Visible = true;
                                }
                                break;
                        }
                        break;
                    #endregion
                
                    #region group 2
                    case 2:

                        switch (designerToolbox.SelectedItemIndex)
                        {
                            case 0://Build Client
                                // Same clear-and-refill as the revision trees, but these lists are
                                // held by the project rather than the revision.
                                if (lstServerSiteMirrors.Nodes.Count > 0)                                
                                    lstServerSiteMirrors.Nodes.Clear();                                

                                foreach (TreeNode n in CurrentProject.ServerSiteMirrors)
                                    lstServerSiteMirrors.Nodes.Add(n);

                                lstServerSiteMirrors.SelectedNode = CurrentProject.SelectedServerSite;

                                break;

                            case 1://Build Update   
                                if (lstUpdateSiteMirrors.Nodes.Count > 0)                                
                                    lstUpdateSiteMirrors.Nodes.Clear();                                

                                foreach (TreeNode n in CurrentProject.UpdateSiteMirrors)
                                    lstUpdateSiteMirrors.Nodes.Add(n);

                                lstUpdateSiteMirrors.SelectedNode = CurrentProject.SelectedUpdateSite;

                                // The version combos are rebuilt after the mirrors are loaded.
                                RefreshVersionToFromCombos();
                                break;

                            case 2://Upload Files                                
                                if (lstFTPUploadSites.Nodes.Count > 0)                                
                                    lstFTPUploadSites.Nodes.Clear();                                

                                foreach (TreeNode n in CurrentProject.UploadSites)
                                    lstFTPUploadSites.Nodes.Add(n);

                                lstFTPUploadSites.SelectedNode = CurrentProject.SelectedUploadSite;
                                break;
                        }
                        break;
                    #endregion
                }
                
                // Recording what was loaded lets the next call skip the reload.
                CurrentSectionLoaded = ProjectsTabStrip.SelectedIndex - 1;
                CurrentRevisionLoaded = CurrentProject.CurrentRevision;
            }

            // This runs outside the cached reload, so changed version data refreshes the Build
            // Update combos even when the same project and revision are already loaded.
            if (CurrentProject.VersionDataDirty
                && designerToolbox.SelectedGroupIndex == 2
                && designerToolbox.SelectedItemIndex == 1)//Build Update
           
                RefreshVersionToFromCombos();


            CurrentProject.CanAddToUndoRedo = true;
        }
        #endregion

    }
}
