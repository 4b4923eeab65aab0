/*
 * Edits a project's settings in a three-tab dialog. The constructor copies the project's values
 * into the controls, the event handlers let the user change them, and btnOK_Click writes every
 * value back, but only when something differs. The shared isChanged flag is set by text edits and
 * by changes to the site list, while the check boxes and track bars are compared with the project
 * when OK is pressed. The server-site list can be added to, removed from and reordered through
 * buttons, a context menu, the keyboard and drag-and-drop; reordering goes through MoveSite and
 * removal through btnRemoveServerSite_Click. AfterSelect keeps the Up, Down and Remove buttons in
 * step with the selection, and the context menu copies their states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using wyDay.Controls;

namespace norleVo.Designer
{
    /// <summary>
    /// Summary description for frmProperties.
    /// </summary>
    public class frmProperties : Form
    {
        /// <summary>
        /// The project passed to the constructor. It is read to fill the controls and is written to
        /// only inside btnOK_Click.
        /// </summary>
        Project currProj;
        /// <summary>
        /// Set by General_TextChanged, by site-list adds, removals, moves and renames, and by the
        /// OK comparison. The constructor resets it to false after loading, and it decides whether
        /// OK writes anything back.
        /// </summary>
        bool isChanged;

        //when the user holds shift + delete, the Delete event is called twice
        // btnRemoveServerSite_Click gets called twice - so a little hack is required for it
        bool siteMirrorsKeyDownAlreadyCalled;

        //when the user holds enter in txtSite textbox, the Return event is called twice
        // btnAddServerSite_Click gets called twice - so a little hack is required for it
        bool txtSiteKeyDownAlreadyCalled;

#region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Its DialogResult is OK, so a click closes the dialog after btnOK_Click has run. It is
        /// also the form's AcceptButton, except while the site text box has focus.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtClientDirectory;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button btnClientDirectory;

        private TextBox txtUpdateDirectory;
        private Label label27;
        private Button btnUpdateDirectory;
        /// <summary>
        /// Both track bars have Maximum 9 and the default Minimum of 0. Their values are copied
        /// straight to and from the project's compression levels.
        /// </summary>
        private TrackBar CompLevelZip;
        private Label label1;
        private TrackBar CompLevelDelta;
        private Label label3;
        private Label label4;
        private CheckBox chkDeltaCompress;
        private Label lblMinDelta;
        private Label lblMaxDelta;
        private Label label5;
        private TextBox txtUpdFilename;
        private TextBox txtSrvFilename;
        private Label label6;
        private Label lblDeltaCompress;
        /// <summary>
        /// The three panels are registered with PropsTabStrip in the constructor. Their tab
        /// positions decide which panel gets focus after a tab switch.
        /// </summary>
        private FocusContainer panUpdate;
        private FocusContainer panClient;
        private TabStrip PropsTabStrip;
        private FocusContainer focusContainer1;
        private MLLabel lblServerDescr;
        private PromptedTextBox txtServerFileSite;
        /// <summary>
        /// A flat list of root nodes. Each node's text is one site, and the order of the nodes is
        /// the order saved to the project.
        /// </summary>
        private VistaApi.TreeView lstServerSiteMirrors;
        private Button btnDownServerSite;
        private Button btnUpServerSite;
        private Button btnRemoveServerSite;
        private Button btnAddServerSite;
        /// <summary>
        /// The items on this menu reuse the button click handlers for moving and removing, and rely
        /// on a node being selected.
        /// </summary>
        private ContextMenu mnuSites;
        private MenuItem mnuEditSite;
        private MenuItem mnuMoveUp;
        private MenuItem mnuMoveDown;
        private MenuItem menuItem4;
        private MenuItem mnuRemoveSite;
        private VistaMenu vistaMenu;
        private FocusContainer panGeneral;
        private CheckBox chkOneShortcut;
        private CheckBox chkCatchAllUpdate;
        private PromptedTextBox txtNoUpdateToLatestLinkURL;
        private PromptedTextBox txtNoUpdateToLatestLinkText;
        private MLLabel mlLabel1;
        private Label label7;
        private Label label2;
        private CheckBox chkCompressServerFile;
        private Button btnBackupDirectory;
        private Label lblBackupDirectory;
        private PromptedTextBox txtBackupDirectory;
        /// <summary>
        /// The backup controls are hidden in InitializeComponent, but their values are still loaded
        /// and saved.
        /// </summary>
        private CheckBox chkBackupFiles;

#endregion

        /// <summary>
        /// proj must not be null, since its members are read right away. When isTrialExpired is
        /// true, the professional-only controls are disabled after loading.
        /// </summary>
        public frmProperties(Project proj, bool isTrialExpired)
        {
            currProj = proj;
            // Set before InitializeComponent, so Font-mode auto scaling measures against the
            // message box font.
            this.Font = SystemFonts.MessageBoxFont;

            // Required for Windows Form Designer support
            InitializeComponent();

            // The order of the Add calls gives tab indices 0, 1 and 2, which
            // PropsTabStrip_SelectedIndexChanged maps to panGeneral, panClient and panUpdate.
            PropsTabStrip.Add("General", panGeneral, false);
            PropsTabStrip.Add("Client files", panClient, false);
            PropsTabStrip.Add("Update & server files", panUpdate, false);
            

            //initialize all variables

            //UPDATE & SERVER FILES TAB
            txtUpdFilename.Text = currProj.UpdateFilename;
            txtSrvFilename.Text = currProj.ServerFilename;
            // The check box starts checked in InitializeComponent. Loading false raises
            // CheckedChanged, which disables the delta track bar and its Min and Max labels.
            chkDeltaCompress.Checked = currProj.DeltaCompressionEnabled;
            // The track bars run from 0 to 9. A project value outside that range makes the
            // assignment throw.
            CompLevelDelta.Value = currProj.DeltaCompressionLevel;
            // The same 0 to 9 range applies to the zip level.
            CompLevelZip.Value = currProj.ZipCompressionLevel;

            // Each text box wired to General_TextChanged sets isChanged here, which is why the
            // flag is reset further down.
            txtUpdateDirectory.Text = currProj.UpdatesOutputDir;

            chkCatchAllUpdate.Checked = currProj.CreateCatchAllUpdate;

            //CLIENT FILES TAB
            txtClientDirectory.Text = currProj.ClientOutputDir;

            // The site order is kept as stored, so the first site stays at the top.
            foreach(string site in currProj.ClientServerSites)
                lstServerSiteMirrors.Nodes.Add(site);

            //selected the top item of the site list, if it exists
            if (lstServerSiteMirrors.Nodes.Count > 0)
                lstServerSiteMirrors.SelectedNode = lstServerSiteMirrors.Nodes[0];

            // Check boxes never set isChanged. btnOK_Click compares them with the project instead.
            chkOneShortcut.Checked = currProj.OnlyAddShortcutsWhenPrevExisted;
            chkCompressServerFile.Checked = currProj.CompressServerFiles;

            txtNoUpdateToLatestLinkText.Text = currProj.NoUpdateToLatestLinkText;
            txtNoUpdateToLatestLinkURL.Text = currProj.NoUpdateToLatestLinkURL;

            // This box is not brought into the %version% form here. That happens only when it
            // loses focus or when OK saves.
            txtBackupDirectory.Text = currProj.BackupDirectory;
            // Loading false raises CheckedChanged, which disables the backup label, box and browse
            // button.
            chkBackupFiles.Checked = currProj.BackupFiles;

            //set the state of IsChanged
            isChanged = false;

            // The text assignments above raise TextChanged and set isChanged, which is why it is
            // reset after loading. This runs after the values are loaded because setting
            // chkDeltaCompress.Checked can fire CheckedChanged and re-enable the delta track bar.
            // Disabling first would be undone.
            if(isTrialExpired)
                DisableProfOnlyProperties();
        }

        /// <summary>
        /// The controls keep their loaded values while disabled, so OK still saves the values the
        /// project already had. Each call appends the suffix again, and the constructor calls this
        /// once.
        /// </summary>
        void DisableProfOnlyProperties()
        {
            chkOneShortcut.Enabled = false;
            chkOneShortcut.Text += "  (norleVo Professional)";

            lblDeltaCompress.Text += "  (norleVo Professional)";
            lblDeltaCompress.Enabled = false;
            chkDeltaCompress.Enabled = false;
            chkCatchAllUpdate.Enabled = false;

            // chkDeltaCompress is disabled as well, so its CheckedChanged cannot re-enable these
            // three controls.
            lblMinDelta.Enabled = lblMaxDelta.Enabled = CompLevelDelta.Enabled = false;
        }

        private void btnClientDirectory_Click(object sender, System.EventArgs e)
        {
            BrowseForFolder(txtClientDirectory);
        }

        private void btnUpdateDirectory_Click(object sender, System.EventArgs e)
        {
            BrowseForFolder(txtUpdateDirectory);
        }

        private void btnBackupDirectory_Click(object sender, EventArgs e)
        {
            BrowseForFolder(txtBackupDirectory);
        }

        /// <summary>
        /// Writing the chosen path into tb raises TextChanged, and for the three directory boxes
        /// that sets isChanged. A path chosen for the backup box gets %version% appended only when
        /// the box loses focus or OK saves.
        /// </summary>
        void BrowseForFolder(TextBox tb)
        {
            using (VistaApi.FolderBrowserDialog fb = new VistaApi.FolderBrowserDialog())
            {
                fb.ShowNewFolderButton = false;

                // Only an existing folder is preset. Otherwise the dialog opens at its own
                // default.
                if(System.IO.Directory.Exists(tb.Text))
                    fb.SelectedPath = tb.Text;

                // When the dialog is cancelled, the box keeps its text.
                if(fb.ShowDialog() == DialogResult.OK)
                    tb.Text = fb.SelectedPath;
            }
        }

        /// <summary>
        /// Only the enabled state changes. The track bar's value is saved at OK whether or not it
        /// is enabled.
        /// </summary>
        private void chkDeltaCompress_CheckedChanged(object sender, System.EventArgs e)
        {
            lblMinDelta.Enabled = lblMaxDelta.Enabled = CompLevelDelta.Enabled = chkDeltaCompress.Checked;
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK. Cancel has no handler, so cancelling
        /// writes nothing to the project.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // isChanged is only set by text boxes and site-list edits. The check boxes and track
            // bars never set it, so their values are compared with the project here. If nothing
            // differs, the project is left untouched and IsDirty is not raised.
            if (!isChanged &&
                (chkDeltaCompress.Checked != currProj.DeltaCompressionEnabled ||
                CompLevelDelta.Value != currProj.DeltaCompressionLevel ||
                CompLevelZip.Value != currProj.ZipCompressionLevel ||
                chkOneShortcut.Checked != currProj.OnlyAddShortcutsWhenPrevExisted ||
                chkCompressServerFile.Checked != currProj.CompressServerFiles ||
                chkCatchAllUpdate.Checked != currProj.CreateCatchAllUpdate ||
                chkBackupFiles.Checked != currProj.BackupFiles))
            {
                isChanged = true;
            }

            // Every field is copied, not just the ones that differ, so one changed text box also
            // saves the current state of every other control.
            if (isChanged)
            {
                //UPDATE & SERVER FILES TAB
                currProj.UpdateFilename = txtUpdFilename.Text;
                currProj.ServerFilename = txtSrvFilename.Text;
                currProj.DeltaCompressionEnabled = chkDeltaCompress.Checked;
                currProj.DeltaCompressionLevel = CompLevelDelta.Value;
                currProj.ZipCompressionLevel = CompLevelZip.Value;

                currProj.UpdatesOutputDir = txtUpdateDirectory.Text;

                currProj.CreateCatchAllUpdate = chkCatchAllUpdate.Checked;

                //CLIENT FILES TAB
                currProj.ClientOutputDir = txtClientDirectory.Text;

                // The list is cleared and rebuilt in on-screen order, so the order the user
                // arranged is kept. An empty list saves the single default site, so a saved
                // project never has zero client sites.
                currProj.ClientServerSites.Clear();

                //if there are no sites added by the user, put in the default
                if(lstServerSiteMirrors.Nodes.Count == 0)
                {
                    currProj.ClientServerSites.Add(Project.DefaultWyDayCSSite);
                }
                else
                {
                    // Each node's text is saved as it stands, so duplicate sites are kept as
                    // duplicates.
                    foreach(TreeNode site in lstServerSiteMirrors.Nodes)
                        currProj.ClientServerSites.Add(site.Text);
                }

                ///*** force the undo/redo stacks to be in a clean state ***///
                foreach (UndoRedoInfo info in currProj.UndoStack)
                    info.WasClean = false;

                // After a properties edit, no entry on either stack is marked clean. The dialog
                // itself pushes no undo step.
                foreach (UndoRedoInfo info in currProj.RedoStack)
                    info.WasClean = false;

                currProj.OnlyAddShortcutsWhenPrevExisted = chkOneShortcut.Checked;
                currProj.CompressServerFiles = chkCompressServerFile.Checked;
                currProj.NoUpdateToLatestLinkText = txtNoUpdateToLatestLinkText.Text;
                currProj.NoUpdateToLatestLinkURL = txtNoUpdateToLatestLinkURL.Text;

                // This must run before BackupDirectory is read, so the saved path always contains
                // %version%.
                AssureBackupHasVersion();
                // Saved even when BackupFiles is false.
                currProj.BackupDirectory = txtBackupDirectory.Text;
                currProj.BackupFiles = chkBackupFiles.Checked;

                // Set only when something changed, so pressing OK on an untouched dialog leaves
                // the project clean.
                currProj.IsDirty = true;
            }
        }

        /// <summary>
        /// TabStrip reports each change twice, with BeforeTabChange true and then false, and both
        /// are handled here.
        /// </summary>
        private void PropsTabStrip_SelectedIndexChanged(object sender, TabEventArgs e)
        {
            // Redraw is suspended before the switch and restored after it, so the panels swap
            // without flicker. A PreviousItemIndex of -1 means the first selection, when nothing
            // was suspended.
            if (e.BeforeTabChange && e.PreviousItemIndex != -1)
                wyDay.Controls.Tools.SetRedraw(this, false);

            // This is the after-change half. Redraw comes back and the form is repainted before
            // focus moves into the new panel.
            if (!e.BeforeTabChange && e.PreviousItemIndex != -1)
            {
                wyDay.Controls.Tools.SetRedraw(this, true);
                Refresh();

                // Any index above 1 focuses panUpdate, so adding a fourth tab needs another branch
                // here.
                if (e.ItemIndex == 0)
                    panGeneral.Focus();
                else if (e.ItemIndex == 1)
                    panClient.Focus();
                else
                    panUpdate.Focus();
            }
        }

        private void txtServerFileSite_Leave(object sender, EventArgs e)
        {
            // Restores Enter-to-OK once focus leaves the site box.
            AcceptButton = btnOK;
        }

        private void txtServerFileSite_Enter(object sender, EventArgs e)
        {
            // While the site box has focus there is no accept button, so Enter adds a site instead
            // of closing the dialog through OK.
            AcceptButton = null;
        }

        /// <summary>
        /// Also called from txtSite_KeyDown with that event's KeyEventArgs. Neither argument is
        /// read.
        /// </summary>
        private void btnAddServerSite_Click(object sender, System.EventArgs e)
        {
            string site = txtServerFileSite.Text.Trim();

            // Blank or whitespace-only input does nothing and leaves isChanged as it was.
            if(site != "")
            {
                // The text is trimmed but not checked for duplicates, so the same site can be
                // added twice.
                lstServerSiteMirrors.Nodes.Add(site);

                //select the newly added node
                lstServerSiteMirrors.SelectedNode = lstServerSiteMirrors.Nodes[lstServerSiteMirrors.Nodes.Count - 1];
                // Scrolls the list so the new last node is in view.
                lstServerSiteMirrors.SelectedNode.EnsureVisible();

                // The site box is not wired to General_TextChanged, so clearing it does not set
                // isChanged. The explicit assignment below does.
                txtServerFileSite.Clear();
                txtServerFileSite.Focus();

                isChanged = true;
            }
        }

        private void lstSiteMirrors_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Delete repeats KeyDown. The flag stays set until KeyUp, so one press removes
            // one site.
            if (!siteMirrorsKeyDownAlreadyCalled && e.KeyCode == Keys.Delete)
            {
                // The EventArgs are passed as null; the remove handler never reads them.
                btnRemoveServerSite_Click(sender, null);
                // Set after the removal so that repeated KeyDown events are ignored until KeyUp
                // clears the flag.
                siteMirrorsKeyDownAlreadyCalled = true;
            }
        }

        private void lstSiteMirrors_KeyUp(object sender, KeyEventArgs e)
        {
            // Cleared before the null check below, so the guard resets even when nothing is
            // selected.
            siteMirrorsKeyDownAlreadyCalled = false;

            // This handler is wired only to lstServerSiteMirrors, so the cast holds. The menu
            // needs a selected node to work on.
            if(((VistaApi.TreeView)sender).SelectedNode == null)
                return;

            // With the Apps key, the menu opens at the bottom-left corner of the selected node, in
            // the list's client coordinates.
            if (e.KeyCode == Keys.Apps)
                ShowSitesMenu((VistaApi.TreeView)sender, new Point(lstServerSiteMirrors.SelectedNode.Bounds.Left, lstServerSiteMirrors.SelectedNode.Bounds.Bottom));
        }

        void ShowSitesMenu(VistaApi.TreeView siteList, Point loc)
        {
            // The menu copies the button states kept by AfterSelect, so the menu cannot move the
            // first node up or the last node down.
            mnuMoveUp.Enabled = btnUpServerSite.Enabled;
            // A fresh selection updates these button states before the menu is shown, because
            // MouseUp sets SelectedNode first.
            mnuMoveDown.Enabled = btnDownServerSite.Enabled;

            // loc is in siteList's client coordinates.
            mnuSites.Show(siteList, loc);
        }

        /// <summary>
        /// Reached from the Remove button, the Delete menu item, the Delete key and a blank label
        /// edit. It does nothing when no node is selected.
        /// </summary>
        private void btnRemoveServerSite_Click(object sender, System.EventArgs e)
        {
            if (lstServerSiteMirrors.SelectedNode != null)
            {
                //remove the item from the list
                lstServerSiteMirrors.SelectedNode.Remove();

                // The button stays enabled while nodes remain. The Up and Down states are
                // refreshed only if AfterSelect fires for a new selection.
                if (lstServerSiteMirrors.Nodes.Count == 0)
                    btnRemoveServerSite.Enabled = false;

                // Focus returns to the list, so Delete can be pressed again on the next selected
                // node.
                lstServerSiteMirrors.Focus();
                isChanged = true;
            }
        }

        private void txtSite_KeyDown(object sender, KeyEventArgs e)
        {
            // Same guard as the Delete key, so holding Enter adds the site only once.
            if (!txtSiteKeyDownAlreadyCalled && e.KeyCode == Keys.Return)
            {
                // The KeyEventArgs are passed on, but the add handler does not read them.
                btnAddServerSite_Click(sender, e);
                txtSiteKeyDownAlreadyCalled = true;
            }
        }

        private void txtSite_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key clears the guard, so the next Enter adds again.
            txtSiteKeyDownAlreadyCalled = false;
        }

        private void btnUpServerSite_Click(object sender, System.EventArgs e)
        {
            // Needs a selected node. Up is reached only when it is enabled, which AfterSelect
            // allows only below the first node, so the index never becomes -1.
            MoveSite(lstServerSiteMirrors.SelectedNode.Index - 1, lstServerSiteMirrors.SelectedNode);
            // Focus returns to the list so that keyboard use and the button states carry on from
            // the moved node.
            lstServerSiteMirrors.Focus();
        }

        private void btnDownServerSite_Click(object sender, System.EventArgs e)
        {
            // Down is enabled only above the last node, so the index stays within the list.
            MoveSite(lstServerSiteMirrors.SelectedNode.Index + 1, lstServerSiteMirrors.SelectedNode);
            // Same as Up: the moved node stays selected and the list keeps focus.
            lstServerSiteMirrors.Focus();
        }

        private void mnuEditSite_Click(object sender, System.EventArgs e)
        {
            // The menu is shown only when a node is selected, so SelectedNode is set here.
            lstServerSiteMirrors.SelectedNode.BeginEdit();
        }

        private void lstServerSiteMirrors_MouseDown(object sender, MouseEventArgs e)
        {
            lstServerSiteMirrors.LabelEdit = true;
        }

        private void lstServerSiteMirrors_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit is cancelled, and then nothing changes.
            if (e.Label != null)
            {
                // if the new label is NOT the same as the old
                if (e.Label != e.Node.Text)
                {
                    // if e.Label.Trim() is blank - remove the node
                    if (e.Label.Trim() == "")
                    {
                        // This removes the selected node, which is the node being edited.
                        btnRemoveServerSite_Click(sender, e);
                        // Cancelling stops the blank text from being written to the node that was
                        // just removed.
                        e.CancelEdit = true;
                    }
                    else
                        isChanged = true;
                }
            }
        }

        /// <summary>
        /// A double-click on empty space with no selection does nothing.
        /// </summary>
        private void lstServerSiteMirrors_DoubleClick(object sender, EventArgs e)
        {
            if (((VistaApi.TreeView)sender).SelectedNode != null)
                ((VistaApi.TreeView)sender).SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Recomputes Up, Down and Remove from the selected index. With three nodes, selecting
        /// index 1 enables all three buttons. Selecting index 2 enables Up and Remove but not Down.
        /// </summary>
        private void lstServerSiteMirrors_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (lstServerSiteMirrors.SelectedNode != null)
            {
                // With a single node, this branch is taken, since index 0 is also the last index.
                if (lstServerSiteMirrors.SelectedNode.Index == 0)
                {
                    // With a single node, both Up and Down stay disabled.
                    btnDownServerSite.Enabled = lstServerSiteMirrors.Nodes.Count > 1;

                    btnUpServerSite.Enabled = false;
                    btnRemoveServerSite.Enabled = true;
                }
                else if (lstServerSiteMirrors.SelectedNode.Index == lstServerSiteMirrors.Nodes.Count - 1)
                {
                    btnUpServerSite.Enabled = true;
                    btnDownServerSite.Enabled = false;
                    btnRemoveServerSite.Enabled = true;
                }
                else
                {
                    btnUpServerSite.Enabled = true;
                    btnDownServerSite.Enabled = true;
                    btnRemoveServerSite.Enabled = true;
                }
            }
        }

        private void lstServerSiteMirrors_MouseUp(object sender, MouseEventArgs e)
        {
            // e.Location is in the list's client coordinates, so no conversion is needed.
            TreeNode node = lstServerSiteMirrors.GetNodeAt(e.Location);

            if (node != null)
            {
                // Only right-clicks on a node open the menu. Clicks on empty space are ignored.
                if (e.Button == MouseButtons.Right)
                {
                    // Selecting raises AfterSelect, which updates the buttons before ShowSitesMenu
                    // copies their states into the menu.
                    lstServerSiteMirrors.SelectedNode = node;

                    ShowSitesMenu(lstServerSiteMirrors, e.Location);
                }
            }
        }

        /// <summary>
        /// The dragged TreeNode is the data object that DragDrop reads back.
        /// </summary>
        private void lstServerSiteMirrors_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // A drag starts only with the left button and at least two nodes, since a single node
            // has nowhere to move.
            if (e.Button == MouseButtons.Left && ((VistaApi.TreeView)sender).Nodes.Count > 1)
            {
                // Set the drag node and initiate the DragDrop
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Works out the same target as DragDrop: a node under the cursor, or the space below the
        /// last node, and shows a matching insertion mark.
        /// </summary>
        private void lstServerSiteMirrors_DragOver(object sender, DragEventArgs e)
        {
            // Get the node near the cursor, showing the drop insertion mark near this node,
            // if there's no node, use the last node

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = lstServerSiteMirrors.PointToClient(new Point(e.X, e.Y));

            // Retrieve the node at the drop location.
            TreeNode targetNode = lstServerSiteMirrors.GetNodeAt(targetPoint);

            //there are no sites selected, so move it to the last
            if (targetNode == null)
            {
                //the list is empty - there's nowhere to drop
                if (lstServerSiteMirrors.Nodes.Count == 0)
                {
                    // With an empty list, nothing can be dropped.
                    e.Effect = DragDropEffects.None;
                    return;
                }

                //there are no more nodes - so set it to the last one
                targetNode = lstServerSiteMirrors.Nodes[lstServerSiteMirrors.Nodes.Count - 1];

                //is the cursor below the last node (if so, show the insert line after the last node)
                if (lstServerSiteMirrors.PointToClient(new Point(e.X, e.Y)).Y >= targetNode.Bounds.Bottom)
                    lstServerSiteMirrors.SetInsertionMark(targetNode, VistaApi.TreeView.InsertType.After);
                else
                {
                    // Empty space that is not below the last node refuses the drop and clears the
                    // mark, matching DragDrop, which ignores such drops.
                    lstServerSiteMirrors.SetInsertionMark(null, VistaApi.TreeView.InsertType.After);
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            else
                lstServerSiteMirrors.SetInsertionMark(targetNode, VistaApi.TreeView.InsertType.Before);

            // Over a node the mark is Before, matching DragDrop, which places the dragged node
            // just before that node.
            e.Effect = DragDropEffects.Move;
        }

        private void lstServerSiteMirrors_DragDrop(object sender, DragEventArgs e)
        {
            //turn off the insertion mark
            lstServerSiteMirrors.SetInsertionMark(null, VistaApi.TreeView.InsertType.Before);

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = lstServerSiteMirrors.PointToClient(new Point(e.X, e.Y));

            // Retrieve the node at the drop location.
            TreeNode targetNode = lstServerSiteMirrors.GetNodeAt(targetPoint);

            // True only when the drop lands at or below the last node's bottom edge, which moves
            // the dragged node to the end of the list.
            bool isAfterLastNode = false;

            // Confirm that the node at the drop location is not
            // the dragged node or a descendant of the dragged node.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
            {
                // This is the node passed to DoDragDrop by ItemDrag, so it belongs to this list.
                TreeNode draggedNode =
                    (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                //there are no sites selected, so move it to the last
                if (targetNode == null)
                {
                    //there are no more nodes - so set it to the last one
                    targetNode = lstServerSiteMirrors.Nodes[lstServerSiteMirrors.Nodes.Count - 1];

                    //is the cursor below the last node (if so, insert after the last node)
                    if (lstServerSiteMirrors.PointToClient(new Point(e.X, e.Y)).Y < targetNode.Bounds.Bottom)
                        targetNode = null;
                    else
                        isAfterLastNode = true;
                }

                // Dropping a node onto itself does nothing. This includes dropping the last node
                // below itself, since targetNode is then the dragged node.
                if (targetNode != null && targetNode != draggedNode)
                {
                        // newIndex is the position the dragged node will have after it is removed.
                        // With A,B,C,D, dragging A onto C gives 2, then 1. Once A is removed that
                        // leaves B,C,D, and inserting at 1 gives B,A,C,D, so A lands just before
                        // C. Dragging D onto B gives 1 unchanged, which makes A,D,B,C.
                        int newIndex = targetNode.Index;

                        // if the target node is after this node in the parent node, the node after targetNode is removed,
                        //      causing subtracting one from newIndex
                        if (draggedNode.Index < newIndex)
                            newIndex--;

                        //don't move - because the dragged node is already in the right place
                        if (draggedNode.Index == newIndex && !isAfterLastNode)
                            return;

                        // Dropping below the last node inserts after it. Dragging A below D gives
                        // 3, then 2, then 3. Inserting into B,C,D at 3 gives B,C,D,A.
                        if (isAfterLastNode)
                            newIndex++;

                        // MoveSite detaches the node and inserts it at newIndex, then selects it
                        // and sets isChanged.
                        MoveSite(newIndex, draggedNode);
                }
            }
        }

        /// <summary>
        /// Remove runs before Insert, so newIndex counts positions in the list without the node. It
        /// must be between 0 and that shorter count, or Insert throws.
        /// </summary>
        void MoveSite(int newIndex, TreeNode node)
        {
            //detach from old place
            node.Remove();

            //insert into new place
            lstServerSiteMirrors.Nodes.Insert(newIndex, node);

            //select the new node
            lstServerSiteMirrors.SelectedNode = node;
            // Scrolls the list so the moved node is in view after it is reinserted.
            node.EnsureVisible();

            // Every move counts as a change, even one that puts a node back at its old index.
            isChanged = true;
        }

        /// <summary>
        /// Clears any mark left by DragOver when the cursor leaves the list without dropping.
        /// </summary>
        private void lstServerSiteMirrors_DragLeave(object sender, EventArgs e)
        {
            ((VistaApi.TreeView)sender).SetInsertionMark(null, VistaApi.TreeView.InsertType.After);
        }

        /// <summary>
        /// Shared by seven text boxes: the three directory boxes, both filename boxes and both link
        /// boxes. Any edit counts as a change, even one that restores the original text.
        /// </summary>
        private void General_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
        }

        /// <summary>
        /// Only enables or disables the backup controls. Their text is still saved at OK.
        /// </summary>
        private void chkBackupFiles_CheckedChanged(object sender, EventArgs e)
        {
            lblBackupDirectory.Enabled = txtBackupDirectory.Enabled = btnBackupDirectory.Enabled = chkBackupFiles.Checked;
        }

        private void txtBackupDirectory_Leave(object sender, EventArgs e)
        {
            // Normalizing on Leave shows the %version% form to the user before OK, and the text
            // change sets isChanged.
            AssureBackupHasVersion();
        }

        void AssureBackupHasVersion()
        {
            // put %version% at the end of the backup directory
            if (!txtBackupDirectory.Text.ToLower().Contains("%version%"))
            {
                // A trailing backslash is added only to non-empty text. "Backup" becomes
                // "Backup\%version%" and "C:\Bak\" becomes "C:\Bak\%version%". An empty box
                // becomes just "%version%". The Contains test is case-insensitive, so "%VERSION%"
                // already counts.
                if (txtBackupDirectory.Text.Trim() != string.Empty && !txtBackupDirectory.Text.Trim().EndsWith("\\"))
                    txtBackupDirectory.Text += "\\";

                // With "Backup", the text becomes "Backup\" above and then "Backup\%version%"
                // here.
                txtBackupDirectory.Text += "%version%";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, such as the tab strip and the menu
            // helper, and is disposed with the form.
            if (disposing && components != null)
                components.Dispose();

            // The base call disposes the child controls and the form's handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtClientDirectory = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.btnClientDirectory = new System.Windows.Forms.Button();
            this.txtUpdateDirectory = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnUpdateDirectory = new System.Windows.Forms.Button();
            this.CompLevelZip = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.CompLevelDelta = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkDeltaCompress = new System.Windows.Forms.CheckBox();
            this.lblMinDelta = new System.Windows.Forms.Label();
            this.lblMaxDelta = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUpdFilename = new System.Windows.Forms.TextBox();
            this.txtSrvFilename = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDeltaCompress = new System.Windows.Forms.Label();
            this.panUpdate = new wyDay.Controls.FocusContainer();
            this.chkCatchAllUpdate = new System.Windows.Forms.CheckBox();
            this.panClient = new wyDay.Controls.FocusContainer();
            this.lblServerDescr = new wyDay.Controls.MLLabel();
            this.txtServerFileSite = new wyDay.Controls.PromptedTextBox();
            this.lstServerSiteMirrors = new VistaApi.TreeView();
            this.btnDownServerSite = new System.Windows.Forms.Button();
            this.btnUpServerSite = new System.Windows.Forms.Button();
            this.btnRemoveServerSite = new System.Windows.Forms.Button();
            this.btnAddServerSite = new System.Windows.Forms.Button();
            this.PropsTabStrip = new wyDay.Controls.TabStrip(this.components);
            this.focusContainer1 = new wyDay.Controls.FocusContainer();
            this.mnuSites = new System.Windows.Forms.ContextMenu();
            this.mnuEditSite = new System.Windows.Forms.MenuItem();
            this.mnuMoveUp = new System.Windows.Forms.MenuItem();
            this.mnuMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveSite = new System.Windows.Forms.MenuItem();
            this.vistaMenu = new wyDay.Controls.VistaMenu(this.components);
            this.panGeneral = new wyDay.Controls.FocusContainer();
            this.chkBackupFiles = new System.Windows.Forms.CheckBox();
            this.txtBackupDirectory = new wyDay.Controls.PromptedTextBox();
            this.btnBackupDirectory = new System.Windows.Forms.Button();
            this.lblBackupDirectory = new System.Windows.Forms.Label();
            this.chkCompressServerFile = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNoUpdateToLatestLinkURL = new wyDay.Controls.PromptedTextBox();
            this.txtNoUpdateToLatestLinkText = new wyDay.Controls.PromptedTextBox();
            this.mlLabel1 = new wyDay.Controls.MLLabel();
            this.chkOneShortcut = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.CompLevelZip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompLevelDelta)).BeginInit();
            this.panUpdate.SuspendLayout();
            this.panClient.SuspendLayout();
            this.focusContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).BeginInit();
            this.panGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(287, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(360, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // txtClientDirectory
            // 
            this.txtClientDirectory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtClientDirectory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtClientDirectory.Location = new System.Drawing.Point(11, 25);
            this.txtClientDirectory.Name = "txtClientDirectory";
            this.txtClientDirectory.Size = new System.Drawing.Size(336, 21);
            this.txtClientDirectory.TabIndex = 0;
            this.txtClientDirectory.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(9, 8);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(127, 13);
            this.label28.TabIndex = 39;
            this.label28.Text = "Output the client files to:";
            // 
            // btnClientDirectory
            // 
            this.btnClientDirectory.AutoSize = true;
            this.btnClientDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClientDirectory.Location = new System.Drawing.Point(353, 23);
            this.btnClientDirectory.Name = "btnClientDirectory";
            this.btnClientDirectory.Size = new System.Drawing.Size(68, 23);
            this.btnClientDirectory.TabIndex = 1;
            this.btnClientDirectory.Text = "Browse...";
            this.btnClientDirectory.UseVisualStyleBackColor = true;
            this.btnClientDirectory.Click += new System.EventHandler(this.btnClientDirectory_Click);
            // 
            // txtUpdateDirectory
            // 
            this.txtUpdateDirectory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtUpdateDirectory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtUpdateDirectory.Location = new System.Drawing.Point(11, 120);
            this.txtUpdateDirectory.Name = "txtUpdateDirectory";
            this.txtUpdateDirectory.Size = new System.Drawing.Size(336, 21);
            this.txtUpdateDirectory.TabIndex = 2;
            this.txtUpdateDirectory.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(9, 104);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(191, 13);
            this.label27.TabIndex = 42;
            this.label27.Text = "Output the update and server files to:";
            // 
            // btnUpdateDirectory
            // 
            this.btnUpdateDirectory.AutoSize = true;
            this.btnUpdateDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdateDirectory.Location = new System.Drawing.Point(353, 118);
            this.btnUpdateDirectory.Name = "btnUpdateDirectory";
            this.btnUpdateDirectory.Size = new System.Drawing.Size(68, 23);
            this.btnUpdateDirectory.TabIndex = 3;
            this.btnUpdateDirectory.Text = "Browse...";
            this.btnUpdateDirectory.UseVisualStyleBackColor = true;
            this.btnUpdateDirectory.Click += new System.EventHandler(this.btnUpdateDirectory_Click);
            // 
            // CompLevelZip
            // 
            this.CompLevelZip.LargeChange = 2;
            this.CompLevelZip.Location = new System.Drawing.Point(50, 175);
            this.CompLevelZip.Maximum = 9;
            this.CompLevelZip.Name = "CompLevelZip";
            this.CompLevelZip.Size = new System.Drawing.Size(335, 45);
            this.CompLevelZip.TabIndex = 4;
            this.CompLevelZip.Value = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Update compression:";
            // 
            // CompLevelDelta
            // 
            this.CompLevelDelta.LargeChange = 2;
            this.CompLevelDelta.Location = new System.Drawing.Point(50, 261);
            this.CompLevelDelta.Maximum = 9;
            this.CompLevelDelta.Name = "CompLevelDelta";
            this.CompLevelDelta.Size = new System.Drawing.Size(335, 45);
            this.CompLevelDelta.TabIndex = 6;
            this.CompLevelDelta.Value = 9;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(384, 183);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Max";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Min";
            // 
            // chkDeltaCompress
            // 
            this.chkDeltaCompress.AutoSize = true;
            this.chkDeltaCompress.Checked = true;
            this.chkDeltaCompress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeltaCompress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDeltaCompress.Location = new System.Drawing.Point(24, 238);
            this.chkDeltaCompress.Name = "chkDeltaCompress";
            this.chkDeltaCompress.Size = new System.Drawing.Size(156, 18);
            this.chkDeltaCompress.TabIndex = 5;
            this.chkDeltaCompress.Text = "Enable patch compression";
            this.chkDeltaCompress.UseVisualStyleBackColor = true;
            this.chkDeltaCompress.CheckedChanged += new System.EventHandler(this.chkDeltaCompress_CheckedChanged);
            // 
            // lblMinDelta
            // 
            this.lblMinDelta.AutoSize = true;
            this.lblMinDelta.Location = new System.Drawing.Point(21, 269);
            this.lblMinDelta.Name = "lblMinDelta";
            this.lblMinDelta.Size = new System.Drawing.Size(23, 13);
            this.lblMinDelta.TabIndex = 51;
            this.lblMinDelta.Text = "Min";
            // 
            // lblMaxDelta
            // 
            this.lblMaxDelta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxDelta.AutoSize = true;
            this.lblMaxDelta.Location = new System.Drawing.Point(384, 269);
            this.lblMaxDelta.Name = "lblMaxDelta";
            this.lblMaxDelta.Size = new System.Drawing.Size(27, 13);
            this.lblMaxDelta.TabIndex = 50;
            this.lblMaxDelta.Text = "Max";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 53;
            this.label5.Text = "Update filename:";
            // 
            // txtUpdFilename
            // 
            this.txtUpdFilename.Location = new System.Drawing.Point(11, 25);
            this.txtUpdFilename.Name = "txtUpdFilename";
            this.txtUpdFilename.Size = new System.Drawing.Size(410, 21);
            this.txtUpdFilename.TabIndex = 0;
            this.txtUpdFilename.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // txtSrvFilename
            // 
            this.txtSrvFilename.Location = new System.Drawing.Point(11, 72);
            this.txtSrvFilename.Name = "txtSrvFilename";
            this.txtSrvFilename.Size = new System.Drawing.Size(410, 21);
            this.txtSrvFilename.TabIndex = 1;
            this.txtSrvFilename.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 55;
            this.label6.Text = "Server filename:";
            // 
            // lblDeltaCompress
            // 
            this.lblDeltaCompress.AutoSize = true;
            this.lblDeltaCompress.Location = new System.Drawing.Point(9, 219);
            this.lblDeltaCompress.Name = "lblDeltaCompress";
            this.lblDeltaCompress.Size = new System.Drawing.Size(138, 13);
            this.lblDeltaCompress.TabIndex = 56;
            this.lblDeltaCompress.Text = "Update patch compression:";
            // 
            // panUpdate
            // 
            this.panUpdate.Controls.Add(this.chkCatchAllUpdate);
            this.panUpdate.Controls.Add(this.label1);
            this.panUpdate.Controls.Add(this.txtSrvFilename);
            this.panUpdate.Controls.Add(this.lblDeltaCompress);
            this.panUpdate.Controls.Add(this.txtUpdFilename);
            this.panUpdate.Controls.Add(this.lblMinDelta);
            this.panUpdate.Controls.Add(this.btnUpdateDirectory);
            this.panUpdate.Controls.Add(this.lblMaxDelta);
            this.panUpdate.Controls.Add(this.txtUpdateDirectory);
            this.panUpdate.Controls.Add(this.label5);
            this.panUpdate.Controls.Add(this.chkDeltaCompress);
            this.panUpdate.Controls.Add(this.label6);
            this.panUpdate.Controls.Add(this.CompLevelZip);
            this.panUpdate.Controls.Add(this.label4);
            this.panUpdate.Controls.Add(this.CompLevelDelta);
            this.panUpdate.Controls.Add(this.label3);
            this.panUpdate.Controls.Add(this.label27);
            this.panUpdate.Location = new System.Drawing.Point(6, 36);
            this.panUpdate.Name = "panUpdate";
            this.panUpdate.Size = new System.Drawing.Size(430, 340);
            this.panUpdate.TabIndex = 0;
            this.panUpdate.Visible = false;
            // 
            // chkCatchAllUpdate
            // 
            this.chkCatchAllUpdate.AutoSize = true;
            this.chkCatchAllUpdate.Checked = true;
            this.chkCatchAllUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCatchAllUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCatchAllUpdate.Location = new System.Drawing.Point(24, 312);
            this.chkCatchAllUpdate.Name = "chkCatchAllUpdate";
            this.chkCatchAllUpdate.Size = new System.Drawing.Size(346, 18);
            this.chkCatchAllUpdate.TabIndex = 7;
            this.chkCatchAllUpdate.Text = "Create a catch-all update for corrupt installations (recommended)";
            this.chkCatchAllUpdate.UseVisualStyleBackColor = true;
            // 
            // panClient
            // 
            this.panClient.Controls.Add(this.lblServerDescr);
            this.panClient.Controls.Add(this.txtServerFileSite);
            this.panClient.Controls.Add(this.lstServerSiteMirrors);
            this.panClient.Controls.Add(this.btnDownServerSite);
            this.panClient.Controls.Add(this.btnUpServerSite);
            this.panClient.Controls.Add(this.btnRemoveServerSite);
            this.panClient.Controls.Add(this.btnAddServerSite);
            this.panClient.Controls.Add(this.txtClientDirectory);
            this.panClient.Controls.Add(this.label28);
            this.panClient.Controls.Add(this.btnClientDirectory);
            this.panClient.Location = new System.Drawing.Point(452, 44);
            this.panClient.Name = "panClient";
            this.panClient.Size = new System.Drawing.Size(430, 340);
            this.panClient.TabIndex = 1;
            this.panClient.Visible = false;
            // 
            // lblServerDescr
            // 
            this.lblServerDescr.Location = new System.Drawing.Point(9, 57);
            this.lblServerDescr.Name = "lblServerDescr";
            this.lblServerDescr.Size = new System.Drawing.Size(412, 26);
            this.lblServerDescr.TabIndex = 46;
            this.lblServerDescr.Text = "Add a site (or sites) that will host the server file for the norleVo Client. This server file will be downloaded by the norleVo Client to check for updates to itself.";
            // 
            // txtServerFileSite
            // 
            this.txtServerFileSite.Location = new System.Drawing.Point(11, 92);
            this.txtServerFileSite.Name = "txtServerFileSite";
            this.txtServerFileSite.PromptText = "http://example.com/updates/wyupclient.wys";
            this.txtServerFileSite.Size = new System.Drawing.Size(321, 21);
            this.txtServerFileSite.TabIndex = 2;
            this.txtServerFileSite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyDown);
            this.txtServerFileSite.Leave += new System.EventHandler(this.txtServerFileSite_Leave);
            this.txtServerFileSite.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyUp);
            this.txtServerFileSite.Enter += new System.EventHandler(this.txtServerFileSite_Enter);
            // 
            // lstServerSiteMirrors
            // 
            this.lstServerSiteMirrors.AllowDrop = true;
            this.lstServerSiteMirrors.FullRowSelect = true;
            this.lstServerSiteMirrors.HideSelection = false;
            this.lstServerSiteMirrors.HotTracking = true;
            this.lstServerSiteMirrors.LabelEdit = true;
            this.lstServerSiteMirrors.Location = new System.Drawing.Point(11, 119);
            this.lstServerSiteMirrors.Name = "lstServerSiteMirrors";
            this.lstServerSiteMirrors.ShowLines = false;
            this.lstServerSiteMirrors.ShowNodeToolTips = true;
            this.lstServerSiteMirrors.ShowRootLines = false;
            this.lstServerSiteMirrors.Size = new System.Drawing.Size(321, 86);
            this.lstServerSiteMirrors.TabIndex = 4;
            this.lstServerSiteMirrors.DragLeave += new System.EventHandler(this.lstServerSiteMirrors_DragLeave);
            this.lstServerSiteMirrors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.lstServerSiteMirrors_AfterLabelEdit);
            this.lstServerSiteMirrors.DoubleClick += new System.EventHandler(this.lstServerSiteMirrors_DoubleClick);
            this.lstServerSiteMirrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstServerSiteMirrors_MouseUp);
            this.lstServerSiteMirrors.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstServerSiteMirrors_DragDrop);
            this.lstServerSiteMirrors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstServerSiteMirrors_AfterSelect);
            this.lstServerSiteMirrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstServerSiteMirrors_MouseDown);
            this.lstServerSiteMirrors.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyUp);
            this.lstServerSiteMirrors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyDown);
            this.lstServerSiteMirrors.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstServerSiteMirrors_ItemDrag);
            this.lstServerSiteMirrors.DragOver += new System.Windows.Forms.DragEventHandler(this.lstServerSiteMirrors_DragOver);
            // 
            // btnDownServerSite
            // 
            this.btnDownServerSite.Enabled = false;
            this.btnDownServerSite.Image = global::norleVo.Designer.Properties.Resources.move_down;
            this.btnDownServerSite.Location = new System.Drawing.Point(338, 146);
            this.btnDownServerSite.Name = "btnDownServerSite";
            this.btnDownServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnDownServerSite.TabIndex = 6;
            this.btnDownServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownServerSite.Click += new System.EventHandler(this.btnDownServerSite_Click);
            // 
            // btnUpServerSite
            // 
            this.btnUpServerSite.Enabled = false;
            this.btnUpServerSite.Image = global::norleVo.Designer.Properties.Resources.move_up;
            this.btnUpServerSite.Location = new System.Drawing.Point(338, 119);
            this.btnUpServerSite.Name = "btnUpServerSite";
            this.btnUpServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnUpServerSite.TabIndex = 5;
            this.btnUpServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpServerSite.Click += new System.EventHandler(this.btnUpServerSite_Click);
            // 
            // btnRemoveServerSite
            // 
            this.btnRemoveServerSite.Enabled = false;
            this.btnRemoveServerSite.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveServerSite.Location = new System.Drawing.Point(338, 179);
            this.btnRemoveServerSite.Name = "btnRemoveServerSite";
            this.btnRemoveServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveServerSite.TabIndex = 7;
            this.btnRemoveServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveServerSite.Click += new System.EventHandler(this.btnRemoveServerSite_Click);
            // 
            // btnAddServerSite
            // 
            this.btnAddServerSite.AutoSize = true;
            this.btnAddServerSite.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnAddServerSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddServerSite.Location = new System.Drawing.Point(338, 89);
            this.btnAddServerSite.Name = "btnAddServerSite";
            this.btnAddServerSite.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAddServerSite.Size = new System.Drawing.Size(83, 24);
            this.btnAddServerSite.TabIndex = 3;
            this.btnAddServerSite.Text = "Add Site";
            this.btnAddServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddServerSite.Click += new System.EventHandler(this.btnAddServerSite_Click);
            // 
            // PropsTabStrip
            // 
            this.PropsTabStrip.DefaultPage = null;
            this.PropsTabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.PropsTabStrip.Location = new System.Drawing.Point(0, 0);
            this.PropsTabStrip.Name = "PropsTabStrip";
            this.PropsTabStrip.SelectedIndex = -1;
            this.PropsTabStrip.Size = new System.Drawing.Size(434, 30);
            this.PropsTabStrip.TabIndex = 3;
            this.PropsTabStrip.SelectedIndexChanged += new wyDay.Controls.TabChangeHandler(this.PropsTabStrip_SelectedIndexChanged);
            // 
            // focusContainer1
            // 
            this.focusContainer1.Controls.Add(this.btnCancel);
            this.focusContainer1.Controls.Add(this.btnOK);
            this.focusContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.focusContainer1.Location = new System.Drawing.Point(0, 362);
            this.focusContainer1.Name = "focusContainer1";
            this.focusContainer1.Size = new System.Drawing.Size(434, 42);
            this.focusContainer1.TabIndex = 2;
            // 
            // mnuSites
            // 
            this.mnuSites.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditSite,
            this.mnuMoveUp,
            this.mnuMoveDown,
            this.menuItem4,
            this.mnuRemoveSite});
            // 
            // mnuEditSite
            // 
            this.vistaMenu.SetImage(this.mnuEditSite, global::norleVo.Designer.Properties.Resources.rename);
            this.mnuEditSite.Index = 0;
            this.mnuEditSite.Text = "Edit site";
            this.mnuEditSite.Click += new System.EventHandler(this.mnuEditSite_Click);
            // 
            // mnuMoveUp
            // 
            this.vistaMenu.SetImage(this.mnuMoveUp, global::norleVo.Designer.Properties.Resources.move_up);
            this.mnuMoveUp.Index = 1;
            this.mnuMoveUp.Text = "Move up";
            this.mnuMoveUp.Click += new System.EventHandler(this.btnUpServerSite_Click);
            // 
            // mnuMoveDown
            // 
            this.vistaMenu.SetImage(this.mnuMoveDown, global::norleVo.Designer.Properties.Resources.move_down);
            this.mnuMoveDown.Index = 2;
            this.mnuMoveDown.Text = "Move down";
            this.mnuMoveDown.Click += new System.EventHandler(this.btnDownServerSite_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            // 
            // mnuRemoveSite
            // 
            this.vistaMenu.SetImage(this.mnuRemoveSite, global::norleVo.Designer.Properties.Resources.list_remove);
            this.mnuRemoveSite.Index = 4;
            this.mnuRemoveSite.Text = "Delete site";
            this.mnuRemoveSite.Click += new System.EventHandler(this.btnRemoveServerSite_Click);
            // 
            // vistaMenu
            // 
            this.vistaMenu.ContainerControl = this;
            // 
            // panGeneral
            // 
            this.panGeneral.Controls.Add(this.chkBackupFiles);
            this.panGeneral.Controls.Add(this.txtBackupDirectory);
            this.panGeneral.Controls.Add(this.btnBackupDirectory);
            this.panGeneral.Controls.Add(this.lblBackupDirectory);
            this.panGeneral.Controls.Add(this.chkCompressServerFile);
            this.panGeneral.Controls.Add(this.label7);
            this.panGeneral.Controls.Add(this.label2);
            this.panGeneral.Controls.Add(this.txtNoUpdateToLatestLinkURL);
            this.panGeneral.Controls.Add(this.txtNoUpdateToLatestLinkText);
            this.panGeneral.Controls.Add(this.mlLabel1);
            this.panGeneral.Controls.Add(this.chkOneShortcut);
            this.panGeneral.Location = new System.Drawing.Point(479, 346);
            this.panGeneral.Name = "panGeneral";
            this.panGeneral.Size = new System.Drawing.Size(430, 340);
            this.panGeneral.TabIndex = 4;
            // 
            // chkBackupFiles
            // 
            this.chkBackupFiles.AutoSize = true;
            this.chkBackupFiles.Checked = true;
            this.chkBackupFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackupFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBackupFiles.Location = new System.Drawing.Point(11, 189);
            this.chkBackupFiles.Name = "chkBackupFiles";
            this.chkBackupFiles.Size = new System.Drawing.Size(215, 18);
            this.chkBackupFiles.TabIndex = 5;
            this.chkBackupFiles.Text = "Backup files when the project is saved";
            this.chkBackupFiles.UseVisualStyleBackColor = true;
            this.chkBackupFiles.Visible = false;
            this.chkBackupFiles.CheckedChanged += new System.EventHandler(this.chkBackupFiles_CheckedChanged);
            // 
            // txtBackupDirectory
            // 
            this.txtBackupDirectory.Location = new System.Drawing.Point(10, 231);
            this.txtBackupDirectory.Name = "txtBackupDirectory";
            this.txtBackupDirectory.PromptText = "e.g. Backup\\%version%";
            this.txtBackupDirectory.Size = new System.Drawing.Size(336, 21);
            this.txtBackupDirectory.TabIndex = 6;
            this.txtBackupDirectory.Visible = false;
            this.txtBackupDirectory.TextChanged += new System.EventHandler(this.General_TextChanged);
            this.txtBackupDirectory.Leave += new System.EventHandler(this.txtBackupDirectory_Leave);
            // 
            // btnBackupDirectory
            // 
            this.btnBackupDirectory.AutoSize = true;
            this.btnBackupDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBackupDirectory.Location = new System.Drawing.Point(352, 229);
            this.btnBackupDirectory.Name = "btnBackupDirectory";
            this.btnBackupDirectory.Size = new System.Drawing.Size(68, 23);
            this.btnBackupDirectory.TabIndex = 7;
            this.btnBackupDirectory.Text = "Browse...";
            this.btnBackupDirectory.UseVisualStyleBackColor = true;
            this.btnBackupDirectory.Visible = false;
            this.btnBackupDirectory.Click += new System.EventHandler(this.btnBackupDirectory_Click);
            // 
            // lblBackupDirectory
            // 
            this.lblBackupDirectory.AutoSize = true;
            this.lblBackupDirectory.Location = new System.Drawing.Point(8, 215);
            this.lblBackupDirectory.Name = "lblBackupDirectory";
            this.lblBackupDirectory.Size = new System.Drawing.Size(158, 13);
            this.lblBackupDirectory.TabIndex = 54;
            this.lblBackupDirectory.Text = "Store backup files in this folder:";
            this.lblBackupDirectory.Visible = false;
            // 
            // chkCompressServerFile
            // 
            this.chkCompressServerFile.AutoSize = true;
            this.chkCompressServerFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCompressServerFile.Location = new System.Drawing.Point(11, 35);
            this.chkCompressServerFile.Name = "chkCompressServerFile";
            this.chkCompressServerFile.Size = new System.Drawing.Size(130, 18);
            this.chkCompressServerFile.TabIndex = 1;
            this.chkCompressServerFile.Text = "Compress server file";
            this.chkCompressServerFile.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 51;
            this.label7.Text = "Link URL:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 50;
            this.label2.Text = "Link text:";
            // 
            // txtNoUpdateToLatestLinkURL
            // 
            this.txtNoUpdateToLatestLinkURL.Location = new System.Drawing.Point(66, 148);
            this.txtNoUpdateToLatestLinkURL.Name = "txtNoUpdateToLatestLinkURL";
            this.txtNoUpdateToLatestLinkURL.PromptText = "http://example.com/myproduct/upgrade.html";
            this.txtNoUpdateToLatestLinkURL.Size = new System.Drawing.Size(354, 21);
            this.txtNoUpdateToLatestLinkURL.TabIndex = 4;
            this.txtNoUpdateToLatestLinkURL.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // txtNoUpdateToLatestLinkText
            // 
            this.txtNoUpdateToLatestLinkText.Location = new System.Drawing.Point(66, 121);
            this.txtNoUpdateToLatestLinkText.Name = "txtNoUpdateToLatestLinkText";
            this.txtNoUpdateToLatestLinkText.PromptText = "View upgrade options";
            this.txtNoUpdateToLatestLinkText.Size = new System.Drawing.Size(354, 21);
            this.txtNoUpdateToLatestLinkText.TabIndex = 3;
            this.txtNoUpdateToLatestLinkText.TextChanged += new System.EventHandler(this.General_TextChanged);
            // 
            // mlLabel1
            // 
            this.mlLabel1.Location = new System.Drawing.Point(11, 87);
            this.mlLabel1.Name = "mlLabel1";
            this.mlLabel1.Size = new System.Drawing.Size(412, 26);
            this.mlLabel1.TabIndex = 47;
            this.mlLabel1.Text = "Link to display if the version of your software installed on your user's computer is not elligible for update:";
            // 
            // chkOneShortcut
            // 
            this.chkOneShortcut.AutoSize = true;
            this.chkOneShortcut.Checked = true;
            this.chkOneShortcut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOneShortcut.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOneShortcut.Location = new System.Drawing.Point(11, 11);
            this.chkOneShortcut.Name = "chkOneShortcut";
            this.chkOneShortcut.Size = new System.Drawing.Size(331, 18);
            this.chkOneShortcut.TabIndex = 0;
            this.chkOneShortcut.Text = "Only add shortcuts if one or more shortcuts previously existed";
            this.chkOneShortcut.UseVisualStyleBackColor = true;
            // 
            // frmProperties
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 404);
            this.Controls.Add(this.panGeneral);
            this.Controls.Add(this.panClient);
            this.Controls.Add(this.panUpdate);
            this.Controls.Add(this.PropsTabStrip);
            this.Controls.Add(this.focusContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            ((System.ComponentModel.ISupportInitialize)(this.CompLevelZip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompLevelDelta)).EndInit();
            this.panUpdate.ResumeLayout(false);
            this.panUpdate.PerformLayout();
            this.panClient.ResumeLayout(false);
            this.panClient.PerformLayout();
            this.focusContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).EndInit();
            this.panGeneral.ResumeLayout(false);
            this.panGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
