/*
 * Drives the build tab of the main form. It copies the language fields into newLang, builds the
 * client after checking server sites, theme images, a saved project and an output folder, and
 * builds update files for a chosen range of revisions. Validation problems are collected as
 * ErrorItem lists and shown through the error container and ShowStatusErrorPanel. An update build
 * runs through the project with an UpdateBuilder whose ShowProgress callback ends the job and
 * records success, error or cancellation. The remaining handlers manage the ordered lists of
 * client and update site mirrors: adding, removing, reordering by buttons or drag and drop, and
 * in-place renaming.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Copies every language text box into newLang, trimming each value. Screens are built as
        /// ScreenDialog(title, subtitle, content), with null where the screen has no subtitle or
        /// content field; UpdateError carries only a title.
        /// </summary>
        void LanguageFromFields()
        {
            newLang.Name = txtLangNativeName.Text.Trim();
            newLang.EnglishName = txtLangEngName.Text.Trim();

            newLang.NextButton = txtLangNextT.Text.Trim();
            newLang.UpdateButton = txtLangUpdateBtnT.Text.Trim();
            newLang.FinishButton = txtLangFinishT.Text.Trim();
            newLang.CancelButton = txtLangCancelT.Text.Trim();
            newLang.CancelDialog = new ScreenDialog(txtCancelTitleT.Text.Trim(), null, txtCancelContentT.Text.Trim());
            newLang.ProcessDialog = new ScreenDialog(txtProcessTitleT.Text.Trim(), null,
                txtProcessContentT.Text.Trim());
            newLang.ClosePrc = txtProcCloseT.Text.Trim();
            newLang.CloseAllPrc = txtProcCloseAllT.Text.Trim();
            newLang.CancelUpdate = txtProcCancelT.Text.Trim();
            newLang.Checking = new ScreenDialog(txtCheckingTitleT.Text.Trim(), txtCheckingSubtitleT.Text.Trim(),
                txtCheckingContentT.Text.Trim());
            newLang.UpdateInfo = new ScreenDialog(txtUpdateInfoTitleT.Text.Trim(), txtUpdateInfoSubtitleT.Text.Trim(),
                 txtUpdateInfoContentT.Text.Trim());
            newLang.DownInstall = new ScreenDialog(txtUpdatingTitleT.Text.Trim(), txtUpdatingSubtitleT.Text.Trim(),
                txtUpdatingContentT.Text.Trim());
            newLang.Download = txtDownloadingT.Text.Trim();
            newLang.Extract = txtExtractingT.Text.Trim();
            newLang.Processes = txtClosingProcessesT.Text.Trim();
            newLang.PreExec = txtExecutingT.Text.Trim();
            newLang.Files = txtUpdatingFilesT.Text.Trim();
            newLang.Registry = txtUpdatingRegistryT.Text.Trim();
            newLang.Optimize = txtOptimizingT.Text.Trim();
            newLang.TempFiles = txtRemovingTempFilesT.Text.Trim();
            newLang.SelfUpdate = txtSelfUpdateT.Text.Trim();
            newLang.DownloadingSelfUpdate = txtDownSelfUpdateT.Text.Trim();
            newLang.SuccessUpdate = new ScreenDialog(txtSuccessTitleT.Text.Trim(), null, txtSuccessContentT.Text.Trim());
            newLang.AlreadyLatest = new ScreenDialog(txtAlreadyTitleT.Text.Trim(), null, txtAlreadyContentT.Text.Trim());
            newLang.NoUpdateToLatest = new ScreenDialog(txtNoUpdateTitleT.Text.Trim(), null, txtNoUpdateContentT.Text.Trim());
            newLang.UpdateError = new ScreenDialog(txtErrorTitleT.Text.Trim(), null, null);
            newLang.ServerError = txtErrorServerT.Text.Trim();
            newLang.DownloadError = txtErrorDownloadT.Text.Trim();
            newLang.GeneralUpdateError = txtErrorGeneralT.Text.Trim();
            newLang.AdminError = txtErrorAdminT.Text.Trim();
            newLang.SelfUpdateInstallError = txtErrorSelfUpdateT.Text.Trim();

            newLang.UpdateBottom = txtUpdateInfoBottT.Text.Trim();
            newLang.FinishBottom = txtFinishBottomT.Text.Trim();

            newLang.Uninstall = new ScreenDialog(txtUninstallTitleT.Text.Trim(),
                txtUninstallSubtitleT.Text.Trim(), txtUninstallContentT.Text.Trim());
            newLang.UninstallFiles = txtUninstallFilesT.Text.Trim();
            newLang.UninstallRegistry = txtUninstallRegistryT.Text.Trim();
        }

        /// <summary>
        /// Resets the client site editor; the move and remove buttons are disabled because the
        /// cleared list has no selection.
        /// </summary>
        void SetBuildClientDefaults()
        {
            btnUpServerSite.Enabled = false;
            btnDownServerSite.Enabled = false;
            btnRemoveServerSite.Enabled = false;
            txtServerFileSite.Clear();
            lstServerSiteMirrors.Nodes.Clear();
        }

        #region Build client

        /// <summary>
        /// Collects every blocking problem first so they are all shown together, and calls the
        /// project's BuildClient only when the list is empty.
        /// </summary>
        private void BuildClient(object sender, EventArgs e)
        {
            asyncProject = CurrentProject;

            statusPanel.Text = "Building Client file...";
            ShowStatusPanel();

            List<ErrorItem> Errors = new List<ErrorItem>();

            // A client cannot be built without at least one server site; the error points at the
            // server site text box.
            if (CurrentProject.ServerSiteMirrors.Count == 0)
            {
                Errors.Add(new ErrorItem("You need to add at least one server site before you can build your client.", 2, 0, txtServerFileSite));
            }

            int thmIndex = settings.FindTheme(CurrentProject.ClientTheme);
            // The language index is shifted up by one so that a result of 0 or less passes a null
            // language file below; otherwise Languages[langIndex - 1] is used. Example:
            // FindLanguage returning 2 gives langIndex 3 and Languages[2]; a result of -1 gives 0
            // and no file.
            int langIndex = settings.FindLanguage(CurrentProject.Language) + 1;

            // Both the top and the side image of the theme must be named and exist on disk.
            bool hasRequiredImages = (!string.IsNullOrEmpty(settings[thmIndex].TopFilename) && File.Exists(settings[thmIndex].TopFilename)) &&
                                    (!string.IsNullOrEmpty(settings[thmIndex].SideFilename) && File.Exists(settings[thmIndex].SideFilename));

            if (!hasRequiredImages)
            {
                Errors.Add(new ErrorItem("The Client Theme \"" + settings[thmIndex].Name + "\" does not have valid image filenames. Choose another theme or edit the existing theme.",
                        0, 1, null));
            }

            // An unsaved project gets a save attempt here. The output folder check below runs only
            // once Filename is set, so a refused save leaves only the save error.
            if (string.IsNullOrEmpty(CurrentProject.Filename))
            {
                if (!SaveProject(CurrentProject, null))
                {
                    Errors.Add(new ErrorItem("You must save your project before you can build the Client file.", 2, 0, null));
                }
            }

            //make sure the client directory exists when possible
            if (!string.IsNullOrEmpty(CurrentProject.Filename) && !Directory.Exists(CurrentProject.AbsoluteFromRelative(CurrentProject.ClientOutputDir)))
            {
                // An empty output folder setting falls back to "Client", which
                // AbsoluteFromRelative resolves to a full path before the folder is created.
                if (string.IsNullOrEmpty(CurrentProject.ClientOutputDir))
                {
                    CurrentProject.ClientOutputDir = "Client";
                }

                try
                {
                    Directory.CreateDirectory(CurrentProject.AbsoluteFromRelative(CurrentProject.ClientOutputDir));
                }
                catch (Exception ex)
                {
                    Errors.Add(new ErrorItem("Client output folder \"" + CurrentProject.AbsoluteFromRelative(CurrentProject.ClientOutputDir) +
                        "\" does not exist and could not be created. You must select a suitable output folder before you can build the client.\r\n\r\nFull Error:\r\n" + ex.Message,
                        0, 1, null));
                }
            }

            // Any earlier success label and link are hidden so a stale result is not shown beside
            // the new failure.
            if (Errors.Count > 0)
            {
                //visible == there was some previous success
                if (linkOpenClientFolder.Visible)
                {
                    lblClientStatus.Visible = false; 
                    linkOpenClientFolder.Visible = false;
                }

                errorContainer.ClearList();
                errorContainer.AddItems(Errors);

                ShowStatusErrorPanel("Failed to build the Client file");
                return;
            }


            try
            {
                // BuildClient returns the folder it wrote to. That path is stored in the link's
                // Tag so linkOpenClientFolder_Click can open it.
                string outputDir = CurrentProject.BuildClient(settings[thmIndex],
                    langIndex <= 0 ? null : settings.Languages[langIndex - 1].FileLocation,
                    IsLimitedFunctionality);


                // The client executable is copied in under the name norleVo.exe, replacing any
                // file already there.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstantUpdate.exe"), Path.Combine(outputDir, "norleVo.exe"), true);

                lblClientStatus.Visible = true;

                lblClientStatus.Multiline = false;
                lblClientStatus.Text = "The Client built successfully.";

                linkOpenClientFolder.Visible = true;
                linkOpenClientFolder.Tag = outputDir;
                // The link is placed directly after the status label's text.
                linkOpenClientFolder.Left = lblClientStatus.Right;

                statusPanel.Text = "The Client built successfully.";
                progress.Hide();
                btnCancelWorkQue.Hide();
                statusPanel.Sucess();
            }
            catch (Exception ex)
            {
                // On an exception the success link is hidden as well, and the exception message
                // becomes the single listed error.
                if (linkOpenClientFolder.Visible)
                {
                    lblClientStatus.Visible = false;
                    linkOpenClientFolder.Visible = false;
                }

                errorContainer.ClearList();
                errorContainer.AddItem(new ErrorItem(ex.Message, 2, 0, null));

                ShowStatusErrorPanel("Failed to build the Client");
            }
        }

        /// <summary>
        /// Shows the status panel in its failed state, 5 pixels from the bottom-right corner of the
        /// form, and hides the progress bar and cancel button. The details button gets focus so the
        /// error list can be opened from the keyboard.
        /// </summary>
        private void ShowStatusErrorPanel(string title)
        {
            statusPanel.Text = title;
            statusPanel.Location = new Point(ClientRectangle.Width - statusPanel.Width - 5, ClientRectangle.Height - statusPanel.Height - 5);
            statusPanel.Show();
            statusPanel.Fail();
            progress.Hide();
            btnCancelWorkQue.Hide();

            btnStatusDetails.Show();
            btnStatusHide.Show();
            btnStatusDetails.Focus();
        }

        private void linkOpenClientFolder_Click(object sender, EventArgs e)
        {
            if (linkOpenClientFolder.Tag != null)
            {
                // The Tag holds the output folder, which Process.Start opens through the shell.
                Process.Start((string)linkOpenClientFolder.Tag);
            }
        }

        #endregion

        #region Build update

        /// <summary>
        /// Fills both version combos from the newest revision down, so combo index k stands for
        /// revision Count-1-k. Example with revisions 1.0, 1.1, 1.2 in that order: From = [all
        /// previous versions, version 1.1, version 1.0 and newer] and To = [the latest version
        /// (1.2), version 1.1, version 1.0].
        /// </summary>
        void RefreshVersionToFromCombos()
        {
            cmbVersionUpdateFrom.ClearList();
            cmbVersionUpdateTo.ClearList();

            if (IsLimitedFunctionality)
            {
                // Limited mode lists a single target, built from Revisions[0], and no From
                // choices.
                cmbVersionUpdateTo.Items.Add(string.Format(CultureInfo.CurrentCulture, "the latest version ({0})",
                    CurrentProject.Revisions[0].Version));
            }
            else
            {
                for (int i = CurrentProject.Revisions.Count - 1; i >= 0; i--)
                {
                    if (i == CurrentProject.Revisions.Count - 1)
                    {
                        cmbVersionUpdateFrom.Items.Add("all previous versions");
                        cmbVersionUpdateTo.Items.Add(string.Format(CultureInfo.CurrentCulture,
                            "the latest version ({0})",
                            CurrentProject.Revisions[i].Version));
                    }
                    else
                    {
                        cmbVersionUpdateFrom.Items.Add(string.Format(CultureInfo.CurrentCulture, "version {0}{1}",
                            CurrentProject.Revisions[i].Version,
                            i == CurrentProject.Revisions.Count - 2 ? "" : " and newer"));
                        cmbVersionUpdateTo.Items.Add(string.Format(CultureInfo.CurrentCulture,
                            "version {0}",
                            CurrentProject.Revisions[i].Version));
                    }
                }
            }

            cmbVersionUpdateTo.SelectedIndex = 0;
            cmbVersionUpdateFrom.SelectedIndex = 0;

            // With more than one revision, the From combo is shown and the From handler is called
            // directly so the To combo is placed next to it. Otherwise only one update file can be
            // made, so the From combo is hidden and the To combo takes its place.
            if (CurrentProject.Revisions.Count > 1 && !IsLimitedFunctionality)
            {
                cmbVersionUpdateTo.Text = "to ";
                cmbVersionUpdateFrom_SelectedIndexChanged(null, null);
                cmbVersionUpdateFrom.Visible = true;
            }
            else //creating only one update file
            {
                cmbVersionUpdateTo.Text = "Create the update to ";
                cmbVersionUpdateTo.Left = cmbVersionUpdateFrom.Left;
                cmbVersionUpdateFrom.Visible = false;
            }

            // The combos now match the revisions, so the version data is no longer marked as
            // changed.
            CurrentProject.VersionDataDirty = false;
        }

        /// <summary>
        /// Keeps the range valid when From changes. If a specific From version is chosen whose
        /// index is not greater than To's, To moves to the entry just newer than From.
        /// skipOtherCmbVersion stops the To handler from reacting to that change. Example: From
        /// index 1 with To index 2 sets To to 0.
        /// </summary>
        void cmbVersionUpdateFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbVersionUpdateTo.Left = cmbVersionUpdateFrom.Right + 10;
            
            if (!skipOtherCmbVersion)
            {
                if (cmbVersionUpdateFrom.SelectedIndex != 0 && cmbVersionUpdateFrom.SelectedIndex <= cmbVersionUpdateTo.SelectedIndex)
                {
                    skipOtherCmbVersion = true;
                    cmbVersionUpdateTo.SelectedIndex = cmbVersionUpdateFrom.SelectedIndex - 1;
                    skipOtherCmbVersion = false;
                }
            }
        }

        void cmbVersionUpdateTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule from the To side. If a specific From is chosen and To's index is at or
            // past it, From moves to the entry just older than To. If To is the oldest entry,
            // nothing older exists, so From falls back to "all previous versions". Example with
            // three entries: From 1 and To 1 sets From to 2; To 2 sets From to 0.
            if (!skipOtherCmbVersion && cmbVersionUpdateFrom.SelectedIndex != 0 && cmbVersionUpdateTo.SelectedIndex != (cmbVersionUpdateFrom.Items.Count-1) && 
                cmbVersionUpdateTo.SelectedIndex >= cmbVersionUpdateFrom.SelectedIndex)
            {
                skipOtherCmbVersion = true;
                cmbVersionUpdateFrom.SelectedIndex = cmbVersionUpdateTo.SelectedIndex + 1;
                skipOtherCmbVersion = false;
            }
            else
            {
                if (!skipOtherCmbVersion && cmbVersionUpdateTo.SelectedIndex == (cmbVersionUpdateFrom.Items.Count - 1))
                {
                    skipOtherCmbVersion = true;
                    cmbVersionUpdateFrom.SelectedIndex = 0;
                    skipOtherCmbVersion = false;
                }
            }
        }

        /// <summary>
        /// A project with unsaved changes is saved first. If the save fails, the build is refused,
        /// and the message names the filename or says "file" when there is none.
        /// </summary>
        private void btnBuildUpdate_Click(object sender, EventArgs e)
        {
            asyncProject = CurrentProject;

            if (CurrentProject.NeedsToBeSaved)
            {
                if (!SaveProject(CurrentProject, null))
                {
                    errorContainer.ClearList();
                    errorContainer.AddItem(new ErrorItem("The project " + 
                        (string.IsNullOrEmpty(CurrentProject.Filename) ? 
                        "file" : CurrentProject.Filename) + " must be saved before the update can be built.", -1, -1, null));

                    ShowStatusErrorPanel("You must save the project before building update.");
                    return;
                }
            }

            //do build update
            AsyncButtonsEnabled = false;
            // Input stays disabled until ShowProgress reports done or a validation failure in
            // BuildUpdate re-enables it.
            statusPanel.Text = "Building update & server files...";
            ShowStatusPanel();

            BuildUpdate();
        }

        void BuildUpdate()
        {
            // Converts combo positions back to revision indexes using Count-1-k, and From index 0
            // ("all previous versions") maps to revision 0. Example with 3 revisions: From index 1
            // gives revision 1, and To index 0 gives revision 2.
            int RevisionFromIndex = (cmbVersionUpdateFrom.SelectedIndex == 0) ? 0 : CurrentProject.Revisions.Count - (1 + cmbVersionUpdateFrom.SelectedIndex);
            int RevisionToIndex = CurrentProject.Revisions.Count - (1 + cmbVersionUpdateTo.SelectedIndex);
            
            if (IsLimitedFunctionality)
            {
                // Limited mode builds only revision 0, as both the start and the end of the range.
                RevisionFromIndex = RevisionToIndex = 0;
            }

            if (UpdateHasErrors(RevisionFromIndex, RevisionToIndex))
            {
                AsyncButtonsEnabled = true;
                return;
            }

            updateBuilder = new UpdateBuilder(this, new ProgressDelegate(ShowProgress));

            // A false result means the project did not start the build; its ErrorItems are shown
            // and input is re-enabled.
            if (!CurrentProject.BuildUpdate(RevisionFromIndex, RevisionToIndex, updateBuilder))
            {
                AsyncButtonsEnabled = true;

                errorContainer.ClearList();
                errorContainer.AddItems(CurrentProject.ErrorItems);
                ShowStatusErrorPanel("Failed to build the update & server files");
                return;
            }

            // asyncStepOn marks the running job so BeginBackup refuses to start meanwhile;
            // ShowProgress sets it back to Idle when the job is done.
            asyncStepOn = AsyncStepOn.BuildingUpdate;
        }

        /// <summary>
        /// Checks that update files can be addressed. There must be at least one update site. When
        /// several files will be produced, the filename or output folder must contain
        /// %versionfrom%, and each site must contain %upd_filename% or %versionfrom%. Shows any
        /// errors and returns true if there were some.
        /// </summary>
        private bool UpdateHasErrors(int revisionFromIndex, int revisionToIndex)
        {
            List<ErrorItem> Errors = new List<ErrorItem>();

            if (CurrentProject.UpdateSiteMirrors.Count == 0)
            {
                Errors.Add(new ErrorItem("You need to add at least one update site before you can build the updates.", 2, 1, txtUpdateSite));
            }

            int diff = revisionToIndex - revisionFromIndex;
            // The file count is estimated as diff + increment. Example: revisions 0 to 3 give 3
            // (several files); 0 to 0 gives 0 + 1 = 1; 0 to 1 gives 1 without a catch-all update
            // and 2 with one.
            int increment = (CurrentProject.CreateCatchAllUpdate || revisionToIndex == revisionFromIndex) ? 1 : 0;

            if (diff + increment > 1) //creating more then one update file
            {
                //if the update file name/site doesn't contain vars.
                if (!CurrentProject.UpdateFilename.ToLower().Contains("%versionfrom%") && !CurrentProject.UpdatesOutputDir.ToLower().Contains("%versionfrom%"))
                {
                    Errors.Add(new ErrorItem("The update filename needs to contain %versionfrom% because there will be multiple update files generated.", -1, -1, null));
                }

                foreach (TreeNode tn in CurrentProject.UpdateSiteMirrors)
                {
                    // Each site node's Tag holds the unparsed site text, so the variables are
                    // searched there rather than in the displayed Text.
                    if (!((string) tn.Tag).ToLower().Contains("%upd_filename%") && !((string) tn.Tag).ToLower().Contains("%versionfrom%"))
                    {
                        Errors.Add(new ErrorItem("The update site needs to contain %upd_filename% or %versionfrom% because there will be multiple update files generated.", 2, 1, lstUpdateSiteMirrors, tn, -1));
                    }
                }
            }


            if (Errors.Count > 0)
            {
                errorContainer.ClearList();
                errorContainer.AddItems(Errors);

                ShowStatusErrorPanel("Failed to build the update & server files");
            }

            // True tells the caller to re-enable input and stop; the errors are already on screen.
            return Errors.Count > 0;
        }

        #endregion

        #region Progress handling

        /// <summary>
        /// Callback from the UpdateBuilder. Values outside 0-100 leave the progress bar unchanged,
        /// and an empty or unchanged status text is ignored. When done, it re-enables input and
        /// returns to Idle before handling the outcome.
        /// </summary>
        void ShowProgress(int percentDone, bool done, string extraStatus, Exception ex)
        {
            if (percentDone >= 0 && percentDone <= 100)
            {
                progress.Value = percentDone;
            }

            if (extraStatus != statusPanel.Text && extraStatus != "")
            {
                statusPanel.Text = extraStatus;
            }

            if (done)
            {
                //enable the buttons, on main thread
                AsyncButtonsEnabled = true;
                progress.Value = 0;

                asyncStepOn = AsyncStepOn.Idle;

                //success
                if (ex == null && !updateBuilder.IsCancelled())
                {
                    lblUpdateStatus.Visible = true;
                    linkOpenUpdateFolder.Visible = true;
                    // The open-folder link points at the folder of the last update file produced.
                    linkOpenUpdateFolder.Tag = Path.GetDirectoryName(asyncProject.UpdateLocalFilenames[asyncProject.UpdateLocalFilenames.Count - 1]);
                    linkOpenUpdateFolder.Left = lblUpdateStatus.Right;

                    asyncProject.IsDirty = true;
                    asyncProject.DirtyUpPast();

                    progress.Hide();
                    btnCancelWorkQue.Hide();

                    statusPanel.Sucess();
                }
                //failed
                else if (ex != null)
                {
                    errorContainer.ClearList();
                    errorContainer.AddItem(new ErrorItem(ex.Message, -1, -1, null));

                    ShowStatusErrorPanel("Failed to build update files");

                    // On failure or cancellation, the list of produced update files and its
                    // version are cleared.
                    asyncProject.UpdateLocalFilenames.Clear();
                    asyncProject.UpdateLocalFilenamesVersion = null;
                }
                //canceled
                else if (updateBuilder.IsCancelled())
                {
                    asyncProject.UpdateLocalFilenames.Clear();
                    asyncProject.UpdateLocalFilenamesVersion = null;                    
                }
            }
        }

        private void linkOpenUpdateFolder_Click(object sender, EventArgs e)
        {
            if (linkOpenUpdateFolder.Tag != null)
            {
                Process.Start((string)linkOpenUpdateFolder.Tag);
            }
        }

        #endregion

        #region Client & Update sites

        #region Add/Remove buttons

        /// <summary>
        /// Shared by both site editors; the sender picks the matching text box and list. Enter
        /// pressed in a text box reaches here through txtSite_KeyDown. Blank input is ignored.
        /// </summary>
        private void btnAddSite_Click(object sender, EventArgs e)
        {
            TreeView lstSiteMirrors = null;
            TextBox txtSite = null;

            //add a site click OR press enter on the txtSite
            if (sender == btnAddServerSite || sender == txtServerFileSite)
            {
                lstSiteMirrors = lstServerSiteMirrors;
                txtSite = txtServerFileSite;
            }
            else if (sender == btnAddUpdateSite || sender == txtUpdateSite)
            {
                lstSiteMirrors = lstUpdateSiteMirrors;
                txtSite = txtUpdateSite;
            }
            else
            {
                return;
            }

            //no entry? return quick
            string site = txtSite.Text.Trim();
            if (site == "")
                return;

            //add the site to the list view
            SiteType siteType = (lstSiteMirrors == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite;
            // The sender's list decides whether the site is stored as a client site or an update
            // site.
            CurrentProject.AddSite(site, siteType, lstSiteMirrors);


            //clear & focus the text box
            txtSite.Clear();
            txtSite.Focus();
        }

        /// <summary>
        /// Also reached from the Delete key and from blanking a label while renaming, where the
        /// sender is the list itself. With no selected node nothing happens.
        /// </summary>
        private void btnRemoveSite_Click(object sender, EventArgs e)
        {
            VistaApi.TreeView lstSiteMirrors = null;
            Button btnRemoveSite = null;

            //remove a site
            if (sender == btnRemoveServerSite || sender == lstServerSiteMirrors)
            {
                lstSiteMirrors = lstServerSiteMirrors;
                btnRemoveSite = btnRemoveServerSite;
            }
            else if (sender == btnRemoveUpdateSite || sender == lstUpdateSiteMirrors)
            {
                lstSiteMirrors = lstUpdateSiteMirrors;
                btnRemoveSite = btnRemoveUpdateSite;
            }
            else
            {
                return;
            }

            //something is actually selected?
            if (lstSiteMirrors.SelectedNode != null)
            {
                //remove the site
                SiteType siteType = (lstSiteMirrors == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite;
                CurrentProject.RemoveSite(lstSiteMirrors.SelectedNode, siteType, lstSiteMirrors);

                //disable the remove button if needed
                if (lstSiteMirrors.Nodes.Count == 0)
                {
                    btnRemoveSite.Enabled = false;
                }

                //for easy sites removal
                lstSiteMirrors.Focus();
            }
        }

        #region up/down buttons

        /// <summary>
        /// Moves the selected site one place up, to index - 1. lstSiteMirrors_AfterSelect disables
        /// this button when the top node is selected.
        /// </summary>
        private void btnUpSite_Click(object sender, EventArgs e)
        {
            VistaApi.TreeView lstSiteMirrors = null;

            if (sender == btnUpServerSite)
            {
                lstSiteMirrors = lstServerSiteMirrors;
            }
            else if (sender == btnUpUpdateSite)
            {
                lstSiteMirrors = lstUpdateSiteMirrors;
            }

            CurrentProject.MoveSite(lstSiteMirrors.SelectedNode, lstSiteMirrors.SelectedNode.Index - 1,
                (lstSiteMirrors == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite, lstSiteMirrors);

            lstSiteMirrors.Focus();
        }

        /// <summary>
        /// Moves the selected site one place down, to index + 1. lstSiteMirrors_AfterSelect
        /// disables this button when the bottom node is selected.
        /// </summary>
        private void btnDownSite_Click(object sender, EventArgs e)
        {
            VistaApi.TreeView lstSiteMirrors = null;

            if (sender == btnDownServerSite)
            {
                lstSiteMirrors = lstServerSiteMirrors;
            }
            else if (sender == btnDownUpdateSite)
            {
                lstSiteMirrors = lstUpdateSiteMirrors;
            }


            CurrentProject.MoveSite(lstSiteMirrors.SelectedNode, lstSiteMirrors.SelectedNode.Index + 1,
                (lstSiteMirrors == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite, lstSiteMirrors);

            lstSiteMirrors.Focus();
        }

        #endregion

        /// <summary>
        /// Used as a workaround to the txtBox/Enter issue.
        /// </summary>
        bool txtSiteKeyDownAlreadyCalled;

        /// <summary>
        /// Enter adds the site once per key press: the flag set here blocks auto-repeated KeyDown
        /// events until txtSite_KeyUp clears it.
        /// </summary>
        private void txtSite_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtSiteKeyDownAlreadyCalled)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    btnAddSite_Click(sender, e);
                    txtSiteKeyDownAlreadyCalled = true;
                }
            }
        }

        private void txtSite_KeyUp(object sender, KeyEventArgs e)
        {
            txtSiteKeyDownAlreadyCalled = false;
        }
        #endregion

        #region Label editing handlers

        //I have these events firing in order to simulate instant editing of the label
        private void lstSiteMirrors_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((TreeView)sender).LabelEdit = true;
        }

        /// <summary>
        /// Editing starts from the raw site text in Tag rather than the parsed text shown in the
        /// node.
        /// </summary>
        private void lstSiteMirrors_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            ((VistaApi.TreeView)sender).LabelEditText = (string)e.Node.Tag;
        }

        /// <summary>
        /// The edit is always cancelled so the tree does not apply the raw label itself. Instead
        /// the project renames the site, the node shows the parsed text and Tag keeps the raw text.
        /// A null label means the edit was abandoned; a blank label removes the site.
        /// </summary>
        private void lstSiteMirrors_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true;

            if (e.Label != null)
            {
                if (e.Label.Trim() == "")
                {
                    //delete the node
                    btnRemoveSite_Click(sender, e);
                    return;
                }

                CurrentProject.RenameSite(e.Node, e.Label, (sender == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite,
                    (VistaApi.TreeView)sender);

                e.Node.Text = CurrentProject.ParseText(e.Label);
                e.Node.Tag = e.Label;
            }
        }

        /// <summary>
        /// Double-clicking starts editing the selected site's label.
        /// </summary>
        private void lstSiteMirrors_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (((TreeView)sender).SelectedNode != null)
            {
                ((TreeView)sender).SelectedNode.BeginEdit();
            }
        }

        
        
        #endregion

        #region Delete/up/down buttons

        /// <summary>
        /// Used as a workaround to the ListView/Delete issue.
        /// </summary>
        bool siteMirrorsKeyDownAlreadyCalled;

        /// <summary>
        /// Delete removes the selected site once per key press; the flag blocks repeats until
        /// KeyUp.
        /// </summary>
        private void lstSiteMirrors_KeyDown(object sender, KeyEventArgs e)
        {
            if (!siteMirrorsKeyDownAlreadyCalled)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    btnRemoveSite_Click(sender, null);

                    siteMirrorsKeyDownAlreadyCalled = true;
                }
            }
        }

        private void lstSiteMirrors_KeyUp(object sender, KeyEventArgs e)
        {
            siteMirrorsKeyDownAlreadyCalled = false;

            // KeyUp always clears the repeat guard. The menu check below needs a selected node,
            // because the menu opens just below it.
            if (((TreeView)sender).SelectedNode == null)
                return;

            // The context-menu key opens the sites menu at the selected node's bottom-left corner.
            if (e.KeyCode == Keys.Apps)
            {
                ShowSitesMenu((TreeView)sender, new Point(((TreeView)sender).SelectedNode.Bounds.Left, ((TreeView)sender).SelectedNode.Bounds.Bottom));
            }
        }
        #endregion

        /// <summary>
        /// Enables the move and remove buttons from the selected node's position. Up is off at the
        /// top and down is off at the bottom, so a single node gets neither.
        /// </summary>
        private void lstSiteMirrors_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView TreeViewSites = null;
            Button btnUpSite = null;
            Button btnDownSite = null;
            Button btnRemoveSite = null;

            if (sender == lstServerSiteMirrors)
            {
                TreeViewSites = lstServerSiteMirrors;
                btnUpSite = btnUpServerSite;
                btnDownSite = btnDownServerSite;
                btnRemoveSite = btnRemoveServerSite;
            }
            else if (sender == lstUpdateSiteMirrors)
            {
                TreeViewSites = lstUpdateSiteMirrors;
                btnUpSite = btnUpUpdateSite;
                btnDownSite = btnDownUpdateSite;
                btnRemoveSite = btnRemoveUpdateSite;
            }

            //update buttons
            if (TreeViewSites.SelectedNode != null)
            {
                if (TreeViewSites.SelectedNode.Index == 0) //top rule
                {
                    btnDownSite.Enabled = TreeViewSites.Nodes.Count != 1;
                    btnUpSite.Enabled = false;
                    btnRemoveSite.Enabled = true;
                }
                else if (TreeViewSites.SelectedNode.Index == TreeViewSites.Nodes.Count - 1) //bottom rule
                {
                    btnUpSite.Enabled = true;
                    btnDownSite.Enabled = false;
                    btnRemoveSite.Enabled = true;
                }
                else //middle rule
                {
                    btnUpSite.Enabled = true;
                    btnDownSite.Enabled = true;
                    btnRemoveSite.Enabled = true;
                }
            }
        }

        #region Drag drop moving of nodes

        /// <summary>
        /// Dragging starts only with the left button and only when there is more than one site to
        /// reorder.
        /// </summary>
        private void lstSiteMirrors_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ((TreeView)sender).Nodes.Count > 1)
                DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Shows where a drop would land: over a node, the mark goes before it; below the last
        /// node, it goes after that node. Empty space that is not below the last node refuses the
        /// drop and clears the mark.
        /// </summary>
        private void lstSiteMirrors_DragOver(object sender, DragEventArgs e)
        {
            // Retrieve the client coordinates of the drop location.
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode hoverNode = ((TreeView)sender).GetNodeAt(targetPoint);

            if (hoverNode == null)
            {
                hoverNode = ((TreeView)sender).Nodes[((TreeView)sender).Nodes.Count - 1];
                if (targetPoint.Y >= hoverNode.Bounds.Bottom)
                {
                    ((VistaApi.TreeView)sender).SetInsertionMark(hoverNode, VistaApi.TreeView.InsertType.After);
                }
                else
                {
                    ((VistaApi.TreeView)sender).SetInsertionMark(null, VistaApi.TreeView.InsertType.After); //removes the indicator
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            else //its valid node
                ((VistaApi.TreeView)sender).SetInsertionMark(hoverNode, VistaApi.TreeView.InsertType.Before);

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Turns the drop point into a target index for MoveSite. Dropping onto a node aims before
        /// it, and dropping below the last node aims past it. The index drops by one when the
        /// dragged node sits above the target. Example with nodes A, B, C: dragging A onto C gives
        /// 2 - 1 = 1; dragging A below C gives 2 - 1 + 1 = 2.
        /// </summary>
        private void lstSiteMirrors_DragDrop(object sender, DragEventArgs e)
        {
            ((VistaApi.TreeView)sender).SetInsertionMark(null, VistaApi.TreeView.InsertType.Before); //removes the indicator

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode hoverNode = ((TreeView)sender).GetNodeAt(targetPoint);

            bool hoverNodeOverEnd = false;

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                //gets the object being dragged
                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (hoverNode == null)
                {
                    // With no node under the pointer, the drop counts only if it is below the last
                    // node's bottom edge.
                    hoverNode = ((TreeView)sender).Nodes[((TreeView)sender).Nodes.Count - 1];
                    if (targetPoint.Y < hoverNode.Bounds.Bottom)
                    {
                        hoverNode = null;
                    }
                    else //its over the botttom of the last node.
                    {
                        hoverNodeOverEnd = true;
                    }
                }

                if (hoverNode != null && hoverNode != draggedNode) //if not dropped on itself
                {
                    //the index to move to
                    int index = hoverNode.Index;

                    //if needed, adjust the index to where to move to
                    if (draggedNode.Index < index)
                        index--;

                    // Dropping a node onto the node directly below it leaves the order unchanged,
                    // so nothing is moved.
                    if (draggedNode.Index == index && !hoverNodeOverEnd) //not needed
                        return;

                    if (hoverNodeOverEnd) // under the last node
                        index++;

                    CurrentProject.MoveSite(draggedNode, index, ((TreeView)sender == lstServerSiteMirrors) ? SiteType.ClientSite : SiteType.UpdateSite,
                        (VistaApi.TreeView)sender);
                }
            }
        }
        #endregion

        #endregion
    }
}
