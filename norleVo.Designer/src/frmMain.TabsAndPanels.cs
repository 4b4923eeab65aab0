/*
 * Handles the main window's tab strips and side panels: the project tabs, each project's strip of
 * version tabs, the toolbox that picks which panel is shown, and the client theme editor. Project
 * tab i+1 holds Projects[i], because tab 0 is the start page. SectionsLoaded and
 * RevisionTabsLoaded store project indices, which are cleared or shifted when a project closes.
 * Text edits pass the old value to the undo helpers before writing the new one into the project or
 * current revision. Version text is re-sorted as it is typed and checked against its neighbours
 * when the box is left, and a blank or duplicate is undone from the undo stack.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using wyDay.Controls;
using norleVo.Common;
using norleVo.Designer.Properties;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Gives the designer page the current project's version tab strip, creating and caching it
        /// on the project the first time. A new strip gets one tab per revision, or only the first
        /// revision's tab in limited mode, which also makes that revision current. Handlers are
        /// attached only when a strip is created, so each cached strip is hooked once, and
        /// ProjectsTabStrip_TabClosing unhooks it.
        /// </summary>
        void SetRevisionTabStrip()
        {
            if(CurrentProject.RevisionTabStrip == null)
            {
                // At -2 the strip already on the page is filled and handed to this project instead
                // of being replaced.
                if(RevisionTabsLoaded != -2)
                {
                    pageDesigner.Controls.Remove(RevisionsTabStrip);

                    RevisionsTabStrip = new TabStrip
                                            {
                                                Dock = DockStyle.Top,
                                                Size = new Size(532, 30),
                                                NewTabImage = Resources.new_version,
                                                TabIndex = 32,
                                                EnableNewTabButton = !IsLimitedFunctionality
                                            };

                    pageDesigner.Controls.Add(RevisionsTabStrip);
                    // Windows Forms lays out docked controls from the back of the z-order forward,
                    // so after these three calls the toolbox is placed first, then the title, then
                    // this strip under it.
                    RevisionsTabStrip.SendToBack();
                    lblUpdateDesignerTitle.SendToBack();
                    designerToolbox.SendToBack();
                }

                if(IsLimitedFunctionality)
                {
                    RevisionsTabStrip.Add(CurrentProject.Revisions[0].Version, null, false);
                    CurrentProject.CurrentRevision = CurrentProject.Revisions[0];
                }
                else
                {
                    foreach (var r in CurrentProject.Revisions)
                    {
                        RevisionsTabStrip.Add(r.Version, null, false);
                    }

                    // RevisionIndex doubles as the tab index, because tabs were added in the same
                    // order as Revisions.
                    RevisionsTabStrip.SelectedIndex = CurrentProject.CurrentRevision.RevisionIndex;
                }

                RevisionsTabStrip.SelectedIndexChanged += RevisionsTabStrip_SelectedIndexChanged;
                RevisionsTabStrip.NewTabClick += RevisionsTabStrip_NewTabClick;
                RevisionsTabStrip.ContextMenu = mnuRevision;

                RevisionsTabStrip.AllTabsTooltip = "List all versions";
                RevisionsTabStrip.NewTabTooltip = "Add a new version";

                CurrentProject.RevisionTabStrip =  RevisionsTabStrip;
            }
            else
            {
                pageDesigner.Controls.Remove(RevisionsTabStrip);

                RevisionsTabStrip = CurrentProject.RevisionTabStrip;
                pageDesigner.Controls.Add(RevisionsTabStrip);
                RevisionsTabStrip.SendToBack();
                lblUpdateDesignerTitle.SendToBack();
                designerToolbox.SendToBack();
            }

            // Stored as a project index, one less than the tab index. The flag makes the next
            // panel switch repaint the strip.
            RevisionTabsLoaded = ProjectsTabStrip.SelectedIndex - 1;
            revisionTSNeedsInvalidate = true;
        }

        /// <summary>
        /// Runs before a project tab closes and can cancel the close. In the save prompt, Yes saves
        /// first, No closes without saving, and Cancel keeps the tab. Closing the project that owns
        /// the background build or upload asks a second time and calls btnCancelWorkQue_Click on
        /// Yes.
        /// </summary>
        void ProjectsTabStrip_TabClosing(object sender, TabEventArgs e)
        {
            if (Projects[e.ItemIndex - 1].IsDirty)
            {
                DialogResult dr = PromptProjectSave(Projects[e.ItemIndex - 1], false);

                if (dr == DialogResult.Yes)
                {
                    SaveProject_Click(Projects[e.ItemIndex - 1], e);
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }


            //cancel any async stuff (building/uploading)
            if (asyncProject == Projects[e.ItemIndex - 1])
            {
                // An idle async project is simply released; only running work needs the extra
                // question, whose wording names either the build or the upload.
                if (asyncStepOn != AsyncStepOn.Idle)
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to stop the " +
                                                      (asyncStepOn == AsyncStepOn.BuildingUpdate
                                                           ? "update building?"
                                                           : "uploading?"),
                                                      "Cancel " +
                                                      (asyncStepOn == AsyncStepOn.BuildingUpdate
                                                           ? "update building?"
                                                           : "uploading?"),
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button2);

                    if (dr == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }

                    //cancel the update upload thing
                    btnCancelWorkQue_Click(null, null);
                }

                //remove the asynch project
                asyncProject = null;

                // The status panel is hidden whenever the closing project was the async one,
                // whether its work was running or idle.
                statusPanel.Hide();
            }

            // Projects.RemoveAt below shifts every later project down one place, so the stored
            // indices follow it: entries for the closed project become -1 and higher ones drop by
            // one. With SectionsLoaded {0, 1, 2} and project 1 closing, the result is {0, -1, 1}.
            for (int i = 0; i < SectionsLoaded.Length; i++)
            {
                if (SectionsLoaded[i] == e.ItemIndex - 1)
                {
                    SectionsLoaded[i] = -1;
                }
                else if (SectionsLoaded[i] > e.ItemIndex - 1)
                {
                    SectionsLoaded[i]--;
                }
            }

            if (RevisionTabsLoaded == e.ItemIndex - 1)
                RevisionTabsLoaded = -1;

            // Unhooking the closed project's strip and events keeps them from calling back into
            // this form once the project is gone.
            if(Projects[e.ItemIndex - 1].RevisionTabStrip != null)
            {
                Projects[e.ItemIndex - 1].RevisionTabStrip.SelectedIndexChanged -= RevisionsTabStrip_SelectedIndexChanged;
                Projects[e.ItemIndex - 1].RevisionTabStrip.NewTabClick -= RevisionsTabStrip_NewTabClick;
            }

            Projects[e.ItemIndex - 1].DirtyStatusChanged -= CurrentProject_DirtyStatusChanged;
            Projects[e.ItemIndex - 1].UndoRedoStatusChanged -= CurrentProject_UndoRedoStatusChanged;

            // Removed last, because every step above looks the project up by this index.
            Projects.RemoveAt(e.ItemIndex - 1);
        }

        /// <summary>
        /// The tab strip raises this twice per switch, first with BeforeTabChange set and then
        /// after the change. Moving to or from the start page (tab 0) suspends drawing of the whole
        /// page container in the first call and resumes it with a single refresh in the second. A
        /// previous index of -1 means there was no earlier tab.
        /// </summary>
        void ProjectsTabStrip_SelectedIndexChanged(object sender, TabEventArgs e)
        {
            //invalidate old and new tabs

            if(e.BeforeTabChange)
            {
                // A pending version edit is committed for the project being left by passing its
                // tab index as the sender. txtCurrentVersion_Leave then uses Projects[index - 1]
                // instead of CurrentProject.
                if(txtCurrentVersion.Focused && e.PreviousItemIndex != -2)
                {
                    txtCurrentVersion_Leave(e.PreviousItemIndex, null);
                }
                
                if(e.PreviousItemIndex != -1 && (e.PreviousItemIndex == 0 || e.ItemIndex == 0))                    
                {
                    pageContainer.SetRedraw(false);

                    skipDesignerInvalidate = true; //so the CurrentPanel doesn't invalidate

                }
                
                return;
            }

            // After the change, CurrentProject can be null on the start page, so every menu state
            // checks for it.
            mnuProperties.Enabled = mnuCloseProject.Enabled = CurrentProject != null;
            mnuSave.Enabled = saveToolbarButton.Enabled = (CurrentProject != null && CurrentProject.NeedsToBeSaved);
            mnuUndo.Enabled = (CurrentProject != null && CurrentProject.CanUndo);
            mnuRedo.Enabled = (CurrentProject != null && CurrentProject.CanRedo);

            if (CurrentProject != null)
            {
                // When the toolbox already shows the project's group and item,
                // designerToolbox_SelectChanged is called directly, which shows that panel again
                // and reloads its fields from the newly selected project.
                if (CurrentProject.Group != designerToolbox.SelectedGroupIndex || CurrentProject.Subsection != designerToolbox.SelectedItemIndex)
                {
                    designerToolbox.Select(CurrentProject.Group, CurrentProject.Subsection);
                }
                else
                {
                    designerToolbox_SelectChanged(sender, new ToolboxEventArgs(CurrentProject.Group, CurrentProject.Subsection, false));
                }
            }

            if (e.PreviousItemIndex != -1)
            {
                // skipDesignerInvalidate is cleared only after the single refresh, so the panel
                // shown above left redraw and refresh to this step. Focus then goes to the start
                // page or to the project's current panel.
                if (e.PreviousItemIndex == 0 || e.ItemIndex == 0)
                {
                    pageContainer.SetRedraw(true);
                    pageContainer.Refresh();

                    skipDesignerInvalidate = false;

                    if (e.ItemIndex == 0) //if just selected the start page 
                    {
                        pageStart.Focus();
                    }
                    else
                    {
                        CurrentPanel.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Only the BeforeTabChange call does any work. The clicked revision is read before the
        /// pending version edit is committed, because committing can write the text box, and its
        /// TextChanged handler can re-sort Revisions. revNext stays the clicked revision object
        /// either way.
        /// </summary>
        void RevisionsTabStrip_SelectedIndexChanged(object sender, TabEventArgs e)
        {
            if(e.BeforeTabChange)
            {
                Revision revNext = CurrentProject.Revisions[e.ItemIndex];

                if(txtCurrentVersion.Focused)
                {
                    txtCurrentVersion_Leave(null, null);
                }

                // txtCurrentVersion_Leave sets this flag when it is called from code. Clearing it
                // here lets the next Leave raised by the text box be checked again.
                justArtificiallyLeftVersion = false;
                CurrentProject.CurrentRevision = revNext;


                // Drawing of the panel's parent is suspended while ProjectToFields fills every
                // field from the new revision, and then one refresh paints the result.
                CurrentPanel.Parent.SetRedraw(false);

                ProjectToFields();

                CurrentPanel.Parent.SetRedraw(true);
                CurrentPanel.Refresh();

                if(revisionTSNeedsInvalidate)
                    RevisionsTabStrip.Refresh();
            }
        }

        /// <summary>
        /// The new version is one past the last revision's, which is the highest while revisions
        /// stay sorted: after "1.0.9" comes "1.0.10", and after "beta" comes "beta.1". The pending
        /// edit is committed first so that the last version is current.
        /// </summary>
        void RevisionsTabStrip_NewTabClick(object sender, EventArgs e)
        {
            if (txtCurrentVersion.Focused)
            {
                txtCurrentVersion_Leave(null, null);
            }

            CurrentProject.AddVersion(UpdateEngine.VerisonPlusPlus(CurrentProject.Revisions[CurrentProject.Revisions.Count - 1].Version));
        }

        /// <summary>
        /// RevisionContextOver was set by mnuRevision_Popup when the menu opened over a tab.
        /// </summary>
        void mnuRemoveVersion_Click(object sender, EventArgs e)
        {
            CurrentProject.RemoveVersion(RevisionContextOver);
        }

        /// <summary>
        /// Remove is enabled only when the menu opens over a tab and more than one tab exists, so
        /// this menu can't remove a project's last version. Opening the menu elsewhere leaves
        /// RevisionContextOver unchanged, but Remove is then disabled.
        /// </summary>
        void mnuRevision_Popup(object sender, EventArgs e)
        {
            Control c = RevisionsTabStrip.GetChildAtPoint(RevisionsTabStrip.PointToClient(MousePosition));
            mnuRemoveVerison.Enabled = (c != null && c.GetType() == typeof(Tab) && RevisionsTabStrip.Tabs.Count > 1);

            if (c != null && c.GetType() == typeof(Tab))
            {
                //determin which page the mouse is over
                RevisionContextOver = ((Tab)c).ItemIndex;
            }
        }

        /// <summary>
        /// A blank product name is shown as "Untitled project", the same text the project tab uses
        /// for it. The caller acts on Yes, No or Cancel.
        /// </summary>
        DialogResult PromptProjectSave(Project proj, bool exiting)
        {
            return MessageBox.Show("Would you like to save \""
            + (string.IsNullOrEmpty(proj.ProductName) ? "Untitled project" : proj.ProductName) + "\"" + (exiting ? " before you exit?" : "?")
            , "Save...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }


        /// <summary>
        /// The wheel scrolls whichever tab strip is under the mouse. Delta is 120 per notch, so
        /// with three lines per notch one notch forward gives MouseScroll(-3) and one notch back
        /// gives MouseScroll(3).
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if(ProjectsTabStrip.IsMouseInside)
            {
                ProjectsTabStrip.MouseScroll(-SystemInformation.MouseWheelScrollLines * e.Delta / 120);
            }
            else if(RevisionsTabStrip.IsMouseInside)
            {
                RevisionsTabStrip.MouseScroll(-SystemInformation.MouseWheelScrollLines * e.Delta / 120);
            }

            base.OnMouseWheel(e);
        }

        void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the updater executable from the designer's own folder.
        /// </summary>
        void updatesMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstantUpdate.exe"));
        }

        void aboutMenuItem_Click(object sender, EventArgs e)
        {
            Form aboutForm = new frmAbout();
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Opens the online help in the default browser.
        /// </summary>
        void helpContentsMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://help.example/norlevo/help/");
        }

        /// <summary>
        /// The key dialog is modal. Only a change of key type turns on the professional features,
        /// and it turns them on as a full key, not a trial.
        /// </summary>
        void mnuSerialNumber_Click(object sender, EventArgs e)
        {
            var pKeyForm = new frmProductKey();

            pKeyForm.ShowDialog();

            if (pKeyForm.CurrentPKeyType != ProductKeyType)
            {
                ProductKeyType = pKeyForm.CurrentPKeyType;

                EnableProfessionalFeatures(false);
            }
        }

        /// <summary>
        /// Unlocks the professional features; a trial keeps the upgrade box and the key menu
        /// visible. Limited mode showed only the first revision's tab, so when the designer was
        /// limited each cached strip gets tabs for revisions 1 and up. wasLimited is read before
        /// the flag is cleared, so a second call adds no duplicate tabs.
        /// </summary>
        void EnableProfessionalFeatures(bool isTrial)
        {
            Text = "norleVo Professional Designer";

            bool wasLimited = IsLimitedFunctionality;

            IsLimitedFunctionality = false;

            if (!isTrial)
            {
                boxProfInfo.Visible = false;
                mnuSerialNumber.Visible = false;
            }

            mnuAddNewVersion.Enabled = true;
            foreach (var p in Projects)
            {
                if(p.RevisionTabStrip != null)
                {
                    p.RevisionTabStrip.EnableNewTabButton = true;

                    if (wasLimited)
                    {
                        for (int i = 1; i < p.Revisions.Count; i++)
                            p.RevisionTabStrip.Add(p.Revisions[i].Version, null, false);
                    }
                }
            }
            // The strip on the page is set as well, which covers a strip not yet cached on any
            // project.
            RevisionsTabStrip.EnableNewTabButton = true;

            // With all versions now shown, the version combos are rebuilt for the open project.
            if (wasLimited && CurrentProject != null)
                RefreshVersionToFromCombos();
        }

        /// <summary>
        /// Switches to limited mode: the window title, the upgrade box, and the disabled
        /// new-version menu item and tab button.
        /// </summary>
        void DisableProfessionalFeatures()
        {
            IsLimitedFunctionality = true;
            Text = "norleVo Express Designer";

            boxProfInfo.Text = "Upgrade to norleVo Professional";
            boxProfInfo.Visible = true;

            mnuAddNewVersion.Enabled = false;

            RevisionsTabStrip.EnableNewTabButton = false;
        }

        //when the toolbox changes what's chosen
        void designerToolbox_SelectChanged(object sender, ToolboxEventArgs e)
        {
            // Each toolbox group and item maps to one panel. Group 0 configures the client, group
            // 1 the update being made, and group 2 builds and uploads. A number not listed shows
            // no new panel but is still stored on the project.
            switch (e.GroupNumber)
            {
                case 0: //Update configuration
                    switch (e.ItemNumber)
                    {
                        case 0: //General Information
                            ShowRegularPanel("General Information", Resources.generalinfoL, panGeneralInfo);
                            break;
                        case 1: //Update Form Theme
                            ShowRegularPanel("Client Theme", Resources.appearanceL, panClientTheme);
                            break;
                        case 2: //Update Form Language
                            ShowRegularPanel("Client Language", Resources.languageL, panClientLanguage);
                            break;
                    }
                    break;
                case 1: //New update
                    switch (e.ItemNumber)
                    {
                        case 0: //Additional Information
                            ShowRegularPanel("Update Information", Resources.updateinfoL, panNewUpdateInfo);
                            break;
                        case 1: //Files & Folders
                            ShowRegularPanel("Files & Folders", Resources.filesL, panUpdateFilesFolders);
                            break;
                        case 2: //Registry modificiations
                            ShowRegularPanel("Registry Changes", Resources.registryL, panRegistry);
                            break;
                    }
                    break;
                case 2: //Build
                    switch (e.ItemNumber)
                    {
                        case 0: //Build Client
                            ShowRegularPanel("Build Client", Resources.buildclientL, panBuildClient);
                            break;
                        case 1: //Build Update
                            ShowRegularPanel("Build Update & Server Files", Resources.buildupdateL, panBuildUpdate);
                            break;
                        case 2: //Upload
                            ShowRegularPanel("Upload Update & Server Files", Resources.uploadL, panUploadFiles);
                            break;
                    }
                    break;
            }

            // Storing the choice on the project lets ProjectsTabStrip_SelectedIndexChanged reopen
            // the same panel when the user returns to this project.
            CurrentProject.Group = e.GroupNumber;
            CurrentProject.Subsection = e.ItemNumber;
        }

        /// <summary>
        /// Swaps the visible panel: hides the old one, docks and shows the new one, sizes it and
        /// fills it from the project. While skipDesignerInvalidate is set, the caller has already
        /// suspended drawing of the whole page, so redraw and refresh are left to the caller.
        /// </summary>
        void ShowRegularPanel(string title, Image image, FocusContainer panelToShow)
        {
            // Read before visibility changes, so the strip can be repainted when it has just
            // appeared.
            bool wasRevisionTabVisible = RevisionsTabStrip.Visible;

            if (!skipDesignerInvalidate)
                panelToShow.Parent.SetRedraw(false);

            //change the "title" text
            lblUpdateDesignerTitle.Image = image;
            lblUpdateDesignerTitle.Text = title;

            //hide the current panel
            if (CurrentPanel != null)
            {
                CurrentPanel.Enabled = false;
                CurrentPanel.Visible = false;
            }

            // The version tabs are shown only in group 1, so a version can be picked only on the
            // new-update panels.
            RevisionsTabStrip.Visible = (designerToolbox.SelectedGroupIndex == 1);

            //show the newly selected panel
            panelToShow.Enabled = true;
            panelToShow.Dock = DockStyle.Fill;
            panelToShow.Visible = true;

            CurrentPanel = panelToShow;

            ResizeCurrentPanel();
            ProjectToFields();

            if (!skipDesignerInvalidate)
                panelToShow.Parent.SetRedraw(true);

            //refresh updated items (speed up refresh process): picturebox, tabstrip
            if(!skipDesignerInvalidate)
            {
                lblUpdateDesignerTitle.Invalidate();
                panelToShow.Refresh();
                // revisionTSNeedsInvalidate is set by SetRevisionTabStrip and
                // txtCurrentVersion_Leave, and it is cleared only here, after the strip has been
                // repainted.
                if(revisionTSNeedsInvalidate || (!wasRevisionTabVisible && RevisionsTabStrip.Visible))
                {
                    RevisionsTabStrip.Refresh();
                    revisionTSNeedsInvalidate = false;
                }
            }

            panelToShow.Focus();
        }

        /// <summary>
        /// The toolbox raises this before and after a collapse. Drawing of the designer page is
        /// suspended on the first call and resumed with one refresh on the second, so the page
        /// repaints once.
        /// </summary>
        void designerToolbox_CollapseChanged(object sender, ToolboxEventArgs e)
        {
            //toggle the "focusableness" of the panels that the toolbox hides/covers up

            if (designerToolbox.Visible)
            {
                if (e.BeforeCollapse)
                {
                    this.pageDesigner.SetRedraw(false);
                }
                else
                {
                    pageDesigner.SetRedraw(true);
                    pageDesigner.Refresh();
                }
            }
        }

        /// <summary>
        /// A blank or all-space name shows "Untitled project" on the tab. The old name goes to
        /// TextUndoRedo before the project is changed; swapping the two steps would hand it the new
        /// text instead of the old.
        /// </summary>
        void txtProductName_TextChanged(object sender, EventArgs e)
        {
            //change the "current tab" text (if the name is blank, then say name blank)
            if (txtProductName.Text.Trim() == "")
            {
                ProjectsTabStrip.Tabs[ProjectsTabStrip.SelectedIndex].Text = "Untitled project";
            }
            else
            {
                ProjectsTabStrip.Tabs[ProjectsTabStrip.SelectedIndex].Text = txtProductName.Text;
            }

            TextUndoRedo(txtProductName, CurrentProject.ProductName, false);

            CurrentProject.ProductName = txtProductName.Text;
        }

        void txtCompanyName_TextChanged(object sender, EventArgs e)
        {
            TextUndoRedo(txtCompanyName, CurrentProject.CompanyName, false);

            CurrentProject.CompanyName = txtCompanyName.Text;
        }

        /// <summary>
        /// The null check covers text that is set while no project is open. The old version is
        /// recorded for undo and the new one is written to both the revision and its tab. Outside
        /// limited mode, the revisions are re-sorted on every keystroke. The true argument is
        /// passed here and in txtChanges_TextChanged, the per-revision fields, while the project
        /// fields pass false.
        /// </summary>
        void txtCurrentVersion_TextChanged(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                TextUndoRedo(txtCurrentVersion, CurrentRevision.Version, true);

                RevisionsTabStrip.Tabs[CurrentRevision.RevisionIndex].Text = CurrentRevision.Version = txtCurrentVersion.Text;

                if(!IsLimitedFunctionality)
                    MoveCurrentRevTab(CurrentProject);
            }
        }

        /// <summary>
        /// Keeps Revisions in ascending VersionCompare order by moving the current revision. It
        /// first walks forward while the current version is greater than the next one; if it took
        /// no step, it walks back while the current version is smaller. Equal versions stop both
        /// walks, so a duplicate stays next to its twin, where txtCurrentVersion_Leave finds it.
        /// With 1.0, 1.1, 1.2 and the first changed to 1.5, both later versions are smaller, so it
        /// moves from 0 to 2, giving 1.1, 1.2, 1.5.
        /// </summary>
        void MoveCurrentRevTab(Project proj)
        {
            {
                //sort the revisions as they are being created

                int moveTo = -1;
                for (int i = proj.CurrentRevision.RevisionIndex + 1; i < proj.Revisions.Count; i++)
                {
                    //while the TO revision is less than the FROM revision, keep going
                    int result = UpdateEngine.VersionCompare(proj.CurrentRevision.Version, proj.Revisions[i].Version);

                    if (result != 1)
                        break;
                    
                    moveTo = i;
                }

                if (moveTo == -1)
                {
                    //move down (since the new TO is less than the FROM
                    for (int i = proj.CurrentRevision.RevisionIndex - 1; i >= 0; i--)
                    {
                        //while the TO revision is less than the FROM revision, keep going
                        int result = UpdateEngine.VersionCompare(proj.CurrentRevision.Version, proj.Revisions[i].Version);

                        if (result != -1)
                            break;

                        moveTo = i;
                    }
                }

                if (moveTo != -1)
                {
                    proj.MoveVersion(proj.CurrentRevision.RevisionIndex, moveTo);
                }
            }

            // Set even when nothing moved, because the version text itself changed.
            proj.VersionDataDirty = true;
        }

        //what happens when the "CurrentRevision.Version" is left
        void txtCurrentVersion_Leave(object sender, EventArgs e)
        {
            // The sender shows how this was reached. A boxed int is a project tab index from
            // ProjectsTabStrip_SelectedIndexChanged, null is a call from code, and anything else
            // is the text box's own Leave event.
            Project proj;
            Revision rev;

            //leaving version when changing revision tabs
            if (sender != null && sender.GetType() == typeof(int))
            {
                // Tab i holds Projects[i - 1], and the check uses that project's current revision.
                proj = Projects[((int)sender) - 1];
                rev = proj.CurrentRevision;
            }
            else if (sender != null && CurrentProject == null || justArtificiallyLeftVersion) //if user hasn't actually left the version number control
                return;
            else
            {
                proj = CurrentProject;
                rev = CurrentRevision;
            }

            // While this flag is set, every call except the int-sender form returns at once;
            // RevisionsTabStrip_SelectedIndexChanged clears it.
            justArtificiallyLeftVersion = (sender == null);


            // Acts only when the box and the revision agree, which TextChanged keeps true. A blank
            // version, or one equal to the revision just before or after it, is not kept. Checking
            // the neighbours is enough while Revisions stays sorted.
            if (txtCurrentVersion.Text == rev.Version)
            {
                //if the version is blank OR
                //if the version is the same as another OR
                //if the previous version was blank and the new version is the same as the previous version
                if (String.IsNullOrEmpty(txtCurrentVersion.Text.Trim()) ||
                      (rev.RevisionIndex > 0 && UpdateEngine.VersionCompare(rev.Version, proj.Revisions[rev.RevisionIndex - 1].Version) == 0) ||
                      (rev.RevisionIndex + 1 < proj.Revisions.Count && UpdateEngine.VersionCompare(rev.Version, proj.Revisions[rev.RevisionIndex + 1].Version) == 0))
                {
                    //"unchange" the tab text and current revision text
                    UndoRedoInfo info = (UndoRedoInfo)proj.UndoStack.Peek();

                    // The top undo entry is expected to hold the old version string. When it holds
                    // something else, the two top entries are swapped and the one that was below
                    // is used.
                    if (info.Data == null || info.Data.GetType() != typeof(string))
                        info = FlipTopUndoItems(proj);

                    // Setting the text box raises txtCurrentVersion_TextChanged again whenever the
                    // text differs, after the revision already holds the restored value.
                    RevisionsTabStrip.Tabs[rev.RevisionIndex].Text = rev.Version = (string)info.Data;
                    txtCurrentVersion.Text = rev.Version;

                    //forget the last two undo/redo
                    if (sender != null && sender.GetType() == typeof(int))
                    {
                        // Only the project-switch path rolls back the undo entry and re-sorts
                        // here; the other callers commit during a version tab change or a new-tab
                        // click.
                        proj.RollbackLastUndo();

                        //when the user is switching versions remember, sort the revisions
                        if(!IsLimitedFunctionality)
                            MoveCurrentRevTab(proj);
                    }
                    
                    // Marking the strip makes the next ShowRegularPanel repaint the corrected tab
                    // text.
                    if(rev.RevisionIndex != RevisionsTabStrip.SelectedIndex || proj.Subsection != designerToolbox.SelectedItemIndex)
                    {
                        revisionTSNeedsInvalidate = true;
                    }

                }
            }
        }

        /// <summary>
        /// Swaps the two top undo entries and returns the one now on top, which was second before.
        /// The stack needs at least two entries.
        /// </summary>
        UndoRedoInfo FlipTopUndoItems(Project proj)
        {
            UndoRedoInfo urA = (UndoRedoInfo)proj.UndoStack.Pop();
            UndoRedoInfo urB = (UndoRedoInfo)proj.UndoStack.Pop();

            proj.UndoStack.Push(urA);
            proj.UndoStack.Push(urB);

            return urB;
        }

        /// <summary>
        /// Same order as the other text handlers: the old text goes to undo first, and then the
        /// revision is updated.
        /// </summary>
        void txtChanges_TextChanged(object sender, EventArgs e)
        {
            TextUndoRedo(txtChanges, CurrentRevision.Changes, true);

            CurrentRevision.Changes = txtChanges.Text;
        }

        //changing theme in combobox
        void cmbThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises this with -1 when the selected theme is removed (Windows does not);
            // btnRemoveTheme_Click selects the next theme afterwards.
            if (cmbThemes.SelectedIndex == -1)
                return;

            // Combo items and settings themes share indices, because btnRemoveTheme_Click removes
            // the same index from both. The old and new theme names go to undo before the project
            // takes the new name.
            ComboBoxUndoRedo(cmbThemes, CurrentProject.ClientTheme, cmbThemes.Text);

            CurrentProject.ClientTheme = cmbThemes.Text;

            // Both previews stop drawing while six properties change, and then each repaints once
            // through Invalidate.
            overlayHeader.SetRedraw(false);
            overlayWelcome.SetRedraw(false);

            overlayHeader.OverlayImageAlign = settings[cmbThemes.SelectedIndex].Align;
            overlayHeader.OverlayTextOffset = settings[cmbThemes.SelectedIndex].TextIndent;
            overlayHeader.HeaderTextColor = settings[cmbThemes.SelectedIndex].TextColor;
            overlayHeader.HideHeaderDivider = settings[cmbThemes.SelectedIndex].HideHeaderDivider;

            overlayWelcome.OverlayImageFilename = settings[cmbThemes.SelectedIndex].SideFilename;
            overlayHeader.OverlayImageFilename = settings[cmbThemes.SelectedIndex].TopFilename;

            overlayHeader.SetRedraw(true);
            overlayWelcome.SetRedraw(true);

            overlayHeader.Invalidate();
            overlayWelcome.Invalidate();

            // Only themes the user added can be removed.
            btnRemoveTheme.Enabled = settings[cmbThemes.SelectedIndex].UserTheme;
        }

        /// <summary>
        /// Copies the theme editor's fields into both previews. cmbHeaderAlign must hold exact
        /// ImageAlign member names, or Enum.Parse throws.
        /// </summary>
        void RefreshThemeOverlays()
        {
            overlayWelcome.OverlayImageFilename = txtSideImg.Text;
            overlayHeader.OverlayImageFilename = txtTopImg.Text;
            overlayHeader.OverlayImageAlign = (ImageAlign)Enum.Parse(typeof(ImageAlign), cmbHeaderAlign.Text);
            overlayHeader.OverlayTextOffset = txtHeaderTextIndent.GetInt32();
            overlayHeader.HeaderTextColor = cmbHeaderTextColor.Text;
            overlayHeader.HideHeaderDivider = chkThemeHideHeaderDiv.Checked;
        }

        void ResetNewImageTemplate()
        {
            txtThemeName.Clear();
            txtSideImg.Clear();
            txtTopImg.Clear();
            cmbHeaderAlign.SelectedIndex = 0;
            cmbHeaderTextColor.SelectedIndex = 0;
            txtHeaderTextIndent.Text = "90";
        }

        /// <summary>
        /// The editor is filled from the selected theme before it opens in edit mode; with no theme
        /// selected, nothing happens.
        /// </summary>
        void btnEditTheme_Click(object sender, EventArgs e)
        {
            int index = cmbThemes.SelectedIndex;
            if (index == -1)
                return;

            ThemeToFields(settings[index]);
            NewThemeVisible(true, true);
        }

        /// <summary>
        /// The previews are reset so they stop showing the theme that was selected before.
        /// </summary>
        void btnNewTheme_Click(object sender, EventArgs e)
        {
            ResetNewImageTemplate();

            NewThemeVisible(true, false);

            overlayWelcome.Reset();
            overlayHeader.Reset();
        }

        /// <summary>
        /// Asks first, with No as the default answer. Removing the same index from both settings
        /// and the combo keeps them aligned. The next theme moves into the removed slot and is
        /// selected, and removing the last theme selects the new last one. Of four themes, removing
        /// index 3 selects 2, and removing index 1 selects the former index 2.
        /// </summary>
        void btnRemoveTheme_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove " + cmbThemes.Text + "?", "Remove theme?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                int index = cmbThemes.SelectedIndex;

                if (index == -1)
                    return;

                settings.RemoveTheme(index);

                cmbThemes.Items.RemoveAt(index);

                //attempt to select an existing item (even if the item had to drop down)
                if (index < cmbThemes.Items.Count)
                    cmbThemes.SelectedIndex = index;
                else if (cmbThemes.Items.Count >= 0)
                    cmbThemes.SelectedIndex = cmbThemes.Items.Count - 1;
            }
        }

        /// <summary>
        /// Shows or hides the theme editor in place of the theme list and its buttons.
        /// btnAddApplyTheme_Click compares the button text set here against "Add Theme", so the two
        /// strings must match. Hiding keeps the last texts and only swaps visibility.
        /// </summary>
        void NewThemeVisible(bool visible, bool editingTheme)
        {
            if (editingTheme && visible)
            {
                grpNewTheme.Text = "Edit theme...";
                btnAddApplyTheme.Text = "Apply Changes";

                // The mode is also kept on the project through IsAddThemeText and IsEditingTheme.
                CurrentProject.IsAddThemeText = false;
            }
            else if (visible)
            {
                grpNewTheme.Text = "New theme...";
                btnAddApplyTheme.Text = "Add Theme";

                CurrentProject.IsAddThemeText = true;
            }

            btnNewTheme.Enabled = btnNewTheme.Visible =
            btnEditTheme.Enabled = btnEditTheme.Visible =
            btnRemoveTheme.Enabled = btnRemoveTheme.Visible =
            cmbThemes.Enabled = cmbThemes.Visible = !visible;


            CurrentProject.IsEditingTheme = visible;

            grpNewTheme.Visible = visible;
            txtThemeName.Focus();
        }

        /// <summary>
        /// Each editor field writes straight into the project's EditingTheme as it changes.
        /// </summary>
        void txtThemeName_TextChanged(object sender, EventArgs e)
        {
            CurrentProject.EditingTheme.Name = txtThemeName.Text;
        }

        /// <summary>
        /// Header text options apply only to Fill alignment. Choosing Fill shows them and reruns
        /// the indent and color handlers to bring the preview up to date. Any other alignment hides
        /// them and previews black text, while EditingTheme.TextColor keeps its value.
        /// </summary>
        void cmbHeaderAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentProject.EditingTheme.Align = overlayHeader.OverlayImageAlign = (ImageAlign)Enum.Parse(typeof(ImageAlign), cmbHeaderAlign.Text);

            if (overlayHeader.OverlayImageAlign == ImageAlign.Fill)
            {
                ShowHeaderTextOptions(true);
                txtHeaderTextIndent_TextChanged(sender, e);
                cmbHeaderTextColor_SelectedIndexChanged(sender, e);
            }
            else
            {
                ShowHeaderTextOptions(false);

                overlayHeader.HeaderTextColor = "Black";
                overlayHeader.Invalidate();
            }
        }

        /// <summary>
        /// The preview shows the image only when the path names an existing file, but the theme
        /// stores the typed text either way.
        /// </summary>
        void txtSideImg_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(txtSideImg.Text))
                overlayWelcome.OverlayImageFilename = txtSideImg.Text;
            else
                overlayWelcome.OverlayImageFilename = null;

            CurrentProject.EditingTheme.SideFilename = txtSideImg.Text;
        }

        /// <summary>
        /// Same rule as the side image, applied to the header image.
        /// </summary>
        void txtTopImg_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(txtTopImg.Text))
                overlayHeader.OverlayImageFilename = txtTopImg.Text;
            else
                overlayHeader.OverlayImageFilename = null;

            CurrentProject.EditingTheme.TopFilename = txtTopImg.Text;
        }

        void txtHeaderTextIndent_TextChanged(object sender, EventArgs e)
        {
            CurrentProject.EditingTheme.TextIndent = overlayHeader.OverlayTextOffset = txtHeaderTextIndent.GetInt32();

            overlayHeader.Invalidate();
        }

        void cmbHeaderTextColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            overlayHeader.HeaderTextColor = cmbHeaderTextColor.Text;
            overlayHeader.Invalidate();

            CurrentProject.EditingTheme.TextColor = cmbHeaderTextColor.Text;
        }

        void chkThemeHideHeaderDiv_CheckedChanged(object sender, EventArgs e)
        {
            CurrentProject.EditingTheme.HideHeaderDivider = chkThemeHideHeaderDiv.Checked;
        }

        /// <summary>
        /// Resizes the group so the buttons sit 5 px under the last visible field and the group
        /// ends 5 px under the buttons. With cmbHeaderTextColor.Bottom at 100 and 23 px buttons,
        /// the buttons span 105 to 128 and the group height is 133.
        /// </summary>
        void ShowHeaderTextOptions(bool visible)
        {
            lblHeaderTextIndent.Visible = visible;
            txtHeaderTextIndent.Visible = visible;
            lblHeaderTextColor.Visible = visible;
            cmbHeaderTextColor.Visible = visible;
            chkThemeHideHeaderDiv.Visible = visible;

            if (visible) //move the buttons down
            {
                grpNewTheme.Height = cmbHeaderTextColor.Bottom + 10 + btnAddApplyTheme.Height;
                btnAddApplyTheme.Top = cmbHeaderTextColor.Bottom + 5;
                btnDiscardTheme.Top = cmbHeaderTextColor.Bottom + 5;
            }
            else //move the buttons up
            {
                grpNewTheme.Height = cmbHeaderAlign.Bottom + 10 + btnAddApplyTheme.Height;
                btnAddApplyTheme.Top = cmbHeaderAlign.Bottom + 5;
                btnDiscardTheme.Top = cmbHeaderAlign.Bottom + 5;
            }
        }

        /// <summary>
        /// The button's text, set by NewThemeVisible, chooses between adding a new theme and
        /// applying changes to the edited one.
        /// </summary>
        void btnAddApplyTheme_Click(object sender, EventArgs e)
        {
            if (btnAddApplyTheme.Text == "Add Theme")
                AddTheme();
            else
                ChangeTheme();
        }
    }
}
