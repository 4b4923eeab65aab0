/*
 * Backs the designer's theme and language editors: theme fields on the form are parsed into a
 * ClientTheme and stored through settings, and theme values are written back to the fields.
 * Language translations are edited in a two-column panel, with base strings in the left boxes and
 * the edited language's strings in the right "T" boxes. The language combo holds one leading item
 * with no settings entry, so combo position N maps to settings.Languages[N - 1]. The text of
 * btnApplyLangTemp, "Add Language" or "Apply Changes", is the mode flag read when saving.
 * Programmatic calls to selection handlers pass a null sender, and theme refreshes turn
 * CurrentProject.CanAddToUndoRedo off around them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using norleVo.Common;
using wyDay.Controls;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region Theme2
        /// <summary>
        /// Appends the theme built from the form to settings and to the theme combo. A false result
        /// from settings.AddTheme is treated as a name clash, and the user is sent back to the name
        /// box.
        /// </summary>
        private void AddTheme()
        {
            // Null means the indent or align text did not parse; both branches below then test for
            // null, so the call does nothing and shows no message.
            ClientTheme newTheme = ThemeFromFields();

            //add the theme
            if (newTheme != null && settings.AddTheme(newTheme))
            {
                //make sure the "new theme fields" are gone
                NewThemeVisible(false, false);

                //add new theme to the theme selection list
                cmbThemes.Items.Add(newTheme.Name);

                //select new themes name
                cmbThemes.SelectedIndex = cmbThemes.Items.Count - 1;
            }
            else if (newTheme != null)
            {
                //theme name already exists

                MessageBox.Show("A theme with the name '" + newTheme.Name + "' already exists. Please choose another name.", "Theme error...", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Focus returns to the name box so the user can rename and try again; the fields
                // keep their values.
                txtThemeName.Focus();
            }
        }

        /// <summary>
        /// Replaces the selected theme, in place, with the values now in the fields. The combo's
        /// SelectedIndex is also the index passed to settings.EditTheme, so the combo items and the
        /// settings' theme list are kept in the same order.
        /// </summary>
        private void ChangeTheme()
        {
            // Invalid indent or align text aborts the edit with no message and leaves the stored
            // theme unchanged.
            ClientTheme theme = ThemeFromFields();

            if (theme == null)
                return;


            // Undo recording stays off until the end, so the combo text change and the handler
            // call below are not recorded as user edits. Both are restored at the same place, so
            // an early return must not be added between them.
            CurrentProject.CanAddToUndoRedo = false;

            //save name
            cmbThemes.Items[cmbThemes.SelectedIndex] = theme.Name;

            //change theme
            settings.EditTheme(theme, cmbThemes.SelectedIndex);


            // The new-theme fields are hidden before the selection handler runs, so the handler
            // works on the normal theme view.
            NewThemeVisible(false, false);
            // Calling the handler directly, with null arguments, makes the form refresh from the
            // edited theme.
            cmbThemes_SelectedIndexChanged(null, null);

            CurrentProject.CanAddToUndoRedo = true;
        }

        /// <summary>
        /// Builds a theme from the form. The indent text must parse as an integer, and the align
        /// text must name an ImageAlign member; otherwise there is no theme and null is returned.
        /// </summary>
        private ClientTheme ThemeFromFields()
        {
            // For example, indent text "12" with align text that names an ImageAlign member gives
            // TextIndent 12, while "12px" or an empty box returns null.
            int textIndent;
            // Enum.IsDefined with a string compares names case-sensitively, so once this check
            // passes, the Enum.Parse call below cannot fail. The theme name itself is not
            // validated here.
            if (!int.TryParse(txtHeaderTextIndent.Text, out textIndent) || !Enum.IsDefined(typeof(ImageAlign), cmbHeaderAlign.Text))
                return null;

            // Every field is copied as text, except the indent, the align value and the divider
            // flag; file names and the colour name are stored exactly as typed.
            ClientTheme cTheme = new ClientTheme();
            cTheme.Name = txtThemeName.Text;
            cTheme.SideFilename = txtSideImg.Text;
            cTheme.TopFilename = txtTopImg.Text;
            cTheme.TextIndent = textIndent;
            cTheme.TextColor = cmbHeaderTextColor.Text;
            cTheme.Align = (ImageAlign)Enum.Parse(typeof(ImageAlign), cmbHeaderAlign.Text);
            cTheme.HideHeaderDivider = chkThemeHideHeaderDiv.Checked;

            return cTheme;
        }

        /// <summary>
        /// Reverses ThemeFromFields for display. The combo indexes are found by item text, so a
        /// colour or align name that is missing from a combo gives IndexOf -1, which clears that
        /// combo's selection.
        /// </summary>
        private void ThemeToFields(ClientTheme theme)
        {
            txtThemeName.Text = theme.Name;
            // A theme with a null or empty colour is shown as "Black" instead of leaving the
            // colour combo blank.
            cmbHeaderTextColor.SelectedIndex = cmbHeaderTextColor.Items.IndexOf(String.IsNullOrEmpty(theme.TextColor) ? "Black" : theme.TextColor);
            txtHeaderTextIndent.Text = theme.TextIndent.ToString();
            chkThemeHideHeaderDiv.Checked = theme.HideHeaderDivider;
            // Align is matched by its enum name, so the align combo items must spell the
            // ImageAlign names exactly, as ThemeFromFields also requires.
            cmbHeaderAlign.SelectedIndex = cmbHeaderAlign.Items.IndexOf(theme.Align.ToString());
            txtSideImg.Text = theme.SideFilename;
            txtTopImg.Text = theme.TopFilename;
        }

        /// <summary>
        /// Drops the unsaved new-theme input and restores the view of the selected theme.
        /// </summary>
        private void btnDiscardTheme_Click(object sender, EventArgs e)
        {
            NewThemeVisible(false, false);

            // As in ChangeTheme, the refresh runs with undo recording off. Here, though, the real
            // sender and args are passed on to the handler.
            CurrentProject.CanAddToUndoRedo = false;
            cmbThemes_SelectedIndexChanged(sender, e);
            CurrentProject.CanAddToUndoRedo = true;
        }

        private void btnBrowseSideImg_Click(object sender, EventArgs e)
        {
            BrowseImage(txtSideImg);
        }

        private void btnBrowseTopImg_Click(object sender, EventArgs e)
        {
            BrowseImage(txtTopImg);
        }

        /// <summary>
        /// Shared by both browse buttons: the chosen path is written into the given box, and a
        /// cancelled dialog leaves that box's text unchanged.
        /// </summary>
        private void BrowseImage(TextBox text)
        {
            VistaApi.OpenFileDialog dialog = new VistaApi.OpenFileDialog();
            // The first filter entry lists the common image extensions; "All files" lets any file
            // be picked anyway.
            dialog.Filter = "Image files|*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png|All files|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
                text.Text = dialog.FileName;

            // The dialog is disposed on both the OK path and the cancel path.
            dialog.Dispose();
        }

        #endregion

        #region Language Editor

        /// <summary>
        /// One-time setup of the language tab. Languages must be loaded before the combo is filled,
        /// because the combo items are appended in settings.Languages order after the existing
        /// leading item, and that order gives the N to N - 1 mapping used everywhere below.
        /// </summary>
        private void SetupLanguageDesigner()
        {
            settings.LoadLanguages();

            // Only appends; items already in the combo, such as the leading entry, stay ahead of
            // these.
            foreach (LanguageInfo li in settings.Languages)
                cmbLanguage.Items.Add(li.CombinedName);

            //create english default language
            newLang.ReturnParsedStrings = baseLang.ReturnParsedStrings = false;

            // The left column is filled from baseLang after its ReturnParsedStrings flag is
            // cleared. Both language objects get the same setting, so the two columns show strings
            // in the same form.
            FillBaseLang();

            #region setup TextBox sizes

            //label fonts
            lblLangButtons.Font = lblLangCancel.Font = lblLangChecking.Font = lblLangDown.Font = lblLangProcesses.Font =
            lblLangUpdateInf.Font = lblLangSuccess.Font = lblLangAlready.Font = lblLangNoUpdate.Font = lblLangError.Font =
            lblLangUninstall.Font = lblBottoms.Font = new Font(Font, FontStyle.Bold);

            //PROCESS CLOSING TEXTBOXES
            txtCancelContent.Height = txtCancelContentT.Height = txtProcessContent.Height = txtProcessContentT.Height = txtCheckingContent.Height =
            txtCheckingContentT.Height = txtUpdateInfoContent.Height = txtUpdateInfoContentT.Height = txtUpdatingContent.Height = txtUpdatingContentT.Height =
            txtSuccessContent.Height = txtSuccessContentT.Height = txtAlreadyContent.Height = txtAlreadyContentT.Height = txtNoUpdateContent.Height = txtNoUpdateContentT.Height =
            txtUninstallContent.Height = txtUninstallContentT.Height = txtErrorAdmin.Height = txtErrorAdminT.Height = txtErrorSelfUpdate.Height = txtErrorSelfUpdateT.Height =
                txtProcClose.Top - txtProcessContent.Top - 7;

            #endregion
        }

        /// <summary>
        /// Hides the editor first, which also runs the selection handler with a null sender, and
        /// then selects the leading item so the project starts with no custom language chosen.
        /// </summary>
        private void SetLanguageDefaults()
        {
            ShowLanguageEditor(false);

            cmbLanguage.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on each layout of the panel, so both columns follow the panel's current client
        /// width.
        /// </summary>
        private void panTranslationFields_Layout(object sender, LayoutEventArgs e)
        {
            #region set language fields' widths & left

            // For example, a client width of 600 with txtCancelContent.Left at 10 gives each box a
            // width of (600 - 20) / 2 - 2 = 288.
            Rectangle fieldsArea = panTranslationFields.ClientRectangle;

            //full width/(two columns)
            //-left and adjust to make room for scrollbar
            txtUninstallSubtitle.Width = txtUninstallSubtitleT.Width = txtUninstallContent.Width = txtUninstallContentT.Width = txtUninstallFiles.Width = txtUninstallFilesT.Width =
            txtUninstallRegistry.Width = txtUninstallRegistryT.Width = txtDownSelfUpdate.Width = txtDownSelfUpdateT.Width = txtSelfUpdate.Width = txtSelfUpdateT.Width =
            txtErrorServer.Width = txtErrorServerT.Width = txtErrorDownload.Width = txtErrorDownloadT.Width = txtErrorGeneral.Width = txtErrorGeneralT.Width =
            txtErrorAdmin.Width = txtErrorAdminT.Width = txtErrorSelfUpdate.Width = txtErrorSelfUpdateT.Width =
            txtOptimizing.Width = txtOptimizingT.Width = txtRemovingTempFiles.Width = txtRemovingTempFilesT.Width = txtSuccessTitle.Width = txtSuccessTitleT.Width = txtSuccessContent.Width =
            txtSuccessContentT.Width = txtFinishBottom.Width = txtFinishBottomT.Width = txtAlreadyTitle.Width = txtAlreadyTitleT.Width = txtAlreadyContent.Width = txtAlreadyContentT.Width =
            txtNoUpdateTitle.Width = txtNoUpdateTitleT.Width = txtNoUpdateContent.Width = txtNoUpdateContentT.Width = txtErrorTitle.Width = txtErrorTitleT.Width = txtUninstallTitle.Width = txtUninstallTitleT.Width =
            txtUpdateInfoContentT.Width = txtUpdateInfoBott.Width = txtUpdateInfoBottT.Width = txtUpdatingTitle.Width = txtUpdatingTitleT.Width = txtUpdatingSubtitle.Width = txtUpdatingSubtitleT.Width =
            txtUpdatingContent.Width = txtUpdatingContentT.Width = txtDownloading.Width = txtDownloadingT.Width = txtExtracting.Width = txtExtractingT.Width =
            txtClosingProcesses.Width = txtClosingProcessesT.Width = txtExecuting.Width = txtExecutingT.Width = txtUpdatingFiles.Width = txtUpdatingFilesT.Width =
            txtUpdatingRegistry.Width = txtUpdatingRegistryT.Width = txtUpdateInfoContent.Width =
            txtLangNext.Width = txtLangNextT.Width = txtLangUpdateBtn.Width = txtLangUpdateBtnT.Width = txtLangFinish.Width = txtLangFinishT.Width = txtLangCancel.Width = txtLangCancelT.Width =
            txtCancelTitle.Width = txtCancelTitleT.Width = txtCancelContent.Width = txtCancelContentT.Width = txtProcessTitle.Width = txtProcessTitleT.Width = txtProcessContent.Width = txtProcessContentT.Width =
            txtProcClose.Width = txtProcCloseT.Width = txtProcCloseAll.Width = txtProcCloseAllT.Width = txtProcCancel.Width = txtProcCancelT.Width =
            txtCheckingTitle.Width = txtCheckingTitleT.Width = txtCheckingSubtitle.Width = txtCheckingSubtitleT.Width = txtCheckingContent.Width = txtCheckingContentT.Width =
            txtUpdateInfoTitle.Width = txtUpdateInfoTitleT.Width = txtUpdateInfoSubtitle.Width = txtUpdateInfoSubtitleT.Width =
                (fieldsArea.Width - txtCancelContent.Left * 2) / 2 - 2;

            // Right-column boxes start 5 pixels past txtLangNext's right edge. That edge already
            // reflects the width set just above, so the widths must be assigned before the lefts.
            // A box added to the editor must be listed in both assignments, or it keeps its
            // designer size and position.
            txtAlreadyContentT.Left = txtNoUpdateTitleT.Left = txtNoUpdateContentT.Left = txtErrorTitleT.Left = txtUninstallTitleT.Left = txtUninstallSubtitleT.Left = txtUninstallContentT.Left = txtUninstallFilesT.Left =
            txtUninstallRegistryT.Left = txtDownSelfUpdateT.Left = txtSelfUpdateT.Left = txtErrorServerT.Left = txtErrorDownloadT.Left = txtErrorGeneralT.Left = txtErrorAdminT.Left = txtErrorSelfUpdateT.Left =
            txtAlreadyTitleT.Left =
            txtLangNextT.Left = txtLangUpdateBtnT.Left = txtLangFinishT.Left = txtLangCancelT.Left = txtCancelTitleT.Left = txtCancelContentT.Left = txtProcessTitleT.Left = txtProcessContentT.Left =
            txtProcCloseT.Left = txtProcCloseAllT.Left = txtProcCancelT.Left = txtCheckingTitleT.Left = txtCheckingSubtitleT.Left = txtCheckingContentT.Left = txtUpdateInfoTitleT.Left =
            txtUpdateInfoSubtitleT.Left = txtUpdateInfoContentT.Left = txtUpdateInfoBottT.Left = txtUpdatingTitleT.Left = txtUpdatingSubtitleT.Left = txtUpdatingContentT.Left =
            txtDownloadingT.Left = txtExtractingT.Left = txtClosingProcessesT.Left = txtExecutingT.Left = txtUpdatingFilesT.Left = txtUpdatingRegistryT.Left =
            txtRemovingTempFilesT.Left = txtOptimizingT.Left = txtSuccessTitleT.Left = txtSuccessContentT.Left = txtFinishBottomT.Left =
                txtLangNext.Right + 5;
            #endregion
        }

        /// <summary>
        /// With a real sender, the change is recorded for undo and stored in the project. A null
        /// sender comes from code that only wants the buttons updated.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            //if added to undo/redo list
            if (sender != null)
            {
                // The undo entry gets the project's old language and, as the new value, the
                // selected EnglishName, or an empty string for the leading item. The project
                // itself gets null for that item.
                ComboBoxUndoRedo(cmbLanguage, CurrentProject.Language, cmbLanguage.SelectedIndex > 0 ? settings.Languages[cmbLanguage.SelectedIndex - 1].EnglishName : string.Empty);

                //save selected language
                if (cmbLanguage.SelectedIndex > 0)
                    CurrentProject.Language = settings.Languages[cmbLanguage.SelectedIndex - 1].EnglishName;
                else
                    CurrentProject.Language = null;
            }

            //enable/disable 'edit language' button
            btnEditLanguage.Enabled = cmbLanguage.SelectedIndex != 0;

            //'remove language'
            btnRemoveLanguage.Enabled = cmbLanguage.SelectedIndex > 0 && settings.Languages[cmbLanguage.SelectedIndex - 1].UserLanguage;
        }

        /// <summary>
        /// Loads the selected language from its file into newLang and opens the editor in edit
        /// mode. This relies on a non-leading item being selected, which the button's enabled state
        /// enforces.
        /// </summary>
        private void btnEditLanguage_Click(object sender, EventArgs e)
        {
            // newLang is reset before the file is opened, so the editor starts from a reset
            // language and not from whatever a previous edit left in it.
            newLang.ResetLanguage();
            newLang.Open(settings.Languages[cmbLanguage.SelectedIndex - 1].FileLocation);

            FillNewLang();

            //show translation editor
            btnApplyLangTemp.Text = "Apply Changes";
            // The button text is set before the editor is shown; the text handler and
            // btnApplyLangTemp_Click both read it as the current mode.
            ShowLanguageEditor(true);
        }

        /// <summary>
        /// Starts a new language from the reset values in newLang; the button text puts the apply
        /// handler into add mode.
        /// </summary>
        private void btnNewLanguage_Click(object sender, EventArgs e)
        {
            newLang.ResetLanguage();

            //fill new lang values
            FillNewLang();

            //show translation editor
            btnApplyLangTemp.Text = "Add Language";
            ShowLanguageEditor(true);
        }

        /// <summary>
        /// Deletes a user language file after confirmation. The button is enabled only for user
        /// languages, so selIndex is at least 1 here.
        /// </summary>
        private void btnRemoveLanguage_Click(object sender, EventArgs e)
        {
            int selIndex = cmbLanguage.SelectedIndex;
            string name = settings.Languages[selIndex - 1].EnglishName;

            // The default button is the second one, No, so pressing Enter keeps the file.
            if(MessageBox.Show("Are you sure you want to permanently delete the language file \"" + name + "\"?", "Delete language?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                settings.DeleteLanguage(selIndex - 1);

                //remove from list
                cmbLanguage.Items.RemoveAt(selIndex);

                // After the removal, the same position is selected unless it is now past the end.
                // For example, with 4 items, removing index 3 selects index 2, and removing index
                // 1 selects index 1, which now holds the next language.
                if (selIndex == cmbLanguage.Items.Count)
                    cmbLanguage.SelectedIndex = selIndex - 1;
                else
                    cmbLanguage.SelectedIndex = selIndex;
            }
        }

        //changes the name of apply changes/add translation
        private void txtLangEngName_TextChanged(object sender, EventArgs e)
        {
            // Only acts while the editor is visible, for a built-in (non-user) language.
            // FillNewLang sets this text while the editor is hidden, so filling does not flip the
            // mode.
            if (cmbLanguage.SelectedIndex != 0 && txtLangEngName.Visible && !settings.Languages[cmbLanguage.SelectedIndex - 1].UserLanguage)
            {
                //if the new name doesn't match, and the button name DOES match
                if (!txtLangEngName.Text.Equals(settings.Languages[cmbLanguage.SelectedIndex - 1].EnglishName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Renaming a built-in language turns the save into an add, so the built-in
                    // entry is kept and a new file is written under the new name.
                    if (btnApplyLangTemp.Text == "Apply Changes")
                        btnApplyLangTemp.Text = "Add Language";
                }
                else //same item, now name MATCHES
                {//if the new name DOES match, and the button name DOESN'T match
                    // Typing the original name back, in any letter case, restores edit mode.
                    if (btnApplyLangTemp.Text == "Add Language")
                        btnApplyLangTemp.Text = "Apply Changes";
                }
            }
        }

        /// <summary>
        /// Saves newLang as an XML file under the user's language folder, then adds it to or
        /// updates it in settings and the combo. The button text decides between add and edit;
        /// exists decides whether a combo item is added or its text replaced.
        /// </summary>
        private void btnApplyLangTemp_Click(object sender, EventArgs e)
        {
            //check for inappropriate name
            if (txtLangEngName.Text.Trim() == "")
            {
                // Whitespace-only names are rejected too, because the name becomes the file name
                // below.
                MessageBox.Show("You must enter an English name for the new language.", "English name missing...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLangEngName.Focus();
                return;
            }


            // Must run before the checks below, which read newLang.EnglishName.
            LanguageFromFields();


            bool exists = false;
            string existingLanguageFilename = null;

            // In add mode, a name that is already in use needs confirmation; if the user confirms,
            // exists is set so the combo item is replaced and not duplicated.
            if (btnApplyLangTemp.Text == "Add Language") //new language
            {
                //user is adding a language
                //check if the english language name already exists
                int langIndex = settings.FindLanguage(newLang.EnglishName);

                // FindLanguage returning -1 means the name is not found; any other value is an
                // existing settings position.
                if (langIndex > -1)
                {
                    // No is the default again, so pressing Enter cancels the overwrite and returns
                    // the user to the name box.
                    if (MessageBox.Show("The language \"" + newLang.EnglishName + "\" already exists. Do you want to overwrite the existing language?", "Overwrite existing language?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        txtLangEngName.Focus();
                        return;
                    }
                    else //overwrite language
                        exists = true;
                }
            }
            else //user is editing a language
            {
                //make sure new language's file is the same as the old language's file
                exists = true;

                // Editing but renaming, compared case-insensitively. Keeping the same name, for
                // example "german" for "German", skips this block, so the file is simply
                // overwritten.
                if (!newLang.EnglishName.Equals(settings.Languages[cmbLanguage.SelectedIndex - 1].EnglishName, StringComparison.InvariantCultureIgnoreCase))
                {
                    //check if the english language name already exists
                    int langIndex = settings.FindLanguage(newLang.EnglishName);

                    // The new name belongs to another language. Overwriting it keeps exists true,
                    // because that language's combo item will be replaced.
                    if (langIndex > -1)
                    {
                        if (MessageBox.Show("The language \"" + newLang.EnglishName + "\" already exists. Do you want to overwrite the existing language?", "Overwrite existing language?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            txtLangEngName.Focus();
                            return;
                        }
                        else
                        {
                            // The old user language file is deleted, so the rename does not leave
                            // a copy under the old name. Built-in languages are not deleted.
                            if (settings.Languages[cmbLanguage.SelectedIndex - 1].UserLanguage) //if it's a user language
                            {
                                settings.DeleteLanguage(cmbLanguage.SelectedIndex - 1);

                                //remove from list
                                cmbLanguage.Items.RemoveAt(cmbLanguage.SelectedIndex);
                            }
                        }
                    }
                    else
                    {
                        // Renamed to an unused name: a user language's old entry is removed, and
                        // exists becomes false so the renamed language gets a new combo item.
                        if (settings.Languages[cmbLanguage.SelectedIndex - 1].UserLanguage) //if it's a user language
                        {
                            settings.DeleteLanguage(cmbLanguage.SelectedIndex - 1);

                            //remove from list
                            cmbLanguage.Items.RemoveAt(cmbLanguage.SelectedIndex);

                            exists = false;
                        }
                    }
                }
            }


            // Languages are saved under the per-user roaming application data folder, in
            // norleVo\Languages.
            string langfolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"norleVo\Languages\");

            //create folder if it doesn't exist
            if (!Directory.Exists(langfolder))
                Directory.CreateDirectory(langfolder);

            // For example, the English name "German" is saved as German.xml inside the folder
            // above, replacing any file of that name.
            newLang.Save(Path.Combine(langfolder, newLang.EnglishName + ".xml"));

            // The returned index is a settings.Languages position; the combo item for it sits at
            // index + 1 because of the leading item.
            int index = settings.AddLanguage(Path.Combine(langfolder, newLang.EnglishName + ".xml"), existingLanguageFilename);


            // A new language is appended to the combo, while an existing one has its item text
            // replaced at the mapped position.
            if (!exists)
                cmbLanguage.Items.Add(settings.Languages[index].CombinedName);
            else
                cmbLanguage.Items[index + 1] = settings.Languages[index].CombinedName;


            // Selecting the saved language updates the project's language selection and the edit
            // and remove buttons.
            cmbLanguage.SelectedIndex = index + 1;

            // The editor is hidden only after a successful save; every earlier return leaves it
            // open with its input.
            ShowLanguageEditor(false);
        }

        /// <summary>
        /// Closes the editor without saving; newLang keeps the unsaved values until the next edit
        /// or new action resets it.
        /// </summary>
        private void btnDiscardLangTemp_Click(object sender, EventArgs e)
        {
            ShowLanguageEditor(false);
        }

        /// <summary>
        /// Shows or hides the translation panel and its name boxes, and locks the language combo
        /// and its buttons while the panel is open.
        /// </summary>
        void ShowLanguageEditor(bool visible)
        {
            if (visible)
            {
                // Each time the editor opens, the panel is scrolled back to the first field.
                panTranslationFields.AutoScrollPosition = Point.Empty;
                // Redraw of the parent is suspended while many controls change visibility, then
                // resumed and refreshed below, so it repaints once.
                panTranslationFields.Parent.SetRedraw(false);
            }

            //show/hide combo boxes
            panTranslationFields.Visible = panTranslationButtons.Visible = txtLangEngName.Visible = lblLangEngName.Visible =
            txtLangNativeName.Visible = lblLangNativeName.Visible = visible;

            //hide existing language buttons
            if (visible)
                btnEditLanguage.Enabled = btnNewLanguage.Enabled = btnRemoveLanguage.Enabled = cmbLanguage.Enabled = false;
            else
            {
                // Only the combo and the new button are enabled directly; the edit and remove
                // buttons depend on the selection, so the handler below sets them.
                cmbLanguage.Enabled = btnNewLanguage.Enabled = true;
                // The null sender updates the buttons without recording an undo step or changing
                // the project language.
                cmbLanguage_SelectedIndexChanged(null, null);
            }

            if (visible)
            {
                panTranslationFields.Parent.SetRedraw(true);
                // A full refresh paints the changes made while redraw was suspended.
                panTranslationFields.Parent.Refresh();
            }
            else
                cmbLanguage.Focus();
        }

        #endregion

        #region Language Filling

        /// <summary>
        /// Fills the left column with the base language's strings, one box for each string. A new
        /// translatable string needs a box here, a matching "T" box in FillNewLang, and entries in
        /// the layout lists.
        /// </summary>
        private void FillBaseLang()
        {
            #region fill default language

            txtLangNext.Text = baseLang.NextButton;
            txtLangUpdateBtn.Text = baseLang.UpdateButton;
            txtLangFinish.Text = baseLang.FinishButton;
            txtLangCancel.Text = baseLang.CancelButton;

            txtCancelTitle.Text = baseLang.CancelDialog.Title;
            txtCancelContent.Text = baseLang.CancelDialog.Content;

            txtProcessTitle.Text = baseLang.ProcessDialog.Title;
            txtProcessContent.Text = baseLang.ProcessDialog.Content;
            txtProcClose.Text = baseLang.ClosePrc;
            txtProcCloseAll.Text = baseLang.CloseAllPrc;
            txtProcCancel.Text = baseLang.CancelUpdate;

            txtCheckingTitle.Text = baseLang.Checking.Title;
            txtCheckingSubtitle.Text = baseLang.Checking.SubTitle;
            txtCheckingContent.Text = baseLang.Checking.Content;

            txtUpdateInfoTitle.Text = baseLang.UpdateInfo.Title;
            txtUpdateInfoSubtitle.Text = baseLang.UpdateInfo.SubTitle;
            txtUpdateInfoContent.Text = baseLang.UpdateInfo.Content;

            txtUpdatingTitle.Text = baseLang.DownInstall.Title;
            txtUpdatingSubtitle.Text = baseLang.DownInstall.SubTitle;
            txtUpdatingContent.Text = baseLang.DownInstall.Content;

            txtDownloading.Text = baseLang.Download;
            txtExtracting.Text = baseLang.Extract;
            txtClosingProcesses.Text = baseLang.Processes;
            txtExecuting.Text = baseLang.PreExec;
            txtUpdatingFiles.Text = baseLang.Files;
            txtUpdatingRegistry.Text = baseLang.Registry;
            txtOptimizing.Text = baseLang.Optimize;
            txtRemovingTempFiles.Text = baseLang.TempFiles;
            txtSelfUpdate.Text = baseLang.SelfUpdate;
            txtDownSelfUpdate.Text = baseLang.DownloadingSelfUpdate;

            txtSuccessTitle.Text = baseLang.SuccessUpdate.Title;
            txtSuccessContent.Text = baseLang.SuccessUpdate.Content;

            txtAlreadyTitle.Text = baseLang.AlreadyLatest.Title;
            txtAlreadyContent.Text = baseLang.AlreadyLatest.Content;

            txtNoUpdateTitle.Text = baseLang.NoUpdateToLatest.Title;
            txtNoUpdateContent.Text = baseLang.NoUpdateToLatest.Content;

            txtErrorTitle.Text = baseLang.UpdateError.Title;
            txtErrorServer.Text = baseLang.ServerError;
            txtErrorDownload.Text = baseLang.DownloadError;
            txtErrorGeneral.Text = baseLang.GeneralUpdateError;
            txtErrorAdmin.Text = baseLang.AdminError;
            txtErrorSelfUpdate.Text = baseLang.SelfUpdateInstallError;

            txtUpdateInfoBott.Text = baseLang.UpdateBottom;
            txtFinishBottom.Text = baseLang.FinishBottom;

            txtUninstallTitle.Text = baseLang.Uninstall.Title;
            txtUninstallSubtitle.Text = baseLang.Uninstall.SubTitle;
            txtUninstallContent.Text = baseLang.Uninstall.Content;
            txtUninstallFiles.Text = baseLang.UninstallFiles;
            txtUninstallRegistry.Text = baseLang.UninstallRegistry;
            #endregion
        }

        /// <summary>
        /// Fills the name boxes and the right-hand "T" boxes from newLang, mirroring FillBaseLang
        /// box for box, so each translation sits beside its base string.
        /// </summary>
        private void FillNewLang()
        {
            #region fill language

            // Setting this text raises txtLangEngName_TextChanged; callers run this method before
            // showing the editor, so that handler's Visible check makes it do nothing here.
            txtLangEngName.Text = newLang.EnglishName;
            txtLangNativeName.Text = newLang.Name;

            txtLangNextT.Text = newLang.NextButton;
            txtLangUpdateBtnT.Text = newLang.UpdateButton;
            txtLangFinishT.Text = newLang.FinishButton;
            txtLangCancelT.Text = newLang.CancelButton;

            txtCancelTitleT.Text = newLang.CancelDialog.Title;
            txtCancelContentT.Text = newLang.CancelDialog.Content;

            txtProcessTitleT.Text = newLang.ProcessDialog.Title;
            txtProcessContentT.Text = newLang.ProcessDialog.Content;
            txtProcCloseT.Text = newLang.ClosePrc;
            txtProcCloseAllT.Text = newLang.CloseAllPrc;
            txtProcCancelT.Text = newLang.CancelUpdate;

            txtCheckingTitleT.Text = newLang.Checking.Title;
            txtCheckingSubtitleT.Text = newLang.Checking.SubTitle;
            txtCheckingContentT.Text = newLang.Checking.Content;

            txtUpdateInfoTitleT.Text = newLang.UpdateInfo.Title;
            txtUpdateInfoSubtitleT.Text = newLang.UpdateInfo.SubTitle;
            txtUpdateInfoContentT.Text = newLang.UpdateInfo.Content;

            txtUpdatingTitleT.Text = newLang.DownInstall.Title;
            txtUpdatingSubtitleT.Text = newLang.DownInstall.SubTitle;
            txtUpdatingContentT.Text = newLang.DownInstall.Content;

            txtDownloadingT.Text = newLang.Download;
            txtExtractingT.Text = newLang.Extract;
            txtClosingProcessesT.Text = newLang.Processes;
            txtExecutingT.Text = newLang.PreExec;
            txtUpdatingFilesT.Text = newLang.Files;
            txtUpdatingRegistryT.Text = newLang.Registry;
            txtOptimizingT.Text = newLang.Optimize;
            txtRemovingTempFilesT.Text = newLang.TempFiles;
            txtSelfUpdateT.Text = newLang.SelfUpdate;
            txtDownSelfUpdateT.Text = newLang.DownloadingSelfUpdate;

            txtSuccessTitleT.Text = newLang.SuccessUpdate.Title;
            txtSuccessContentT.Text = newLang.SuccessUpdate.Content;

            txtAlreadyTitleT.Text = newLang.AlreadyLatest.Title;
            txtAlreadyContentT.Text = newLang.AlreadyLatest.Content;

            txtNoUpdateTitleT.Text = newLang.NoUpdateToLatest.Title;
            txtNoUpdateContentT.Text = newLang.NoUpdateToLatest.Content;

            txtErrorTitleT.Text = newLang.UpdateError.Title;
            txtErrorServerT.Text = newLang.ServerError;
            txtErrorDownloadT.Text = newLang.DownloadError;
            txtErrorGeneralT.Text = newLang.GeneralUpdateError;
            txtErrorAdminT.Text = newLang.AdminError;
            txtErrorSelfUpdateT.Text = newLang.SelfUpdateInstallError;

            txtUpdateInfoBottT.Text = newLang.UpdateBottom;
            txtFinishBottomT.Text = newLang.FinishBottom;

            txtUninstallTitleT.Text = newLang.Uninstall.Title;
            txtUninstallSubtitleT.Text = newLang.Uninstall.SubTitle;
            txtUninstallContentT.Text = newLang.Uninstall.Content;
            txtUninstallFilesT.Text = newLang.UninstallFiles;
            txtUninstallRegistryT.Text = newLang.UninstallRegistry;
            #endregion
        }

        #endregion
    }
}
