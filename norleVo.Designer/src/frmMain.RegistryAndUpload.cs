/*
 * Lets the user edit a revision's list of registry changes and manage and upload to a project's
 * FTP sites. On the registry side, FieldsToRegChange and FillRegFields convert between the input
 * controls and a RegChange, and CurrentRevision stores the changes, the selected tree node and the
 * edit state. Edit mode follows a fixed order: BeginRegEdit saves the current fields into
 * PreviousRegState, and EndRegEdit or a tree selection change writes them back. On the upload
 * side, btnUploadFiles_Click builds the UploadSites queue of file and site pairs and starts the
 * first upload. Each UploadFileCompleted event then starts the next file by advancing UploadSiteOn
 * until the queue is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Win32;
using norleVo.Common;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        #region Manage Registry Changes

        void ResetRegistryFields()
        {
            txtRegValueName.Text = "";
            txtRegValueData.Text = "";

            // The default subkey holds the literal token %product%, which is kept exactly as
            // typed.
            txtRegSubKey.Text = @"SOFTWARE\%product%";

            // The base key is picked by its position in the combo, so this default depends on the
            // order of the combo's items.
            comboRegBaseKey.SelectedIndex = 2;

            comboRegAction.SelectedIndex = 0;

            comboRegValueType.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a new RegChange from the current state of the registry input controls; the tree
        /// and CurrentRevision are not read.
        /// </summary>
        RegChange FieldsToRegChange()
        {
            RegChange rc = new RegChange();

            // The base key and action are cast straight from combo indices, so the combo item
            // order must match the numeric order of RegBasekeys and RegOperations; FillRegFields
            // does the reverse cast.
            rc.RegBasekey = (RegBasekeys)comboRegBaseKey.SelectedIndex;

            rc.RegOperation = (RegOperations)comboRegAction.SelectedIndex;

            // Combo indices 0 to 5 map to String, ExpandString, MultiString, Binary, DWord and
            // QWord, the same order FillRegFields uses in reverse; for any other index, such as
            // -1, RegValueKind keeps whatever value the new RegChange started with.
            switch (comboRegValueType.SelectedIndex)
            {
                case 0:
                    rc.RegValueKind = RegistryValueKind.String;
                    break;
                case 1:
                    rc.RegValueKind = RegistryValueKind.ExpandString;
                    break;
                case 2:
                    rc.RegValueKind = RegistryValueKind.MultiString;
                    break;
                case 3:
                    rc.RegValueKind = RegistryValueKind.Binary;
                    break;
                case 4:
                    rc.RegValueKind = RegistryValueKind.DWord;
                    break;
                case 5:
                    rc.RegValueKind = RegistryValueKind.QWord;
                    break;
            }

            rc.SubKey = txtRegSubKey.Text;
            rc.ValueName = txtRegValueName.Text.Trim();

            // DWord and QWord data is stored as a number parsed by the filtering text box, so
            // ValueData holds an int or a long; all other kinds keep the raw text, including
            // multi-line text and a browsed file path.
            if (rc.RegValueKind == RegistryValueKind.DWord)
                rc.ValueData = txtRegValueData.GetInt32();
            else if (rc.RegValueKind == RegistryValueKind.QWord)
                rc.ValueData = txtRegValueData.GetInt64();
            else
                rc.ValueData = txtRegValueData.Text;

            return rc;
        }

        void FillRegFields(RegChange regMod)
        {
            // A null change leaves every field unchanged, for example when EndRegEdit runs before
            // any PreviousRegState was saved.
            if (regMod == null)
                return;

            //base key
            comboRegBaseKey.SelectedIndex = (int)regMod.RegBasekey;

            //action
            comboRegAction.SelectedIndex = (int)regMod.RegOperation;

            //value type
            switch (regMod.RegValueKind)
            {
                case RegistryValueKind.String:
                    comboRegValueType.SelectedIndex = 0;
                    break;
                case RegistryValueKind.ExpandString:
                    comboRegValueType.SelectedIndex = 1;
                    break;
                case RegistryValueKind.MultiString:
                    comboRegValueType.SelectedIndex = 2;
                    break;
                case RegistryValueKind.Binary:
                    comboRegValueType.SelectedIndex = 3;
                    break;
                case RegistryValueKind.DWord:
                    comboRegValueType.SelectedIndex = 4;
                    break;
                case RegistryValueKind.QWord:
                    comboRegValueType.SelectedIndex = 5;
                    break;
            }

            txtRegSubKey.Text = regMod.SubKey;

            txtRegValueName.Text = regMod.ValueName;
            // Numeric values come back as their decimal text, which the filtered box parses again
            // on the next FieldsToRegChange.
            txtRegValueData.Text = regMod.ValueData.ToString();

            //give the value data box focus
            txtRegValueData.Focus();
        }

        #region button events

        /// <summary>
        /// Adds the change built from the fields, then clears only the value name and data, so that
        /// several values under the same key can be entered one after another.
        /// </summary>
        private void btnAddRegMod_Click(object sender, EventArgs e)
        {
            //add to mods
            CurrentRevision.AddRegistryMod(FieldsToRegChange(), null, true);

            //clear fields that may have data
            txtRegValueData.Text = txtRegValueName.Text = "";

            //give focus back to most used TextBox
            if (comboRegAction.SelectedIndex == 0 || comboRegAction.SelectedIndex == 1)
                txtRegValueName.Focus();
            else
                txtRegSubKey.Focus();
        }

        private void btnRemoveRegMod_Click(object sender, EventArgs e)
        {
            // The Remove button is only enabled while the selected node's Tag is a RegChange (see
            // treeRegistry_AfterSelect).
            CurrentRevision.RemoveRegistryMod(treeRegistry.SelectedNode);
        }

        private void btnEditRegMod_Click(object sender, EventArgs e)
        {
            // BeginRegEdit must come before FillRegFields so that PreviousRegState keeps the
            // fields the user had typed, not the change being edited.
            BeginRegEdit();

            FillRegFields((RegChange)treeRegistry.SelectedNode.Tag);
        }

        /// <summary>
        /// True only while btnApplyRegChange_Click runs; treeRegistry_AfterSelect checks it so that
        /// selection changes caused by the apply don't trigger its unsaved-edit handling.
        /// </summary>
        private bool applyingRegChange;
        /// <summary>
        /// The sender is either a control or null (button or Enter key), or a RegChange passed by
        /// treeRegistry_AfterSelect. In the RegChange case the fields are compared with that
        /// change, the replacement goes to CurrentRevision.SelectedRegistry (still the previously
        /// selected node at that point), and edit mode is left on for the caller to end.
        /// </summary>
        private void btnApplyRegChange_Click(object sender, EventArgs e)
        {
            applyingRegChange = true; //so we don't modify the treeview's selected RegChange before we make this change

            RegChange rc = FieldsToRegChange();

            //only replace the old registry change if it's different from the new one
            if (!CurrentRevision.AreRegChangesEqual(rc, (sender != null && sender.GetType() == typeof(RegChange)) ? (RegChange)sender : (RegChange)treeRegistry.SelectedNode.Tag))
                CurrentRevision.AddRegistryMod(rc, (sender != null && sender.GetType() == typeof(RegChange)) ? CurrentRevision.SelectedRegistry : treeRegistry.SelectedNode, true);

            //we may have been given the old RegChange, so we don't want to exit editing mode by accident
            if (!(sender != null && sender.GetType() == typeof(RegChange)))
                EndRegEdit();

            applyingRegChange = false;
        }

        private void btnCancelRegChange_Click(object sender, EventArgs e)
        {
            EndRegEdit();
        }

        #endregion

        #region regedit changes

        private void BeginRegEdit()
        {
            // The snapshot is what EndRegEdit and treeRegistry_AfterSelect later pass to
            // FillRegFields to bring back the fields as they were before editing.
            CurrentRevision.PreviousRegState = FieldsToRegChange();
            CurrentRevision.IsEditingRegistry = true;

            btnApplyRegChange.Visible = btnCancelRegChange.Visible = true;
            // During editing only Apply and Cancel can be used; EndRegEdit reverses exactly these
            // four settings.
            btnAddRegMod.Visible = btnEditRegMod.Enabled = false;
        }

        private void EndRegEdit()
        {
            btnApplyRegChange.Visible = btnCancelRegChange.Visible = false;
            btnAddRegMod.Visible = btnEditRegMod.Enabled = true;

            // Restoring the fields goes through the combo and text change handlers, which may
            // write the restored values into CurrentRevision.
            FillRegFields(CurrentRevision.PreviousRegState);

            CurrentRevision.IsEditingRegistry = false;
        }

        #endregion

        #region tree events

        /// <summary>
        /// When the selection moves while a change is being edited, the current field values are
        /// applied to the previously selected node's RegChange, and then the pre-edit fields are
        /// restored. Afterwards the buttons follow the new node, and SelectedRegistry is only
        /// updated at the very end, which the apply call depends on.
        /// </summary>
        private void treeRegistry_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //are we editing a registry key, but didn't save our changes
            if (CurrentProject.CanAddToUndoRedo && !applyingRegChange && CurrentRevision.IsEditingRegistry)
            {
                //restore the RegChange's original state
                btnApplyRegChange_Click(CurrentRevision.SelectedRegistry.Tag, null);

                //un-set fields and edititng bool
                FillRegFields(CurrentRevision.PreviousRegState);
                CurrentRevision.IsEditingRegistry = false;
            }

            //set buttons
            if (e.Node.Tag != null && e.Node.Tag.GetType() != typeof(string))
            {
                // A node whose Tag is neither null nor a string holds a registry change, so it can
                // be edited or removed.
                btnApplyRegChange.Visible = btnCancelRegChange.Visible = false;
                btnEditRegMod.Enabled = btnRemoveRegMod.Enabled = btnAddRegMod.Visible = true;
            }
            else
            {
                btnAddRegMod.Visible = true;
                btnApplyRegChange.Visible = btnCancelRegChange.Visible = btnRemoveRegMod.Enabled = btnEditRegMod.Enabled = false;
            }

            //set selected node
            CurrentRevision.SelectedRegistry = treeRegistry.SelectedNode;
        }

        private void treeRegistry_DoubleClick(object sender, EventArgs e)
        {
            //edit the mod, if it's a mod and not the base key
            if (btnEditRegMod.Enabled && ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                BeginRegEdit();

                FillRegFields((RegChange)treeRegistry.SelectedNode.Tag);
            }
        }

        /// <summary>
        /// KeyDown repeats while Delete is held down; this flag allows only one removal per press
        /// until KeyUp clears it.
        /// </summary>
        bool treeRegistryKeyDownAlreadyCalled = false;
        private void treeRegistry_KeyDown(object sender, KeyEventArgs e)
        {
            if (!treeRegistryKeyDownAlreadyCalled && e.KeyCode == Keys.Delete && btnRemoveRegMod.Enabled)
            {
                btnRemoveRegMod_Click(sender, e);
                treeRegistryKeyDownAlreadyCalled = true;
            }
        }

        private void treeRegistry_KeyUp(object sender, KeyEventArgs e)
        {
            //no selected node
            if (treeRegistry.SelectedNode == null)
                return;

            // The context-menu key opens the menu just under the selected node, with items enabled
            // to match the buttons; New is disabled while Apply is showing (edit mode), and Expand
            // only works for nodes with a null Tag.
            if (e.KeyCode == Keys.Apps)
            {
                mnuNewRegistry.Enabled = !btnApplyRegChange.Visible;
                mnuRemoveReg.Enabled = btnRemoveRegMod.Enabled;
                mnuEditRegistry.Enabled = btnEditRegMod.Enabled;

                if (treeRegistry.SelectedNode.Tag != null)
                    mnuExpandSubkey.Enabled = false;
                else
                    mnuExpandSubkey.Enabled = true;

                Point p = new Point(treeRegistry.SelectedNode.Bounds.Left, treeRegistry.SelectedNode.Bounds.Bottom);

                mnuRegistry.Show(treeRegistry, p);
            }

            treeRegistryKeyDownAlreadyCalled = false;
        }

        private void treeRegistry_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // A right-click on a node's label or icons first selects that node, so the menu acts
            // on the clicked node; right-clicks on empty space show no menu.
            TreeViewHitTestInfo hti = treeRegistry.HitTest(e.Location);

            if ((hti.Location & TreeViewHitTestLocations.Label) != 0
             || (hti.Location & TreeViewHitTestLocations.Image) != 0
             || (hti.Location & TreeViewHitTestLocations.StateImage) != 0)
            {
                treeRegistry.SelectedNode = hti.Node;

                mnuNewRegistry.Enabled = !btnApplyRegChange.Visible;
                mnuRemoveReg.Enabled = btnRemoveRegMod.Enabled;
                mnuEditRegistry.Enabled = btnEditRegMod.Enabled;

                if (treeRegistry.SelectedNode.Tag != null)
                    mnuExpandSubkey.Enabled = false;
                else
                    mnuExpandSubkey.Enabled = true;

                mnuRegistry.Show(treeRegistry, e.Location);
            }
        }

        private void mnuExpandSubkey_Click(object sender, EventArgs e)
        {
            if (treeRegistry.SelectedNode != null)
                treeRegistry.SelectedNode.ExpandAll();
        }

        /// <summary>
        /// Pre-fills the base key and subkey from the selected node's path, so a new change can be
        /// added under that key.
        /// </summary>
        private void mnuNewRegistry_Click(object sender, EventArgs e)
        {
            //needed to recreate the selected nodes subkey
            List<string> subkeys = new List<string>();

            //Recreates the subkey all the way back to a RegBaseKey
            RecreateSubkey(ref subkeys, treeRegistry.SelectedNode, false);

            //set basekey combobox to correct value
            comboRegBaseKey.SelectedIndex = comboRegBaseKey.Items.IndexOf(subkeys[0]);
            // The first entry is matched by text against the base-key combo items; the rest make
            // up the subkey path, e.g. ["SOFTWARE", "A", "B"] after removal becomes
            // "SOFTWARE\A\B".
            subkeys.RemoveAt(0);

            //build subkey string with the remaining subkeys
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < subkeys.Count; i++)
            {
                sb.Append(subkeys[i]);

                if (i < subkeys.Count - 1)
                    sb.Append(@"\");
            }

            //set the fields so we can create a new RegMod for the Node
            txtRegSubKey.Text = sb.ToString();

            //set focus
            if (txtRegValueName.Visible)
                txtRegValueName.Focus();
            else
                txtRegSubKey.Focus();
        }

        //Recursively gets all subkeys from tn until it hits the basekey or a variable
        void RecreateSubkey(ref List<string> subkeys, TreeNode tn, bool variableEncountered)
        {
            // Walks from tn up to the root, inserting at the front so the list ends up root-first.
            // Nodes with a null Tag add their Text, and nodes with an empty-string Tag add their
            // Text only until a variable is met. A non-empty string Tag adds the Tag itself; after
            // that, empty-Tag ancestors are skipped, but null-Tag ancestors are still added.
            if (tn == null)
                return;

            if (tn.Tag == null || (!variableEncountered && tn.Tag.GetType() == typeof(string) && (string)tn.Tag == ""))
                subkeys.Insert(0, tn.Text);
            else if (tn.Tag.GetType() == typeof(string) && (string)tn.Tag != "")
            {
                subkeys.Insert(0, (string)tn.Tag);
                //this node is a variable, so we should break
                variableEncountered = true;
            }

            RecreateSubkey(ref subkeys, tn.Parent, variableEncountered);
        }

        #endregion

        #region Value Text event

        private void txtReg_TextChanged(object sender, EventArgs e)
        {
            // The field values are copied into the revision only while
            // CurrentProject.CanAddToUndoRedo is true; any sender other than the subkey and value
            // name boxes is treated as the value data box.
            if (CurrentProject.CanAddToUndoRedo)
            {
                if (sender == txtRegSubKey)
                    CurrentRevision.RegSubKey = txtRegSubKey.Text;
                else if (sender == txtRegValueName)
                    CurrentRevision.RegValueName = txtRegValueName.Text;
                else
                    CurrentRevision.RegValueData = txtRegValueData.Text;
            }

            // Add and Apply are both gated only on the subkey having some non-whitespace text.
            btnAddRegMod.Enabled = btnApplyRegChange.Enabled = CanAddApplyRegChange();
        }

        private void comboRegBaseKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentProject.CanAddToUndoRedo)
                CurrentRevision.RegBaseKeyIndex = comboRegBaseKey.SelectedIndex;
        }

        private void comboRegValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentProject.CanAddToUndoRedo)
                CurrentRevision.RegValueTypeIndex = comboRegValueType.SelectedIndex;

            //Binary (i.e. Advanced value type)
            btnRegBrowse.Visible = (comboRegValueType.SelectedIndex == 3);

            //show value data as multiline
            txtRegValueData.Multiline = (comboRegValueType.SelectedIndex == 2);

            // Index 2 (MultiString) gets a multi-line box 100 pixels high.
            if (comboRegValueType.SelectedIndex == 2)
                txtRegValueData.Height = 100;

            //Manage filtering of ValueData textbox
            txtRegValueData.EnableFiltering = (comboRegValueType.SelectedIndex >= 4);

            txtRegValueData.Int64Numbers = (comboRegValueType.SelectedIndex == 4) ? wyDay.Controls.IntType.Int32Only : wyDay.Controls.IntType.AllowAll;

            //buttons
            MoveRegistryButtons(btnRegBrowse.Visible ? btnRegBrowse.Bottom + 5 : txtRegValueData.Bottom);
        }

        private void comboRegAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentProject.CanAddToUndoRedo)
                CurrentRevision.RegActionIndex = comboRegAction.SelectedIndex;

            int indx = comboRegAction.SelectedIndex;

            // Index 0 shows all value fields, index 1 only the value name, and 2 and 3 hide all
            // value fields; the Enter-key handlers below rely on the same split.
            switch (indx)
            {
                case 0:
                    lblValueName.Visible = txtRegValueName.Visible =
                    lblValueType.Visible = comboRegValueType.Visible =
                    lblValueData.Visible = txtRegValueData.Visible = true;

                    MoveRegistryButtons(btnRegBrowse.Visible ? btnRegBrowse.Bottom + 5 : txtRegValueData.Bottom);

                    break;

                case 1:
                    lblValueName.Visible = txtRegValueName.Visible = true;

                    lblValueType.Visible = comboRegValueType.Visible =
                    lblValueData.Visible = txtRegValueData.Visible = false;

                    MoveRegistryButtons(txtRegValueName.Bottom);
                    break;

                case 2:
                case 3:
                    lblValueName.Visible = txtRegValueName.Visible =
                    lblValueType.Visible = comboRegValueType.Visible =
                    lblValueData.Visible = txtRegValueData.Visible = false;

                    MoveRegistryButtons(txtRegSubKey.Bottom);

                    break;
            }

            btnAddRegMod.Enabled = btnApplyRegChange.Enabled = CanAddApplyRegChange();
        }

        private void MoveRegistryButtons(int newY)
        {
            // Add and Apply share one position because only one of them is visible at a time;
            // Cancel sits 3 pixels under Add.
            btnAddRegMod.Top = btnApplyRegChange.Top = newY + 5;
            btnCancelRegChange.Top = btnAddRegMod.Bottom + 3;
        }

        private bool CanAddApplyRegChange()
        {
            // A subkey that is empty or only whitespace disables adding and applying.
            return (!(txtRegSubKey.Text.Trim() == ""));
        }

        private void btnRegBrowse_Click(object sender, EventArgs e)
        {
            //set open file dialog
            VistaApi.OpenFileDialog ofd = new VistaApi.OpenFileDialog();
            // The chosen file's full path becomes the value data text, which FieldsToRegChange
            // stores as text for the Binary type.
            ofd.Filter = "All Files|*.*";

            //show open file dialog, and set textbox to filename
            if (ofd.ShowDialog() == DialogResult.OK)
                txtRegValueData.Text = ofd.FileName;

            ofd.Dispose();
        }

        #endregion

        #region keypress events

        /// <summary>
        /// Pressing Enter moves focus through action, base key, subkey, value name, type and data,
        /// and adds the change at the last field the current action shows.
        /// </summary>
        private void comboRegAction_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                comboRegBaseKey.Focus();
        }

        private void comboRegBaseKey_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtRegSubKey.Focus();
        }

        private void txtRegSubKey_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (comboRegAction.SelectedIndex > 1)
                    //directly add the current registry change
                    AddApplyCurrentRegChange();
                else
                    //focus the value name TextBox
                    txtRegValueName.Focus();
            }
        }

        private void txtRegValueName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (comboRegAction.SelectedIndex == 1) //deleteing a value only
                    //directly add the current registry change
                    AddApplyCurrentRegChange();
                else
                    //focus the value type combobox
                    comboRegValueType.Focus();
            }
        }

        private void comboRegValueType_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                //focus the value data textbox
                txtRegValueData.Focus();
        }

        private void txtRegValueData_KeyUp(object sender, KeyEventArgs e)
        {
            // In multi-line mode Enter inserts a new line, so it doesn't add the change.
            if (!txtRegValueData.Multiline && e.KeyCode == Keys.Return)
                //directly add the current registry change
                AddApplyCurrentRegChange();
        }

        /// <summary>
        /// In edit mode (Apply visible) this applies the edit; otherwise it adds a new change. The
        /// Enabled checks mean an empty subkey blocks both.
        /// </summary>
        void AddApplyCurrentRegChange()
        {
            //apply the change - if changes were not made adding a registry change is ignored
            if (btnApplyRegChange.Visible && btnApplyRegChange.Enabled)
                btnApplyRegChange_Click(null, null);

            //add the new registry change
            else if (btnAddRegMod.Visible && btnAddRegMod.Enabled)
                btnAddRegMod_Click(null, null);
        }

        #endregion

        #endregion
        
        #region Manage FTP sites

        /// <summary>
        /// Restores the upload menu defaults and closes the site panel, which also re-enables the
        /// site list and buttons.
        /// </summary>
        private void SetUploadDefaults()
        {
            SetDefaultUploadMenuItems();
            HideFTPPanel();
        }

        #region button events

        private void btnAddNewFTPUploadSite_Click(object sender, EventArgs e)
        {
            ShowFTPPanel(false);
        }

        private void btnEditFTPUploadSite_Click(object sender, EventArgs e)
        {
            // The selected node's Tag holds the site address string; FillFTPFields splits it into
            // the text boxes before the panel opens in edit mode.
            FillFTPFields((string)lstFTPUploadSites.SelectedNode.Tag);
            ShowFTPPanel(true);
        }

        private void btnRemoveFTPUploadSite_Click(object sender, EventArgs e)
        {
            if (lstFTPUploadSites.SelectedNode == null)
                return;

            // The panel is closed after removal because it may be editing the site that was just
            // removed.
            CurrentProject.RemoveSite(lstFTPUploadSites.SelectedNode, SiteType.Upload, lstFTPUploadSites);

            //remove the list if it's being edited
            if (grpFTP.Visible)
                HideFTPPanel();

            btnRemoveFTPUploadSite.Enabled = btnEditFTPUploadSite.Enabled = btnRemoveFTPUploadSite.Enabled
                                           = !(lstFTPUploadSites.SelectedNode == null);
        }

        #endregion

        #region list event

        private void lstFTPUploadSites_AfterSelect(object sender, TreeViewEventArgs e)
        {
            btnRemoveFTPUploadSite.Enabled = btnEditFTPUploadSite.Enabled = !(lstFTPUploadSites.SelectedNode == null);

            //set selected node
            CurrentProject.SelectedUploadSite = lstFTPUploadSites.SelectedNode;
        }

        private void lstFTPUploadSites_DoubleClick(object sender, EventArgs e)
        {
            // Double-click only opens the editor when no site panel is already open.
            if (((MouseEventArgs)e).Button == MouseButtons.Left && !grpFTP.Visible && lstFTPUploadSites.SelectedNode != null)
                btnEditFTPUploadSite_Click(this, e);
        }

        /// <summary>
        /// The same single-removal guard as treeRegistryKeyDownAlreadyCalled, cleared in KeyUp.
        /// </summary>
        bool lstFTPUploadSiteKeyDownAlreadyCalled = false;
        private void lstFTPUploadSites_KeyDown(object sender, KeyEventArgs e)
        {
            if (!lstFTPUploadSiteKeyDownAlreadyCalled && e.KeyCode == Keys.Delete && btnRemoveFTPUploadSite.Enabled)
            {
                btnRemoveFTPUploadSite_Click(sender, e);
                lstFTPUploadSiteKeyDownAlreadyCalled = true;
            }
        }

        private void lstFTPUploadSites_KeyUp(object sender, KeyEventArgs e)
        {
            lstFTPUploadSiteKeyDownAlreadyCalled = false;

            // The menu appears under the selected node, or at Point.Empty when nothing is
            // selected; the second argument says whether a site is selected.
            if (e.KeyCode == Keys.Apps)
                ShowFTPMenu(lstFTPUploadSites.SelectedNode == null ? Point.Empty : new Point(lstFTPUploadSites.SelectedNode.Bounds.Left, lstFTPUploadSites.SelectedNode.Bounds.Bottom), !(lstFTPUploadSites.SelectedNode == null));

        }

        #endregion

        #region Uploading

        /// <summary>
        /// The last entry of UpdateLocalFilenames is the server file, and all earlier entries are
        /// update files. For each site, update files and then the server file are queued according
        /// to FilesToUpload, e.g. three local files, two sites and Everything give six uploads.
        /// Missing files, no built update or no sites are reported as errors, and any error stops
        /// the upload before it starts.
        /// </summary>
        private void btnUploadFiles_Click(object sender, EventArgs e)
        {
            //save Current Project so we can upload to all sites even if the user changes the Current Project
            asyncProject = CurrentProject;

            //clear uploading queue
            UploadSites.Clear();
            UploadSiteOn = 0;

            //clear any old errors
            errorContainer.ClearList();

            //empty update list
            if (CurrentProject.UpdateLocalFilenames.Count == 0)
            {
                errorContainer.AddItem(new ErrorItem("You must build your update before anything can be uploaded.", 
                    2, 1, btnBuildUpdate));
            }
            else
            {
                UploadFiles filesToUpload = FilesToUpload();

                //fill upload list
                foreach (TreeNode tn in CurrentProject.UploadSites)
                {
                    if (filesToUpload == UploadFiles.Everything || filesToUpload == UploadFiles.JustUpdate)
                        for (int i = 0; i < CurrentProject.UpdateLocalFilenames.Count - 1; i++)
                        {
                            if (!File.Exists(CurrentProject.UpdateLocalFilenames[i]))
                            {
                                errorContainer.AddItem(new ErrorItem("The update file '" +
                                    Path.GetFileName(CurrentProject.UpdateLocalFilenames[i]) +
                                    "' doesn't exist. Rebuild your update.",
                                    2, 1, btnBuildUpdate));
                            }
                            else
                                UploadSites.Add(new UploadDetails(new Uri(SiteCombine((string)tn.Tag, Path.GetFileName(CurrentProject.UpdateLocalFilenames[i]))),
                                                                    CurrentProject.UpdateLocalFilenames[i], tn));
                        }

                    if (filesToUpload == UploadFiles.Everything || filesToUpload == UploadFiles.JustServer)
                    {
                        if (!File.Exists(CurrentProject.UpdateLocalFilenames[CurrentProject.UpdateLocalFilenames.Count - 1]))
                        {
                            errorContainer.AddItem(new ErrorItem("The server file '" +
                                Path.GetFileName(CurrentProject.UpdateLocalFilenames[CurrentProject.UpdateLocalFilenames.Count - 1]) +
                                "' doesn't exist. Rebuild your update.",
                                2, 1, btnBuildUpdate));
                        }
                        else
                            UploadSites.Add(new UploadDetails(new Uri(SiteCombine((string)tn.Tag,
                                Path.GetFileName(CurrentProject.UpdateLocalFilenames[CurrentProject.UpdateLocalFilenames.Count - 1]))),
                                                CurrentProject.UpdateLocalFilenames[CurrentProject.UpdateLocalFilenames.Count - 1], tn));
                    }
                }
            }

            //make sure there's at least one upload site
            if (CurrentProject.UploadSites.Count == 0)
            {
                errorContainer.AddItem(new ErrorItem("You need to add at least one FTP site before you can upload your update.",
                    2, 2, btnNewFTPUploadSite));
            }

            //there's an error(s)!
            if (errorContainer.HasErrorItems)
            {
                ShowStatusErrorPanel("Failed to upload files");
            }
            else
            {
                //disable buttons
                AsyncButtonsEnabled = false;
                asyncStepOn = AsyncStepOn.UploadingFiles;

                //set messagebox text, and show status bar
                statusPanel.Text = "Uploading files...";
                ShowStatusPanel();
                
                //start upload process by uploading the first file
                uploadClient.UploadFileAsync(UploadSites[UploadSiteOn].UploadSite, UploadSites[UploadSiteOn].LocalFile);
            }
        }

        string SiteCombine(string url, string filename)
        {
            if (url[url.Length - 1] == '/')
                return url + filename;
            else
                return url + '/' + filename;
        }

        #endregion

        #region WebClient Events

        /// <summary>
        /// Failures are recorded with the site node and the queue keeps going. After the last entry
        /// the status shows either errors or success and the async state is reset. Otherwise the
        /// next file is started, but only while AsyncButtonsEnabled is still false.
        /// </summary>
        private void uploadClient_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            //if error add to list, but continue uploading
            if (e.Error != null)
            {
                errorContainer.AddItem(new ErrorItem("Failed to upload update file " + 
                    Path.GetFileName(UploadSites[UploadSiteOn].LocalFile),
                    2, 2, lstFTPUploadSites, UploadSites[UploadSiteOn].SiteNode, -1));
            }

            //are we finished uploading?
            if (UploadSiteOn == UploadSites.Count - 1)
            {
                if (errorContainer.HasErrorItems)
                {
                    ShowStatusErrorPanel("Failed to upload files");
                }
                else
                {
                    //success - update is built and uploaded!
                    statusPanel.Text = "The files uploaded successfully.";

                    progress.Hide();
                    btnCancelWorkQue.Hide();

                    statusPanel.Sucess();
                }

                asyncStepOn = AsyncStepOn.Idle;
                AsyncButtonsEnabled = true;
            }
            else if (!AsyncButtonsEnabled)
            {
                UploadSiteOn++;

                uploadClient.UploadFileAsync(UploadSites[UploadSiteOn].UploadSite, UploadSites[UploadSiteOn].LocalFile);
            }
        }

        private void uploadClient_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage >= 0 && e.ProgressPercentage <= 100)
                progress.Value = (UploadSiteOn * 100) / UploadSites.Count + ((e.ProgressPercentage)/UploadSites.Count);
        }

        #endregion

        #region FTP Management

        void FillFTPFields(string address)
        {
            // The stored address is parsed so that the user name, password and path are shown
            // decoded in the edit boxes.
            Org.Mentalis.Network.Url url = new Org.Mentalis.Network.Url(address);

            txtFTPAddress.Text = url.Host;
            txtFTPUsername.Text = url.DecodedUsername;
            txtFTPPassword.Text = url.DecodedPassword;
            txtFTPDirectory.Text = url.DecodedPath;
        }

        Org.Mentalis.Network.Url UrlFromFields()
        {
            Org.Mentalis.Network.Url u = new Org.Mentalis.Network.Url("ftp://localhost/");
            u.Host = txtFTPAddress.Text.Trim();

            //user entered ftp://
            if (u.Host.ToLower().StartsWith("ftp://"))
                u.Host = u.Host.Substring(6);

            //remove prefex/suffix "/" and "\"
            u.Host = u.Host.Trim('/', '\\');

            // Backslashes in the directory become forward slashes, e.g. "\pub\files" becomes
            // "/pub/files".
            u.Path = txtFTPDirectory.Text.Trim().Replace('\\', '/');
            u.Username = txtFTPUsername.Text.Trim();
            u.Password = txtFTPPassword.Text.Trim();

            return u;
        }

        private void btnAddFTPUploadSite_Click(object sender, EventArgs e)
        {

            Org.Mentalis.Network.Url u = UrlFromFields();

            // The host is the only required field; an empty user name, password or path is
            // accepted.
            if (string.IsNullOrEmpty(u.Host))
            {
                MessageBox.Show("You must specify the address for your ftp site (e.g. yoursite.com).", "FTP site error...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFTPAddress.Focus();
                return;
            }

            //edit current item
            if (btnAddFTPUploadSite.Text == "Apply Changes")
                CurrentProject.RenameSite(lstFTPUploadSites.SelectedNode, u, lstFTPUploadSites);
            else //add new
                CurrentProject.AddSite(u, lstFTPUploadSites);

            //finished
            HideFTPPanel();
        }

        private void btnCancelFTPUploadSite_Click(object sender, EventArgs e)
        {
            HideFTPPanel();
        }

        /// <summary>
        /// In edit mode the text boxes keep what FillFTPFields put in them, so that call must come
        /// first; in new mode they are cleared and the directory starts at "/". The site list and
        /// its buttons stay disabled until HideFTPPanel.
        /// </summary>
        private void ShowFTPPanel(bool editing)
        {
            listFTP.Items.Clear();

            //set text fields and button/group box text
            if (editing)
            {
                grpFTP.Text = "Edit site...";
                btnAddFTPUploadSite.Text = "Apply Changes";
            }
            else
            {
                grpFTP.Text = "New site...";
                btnAddFTPUploadSite.Text = "Add Site";

                //clear
                txtFTPAddress.Clear();
                txtFTPUsername.Clear();
                txtFTPPassword.Clear();
                txtFTPDirectory.Text = "/";
            }

            btnEditFTPUploadSite.Enabled = btnNewFTPUploadSite.Enabled =
            lstFTPUploadSites.Enabled = btnUploadFiles.Visible = lblStatusUpload.Visible = false;

            //make it small
            ShrinkFTPPanel();

            // The panel takes the place of the status label, which was just hidden.
            grpFTP.Top = lblStatusUpload.Top;
            grpFTP.Visible = true;

            //focus the textbox
            txtFTPAddress.Focus();
        }

        private void HideFTPPanel()
        {
            lstFTPUploadSites.Enabled = btnUploadFiles.Visible = lblStatusUpload.Visible
                = btnNewFTPUploadSite.Enabled = true;

            btnEditFTPUploadSite.Enabled = !(lstFTPUploadSites.SelectedNode == null);

            grpFTP.Visible = false;

            // Closing the panel also ends any open connection to the FTP server.
            if (ftpClient.Connected)
                ftpClient.Quit();
        }

        /// <summary>
        /// Switches the panel to its compact login layout, hiding the remote folder browser and
        /// fitting the group's height to the Add/Discard buttons under Connect.
        /// </summary>
        void ShrinkFTPPanel()
        {
            //invisiblize the FTP side of things
            btnFTPUp.Visible = btnFTPNewFolder.Visible = listFTP.Visible = 
                lblFTPConnectedAs.Visible = btnFTPDisconnect.Visible = false;

            //move the textBox
            ResizeControlWidth(txtFTPDirectory, lblFTPUser, 5);

            //visiblize login boxes
            lblFTPUser.Visible = lblFTPPass.Visible = 
                txtFTPUsername.Visible = txtFTPPassword.Visible = 
                btnFTPConnect.Visible = lblFTPAddress.Visible = 
                txtFTPAddress.Visible = true;

            //reposition the Add/Discard buttons
            grpFTP.Height = btnFTPConnect.Bottom + 10 + btnAddFTPUploadSite.Height;
            btnDiscardFTPUploadSite.Top = btnFTPConnect.Bottom + 10;
            btnAddFTPUploadSite.Top = btnFTPConnect.Bottom + 10;
        }

        #endregion
        #endregion
    }
}
