/*
 * Sets up the designer's main window and runs its FTP browsing panel. The constructor and OnLoad
 * read the product key and saved settings, then set the trial features, window placement, a
 * single-instance message channel and the error popup. SetupDesigner builds the designer controls
 * once, when they are first needed. The FTP handlers share one FTPClient connection: ConnectToFTP
 * logs in and expands the panel, and the browse, rename and new-folder handlers then work on the
 * server's current directory. Properties at the end map the selected tab and toolbox item to the
 * current project, revision and section slot.
 */
using EnterpriseDT.Net.Ftp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using wyDay.Controls;
using norleVo.Common;
using norleVo.Designer.Icons;
using norleVo.Designer.Properties;
using TreeView = norleVo.VistaApi.TreeView;
using ListView = norleVo.VistaApi.ListView;
using DataReceivedEventArgs = norleVo.Common.DataReceivedEventArgs;


namespace norleVo.Designer
{
	public partial class frmMain : Form
	{
		#region Constructors

		#region only used on the start of the program
		public frmMain(string[] args)
		{
			// Set before InitializeComponent so that controls created there, which take the form's
			// font unless they set their own, use the system message box font.
			Font = SystemFonts.MessageBoxFont;

			InitializeComponent();

			toolStrip1.Renderer = new TSRendererNoBorder();

			//setup ProjectsTabStrip
			ProjectsTabStrip.Add("Start Page", pageStart, false);
			ProjectsTabStrip.DefaultPage = pageDesigner;
			ProjectsTabStrip.AllTabsTooltip = "List all projects";

			ProductKeyType = frmProductKey.GetProductType();

			// Settings must be loaded before the trial check, because IsTrialExpired and
			// TrialDaysRemaining are read from them.
			settings.LoadSettings(ProductKeyType == ProductKeyType.Express);

			// An expired Express key disables the professional features. An unexpired Express key
			// enables them with the trial flag, and any other key type enables them with no trial
			// note. For example, an Express key with 12 days left gets " (Trial)" in the title and
			// the text "12 days left in the norleVo Professional Trial".
			if (ProductKeyType == ProductKeyType.Express && settings.IsTrialExpired)
			{
				DisableProfessionalFeatures();
			}
			else
			{
				EnableProfessionalFeatures(ProductKeyType == ProductKeyType.Express);

				if (ProductKeyType == ProductKeyType.Express)
				{
					Text += " (Trial)";

					boxProfInfo.Text = settings.TrialDaysRemaining + " days left in the norleVo Professional Trial";
					boxProfInfo.Visible = true;
				}
			}

			// Pins the box 5 px from the bottom-right of its parent's client area. A 800x600
			// parent and a 200x40 box give (595, 555).
			boxProfInfo.Location = new Point(boxProfInfo.Parent.ClientRectangle.Width - boxProfInfo.Width - 5,
			                                 boxProfInfo.Parent.ClientRectangle.Height - boxProfInfo.Height - 5);

			ProjectHistoryList.IntitalizeHistory(settings.History);

			#region set window size/position

			// Manual start position is needed for a saved Location to be honoured; without a saved
			// position, OnLoad centres the window instead.
			if (settings.WindowPositionSet)
			{
				StartPosition = FormStartPosition.Manual;
				Location = settings.WindowPosition;
			}

			//check the commandLine to see if we should open a project
			if (args.Length > 0 && File.Exists(args[0]))
			{
				// Only remembered here; the project is opened in OnLoad, after the window has its
				// size.
				commandLineProjectFilename = args[0];
			}

			#endregion

			#region single istance

			// Reading Handle forces the window handle to be created, so copyData can hook it. Data
			// sent by another instance on this channel arrives in CopyData_DataReceived.
			copyData.AssignHandle(Handle);
			copyData.Channels.Add("wyUpDesigner");

			copyData.DataReceived += CopyData_DataReceived;

			#endregion

			#region setup errorPopup

			// errorContainer is assigned inside the expression, so the popup and the field hold
			// the same ErrorPopup.
			errorPopup = new Popup((errorContainer = new ErrorPopup()));
			errorPopup.Resizable = true;

			// A saved width of 50 or less is ignored, so an unset or tiny size keeps the popup's
			// default.
			if (settings.ErrorWindowSize.Width > 50)
				errorPopup.Size = settings.ErrorWindowSize;

			errorContainer.ItemDoubleClicked += errorContainer_ItemDoubleClicked;

			// Cleared again in OnLostFocus.
			TopMost = true; //without this the window does not come to the front

			#endregion

			statusPanel.Top = statusPanel.Parent.ClientRectangle.Height - statusPanel.Height - 5;
		}

		/// <summary>
		/// Handles arguments forwarded by another instance. It restores a minimized window, then
		/// holds TopMost only while the project opens, so the window comes forward without staying
		/// on top. Only the first argument is used.
		/// </summary>
		void CopyData_DataReceived(object sender, DataReceivedEventArgs e)
		{
			NativeMethods.wyDesignerArgs fromOthers = NativeMethods.wyDesignerArgs.FromByteArray(e.Data);

			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;

			TopMost = true;
			OpenProjectFile(fromOthers.args[0], true);
			TopMost = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			//set size and position (note that it needs to be set bare here to compensate of the automatic window size corrector)
			Size = settings.WindowSize;

			// A saved minimized state is not restored, so the program never starts minimized.
			if (settings.WindowState != FormWindowState.Minimized)
				WindowState = settings.WindowState;

			// Example: a work area at left 1920, top 0, 1920x1040, with a 1000x700 window, gives x
			// = 1920+960-500 = 2380 and y = 0+520-350 = 170.
			if (!settings.WindowPositionSet)
			{
				//center on screen
				Rectangle rec = Screen.GetWorkingArea(Location);
				StartPosition = FormStartPosition.Manual;
				// This centres the window within the working area, offset included, so it stays on
				// a monitor whose area does not start at 0,0.
				Location = new Point(rec.Left + (rec.Width/2) - (Width/2), rec.Top + (rec.Height/2) - (Height/2));
			}

			//load project from command line
			if (!String.IsNullOrEmpty(commandLineProjectFilename))
				OpenProjectFile(commandLineProjectFilename, true);

			// Called last, so Load handlers see the final size and any project opened from the
			// command line.
			base.OnLoad(e);
		}

		/// <summary>
		/// Releases the TopMost set by the constructor or by a forwarded open once the user
		/// switches away.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			TopMost = false;
			base.OnLostFocus(e);
		}
		#endregion

		#region to be called whenever we need
		//this is called whenever we need to setup the designer
		void SetupDesigner()
		{
			// One system image list serves treeFiles, treeRegistry and listFTP, so icon indexes
			// from IconIndex are valid in all three, including those used in RefreshFTPList.
			imageListDocuments = new SystemImageList(SystemImageListSize.SmallIcons);

			SystemImageListHelper.SetTreeViewImageList(treeFiles, imageListDocuments, false);
			SystemImageListHelper.SetTreeViewImageList(treeRegistry, imageListDocuments, false);
			SystemImageListHelper.SetListViewImageList(listFTP, imageListDocuments, false);

			treeFiles.TreeViewNodeSorter = new FilesNodeSorter();

			//setup theme list
			settings.LoadImageTemplates();

			foreach (ClientTheme img in settings.ImageThemes)
				cmbThemes.Items.Add(img.Name);

			//setup language item
			SetupLanguageDesigner();

			//setup toolbox
			designerToolbox.AddGroup("General Information", "Product and company names.", Resources.generalinfoS);
			// The first argument is the group index in AddGroup order (0, 1, 2).
			// CurrentSectionLoaded maps a group and item to slot group*3+item, so Upload Files is
			// 2*3+1 = 7.
			designerToolbox.AddItem(0, "Theme", "Graphical theme of your update client.", Resources.appearanceS);
			designerToolbox.AddItem(0, "Language", "Language of the client.", Resources.languageS);

			designerToolbox.AddGroup("Update Information", "Version number and the changes in the update.", Resources.updateinfoS);
			designerToolbox.AddItem(1, "Files & Folders", "Files and Folders to be included with the new update.", Resources.filesS);
			designerToolbox.AddItem(1, "Registry Changes", "Registry keys and values to be created, modified, or deleted when the update is installed.", Resources.registryS);
			
			designerToolbox.AddGroup("Build Client", "Create the update client to be included with your program.", Resources.buildclientS);
			designerToolbox.AddItem(2, "Build Update", "Create the update and server files for the current version of your product.", Resources.buildupdateS);
			designerToolbox.AddItem(2, "Upload Files", "Upload the update file and server file to your website.", Resources.uploadS);

			designerToolbox.SelectChanged += designerToolbox_SelectChanged;

			designerToolbox.FitText();

			//load collapsed state
			designerToolbox.Collapsed = settings.DesignerToolboxCollapsed;

			//set header font
			lblHeaderTitle.Font = new Font(Font, FontStyle.Bold);

			//moving (theme name/theme ddl) down a little bit
			int heightDelta = cmbThemes.Top;

			// The header overlay now sits above the theme group, so the combo box is pushed down
			// by the group's new top.
			grpNewTheme.Top = overlayHeader.Bottom;
				
			cmbThemes.Top = txtThemeName.Top + grpNewTheme.Top;

			// heightDelta is the old top minus the new one. If cmbThemes moved from 40 to 70,
			// heightDelta is -30, and subtracting it moves the label and the edit button down 30
			// px to match.
			heightDelta -= cmbThemes.Top;

			lblThemeChoose.Top -= heightDelta;
			btnEditTheme.Top -= heightDelta;

			btnNewTheme.Top = btnRemoveTheme.Top = btnEditTheme.Top;

			//setup upload progress bar events
			uploadClient.UploadProgressChanged += uploadClient_UploadProgressChanged;
			// Hooked only here; since designerBeenSetup guards setup, the single uploadClient gets
			// each handler once.
			uploadClient.UploadFileCompleted += uploadClient_UploadFileCompleted;

			// Marks the one-time setup as done.
			designerBeenSetup = true;
		}

		#endregion

		#endregion

		/// <summary>
		/// Position and size are recorded only in the Normal state, so maximized bounds never
		/// become the saved restore size. Saving at both begin and end keeps the bounds from before
		/// and after a move.
		/// </summary>
		protected override void OnResizeBegin(EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				settings.WindowPosition = Location;
				settings.WindowSize = Size;
			}

			base.OnResizeBegin(e);
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				settings.WindowPosition = Location;
				settings.WindowSize = Size;
			}

			base.OnResizeEnd(e);
		}

		#region FTP Panel
		/// <summary>
		/// One FTP connection is shared by every handler below; ConnectToFTP reuses it while the
		/// host is unchanged.
		/// </summary>
		private readonly FTPClient ftpClient = new FTPClient();
		private readonly WebClient uploadClient = new WebClient();
		readonly List<UploadDetails> UploadSites = new List<UploadDetails>();
		#region FTP panel - setup
		private void ExpandFTPPanel()
		{
			//Move txtFTPDirectory down
			txtFTPDirectory.Top = btnFTPUp.Top + 4;
			lblFTPDir.Top = txtFTPDirectory.Top + 4;

			//hide unnecessary controls
			lblFTPUser.Visible = lblFTPPass.Visible = txtFTPUsername.Visible = txtFTPPassword.Visible =
			btnFTPConnect.Visible = lblFTPAddress.Visible = txtFTPAddress.Visible = false;

			//set resize for txtFTPDirectory
			ResizeControlWidth(txtFTPDirectory, btnFTPUp, 5);

			//show necessary controls
			btnFTPUp.Visible = btnFTPNewFolder.Visible = listFTP.Visible = lblFTPConnectedAs.Visible = btnFTPDisconnect.Visible = true;

			//set anchors
			grpFTP.Height = grpFTP.Parent.Height - grpFTP.Top - 10;
			// The list fills the group, less room for the Add/Discard buttons and margins. A group
			// 400 high with the list at 60 and 23-px buttons gives 400-60-23-10 = 307.
			listFTP.Height = grpFTP.Height - listFTP.Top - btnAddFTPUploadSite.Height - 10;
			btnDiscardFTPUploadSite.Top = btnAddFTPUploadSite.Top = listFTP.Bottom + 10;

			listFTP.Focus();
		}

		private void btnFTPConnect_Click(object sender, EventArgs e)
		{
			try
			{
				// Listing is deferred (false) until after the change to the typed directory, so
				// the first listing shows that directory.
				ConnectToFTP(false);

				lblFTPConnectedAs.Text = "Connected to '" + txtFTPAddress.Text + "' as '" + txtFTPUsername.Text + "'";

				//update the text on txtFTPDirectory
				if (txtFTPDirectory.Text != "/")
				{
					ftpClient.ChDir(txtFTPDirectory.Text);
				}
				
				RefreshFTPList();
			}
			catch (Exception ex)
			{
				// ConnectToFTP quits on its own failures, so a dead connection means login failed,
				// while a live one means a later step such as ChDir failed.
				if (!ftpClient.Connected)
					MessageBox.Show("Couldn't connect the remote server: " + ex.Message, "FTP connect error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else
					MessageBox.Show(ex.Message, "FTP error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}

		private void btnFTPDisconnect_Click(object sender, EventArgs e )
		{
			if (ftpClient.Connected)
				ftpClient.Quit();
			
			ShrinkFTPPanel();
		}
		#endregion
		/// <summary>
		/// Returns early when already connected to the same host, leaving the panel and list as
		/// they are. A different host drops the old session first.
		/// </summary>
		private void ConnectToFTP(bool refreshList)
		{
			//if there is an open connection to a different server, disconnect it
			if (ftpClient.Connected)
			{
				if (ftpClient.RemoteHost != txtFTPAddress.Text)
					ftpClient.Quit();
				else //we're connected to the right server!
					return;
			}
			
			try
			{
				//connect to server
				ftpClient.RemoteHost = txtFTPAddress.Text;
				// The control port is always 21, whatever was typed in the address.
				ftpClient.ControlPort = 21;
				ftpClient.Connect();

				ftpClient.Login(txtFTPUsername.Text, txtFTPPassword.Text);

				//refresh list if asked
				if (refreshList) RefreshFTPList();

				//expand panel to browse for files (if it hasn't already been done)
				ExpandFTPPanel();
			}
			catch (Exception)
			{
				// Drops any half-open session and collapses the browser, then rethrows so the
				// caller shows the message.
				if (ftpClient.Connected)
					ftpClient.Quit();

				if (listFTP.Visible)
					ShrinkFTPPanel();
				
				throw;
			}
		}

		private void txtFTPDirectory_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					ftpClient.ChDir(txtFTPDirectory.Text);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "FTP error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				// The list is refreshed even after a failed ChDir, so it shows the directory the
				// server is actually in.
				RefreshFTPList();
			}

		}

		private void btnFTPUp_Click(object sender, EventArgs e)
		{
			try
			{
				ftpClient.ChDir("..");
				// Taken from Pwd, so the box shows the server's resolved path rather than a
				// relative one.
				txtFTPDirectory.Text = ftpClient.Pwd();

				RefreshFTPList();
			}
			catch (Exception)
			{
				//never mind that we couldn't go up a couple directories
			}
		}

		private void btnFTPNewFolder_Click(object sender, EventArgs e)
		{
			// The time-based key exists only to find the new item again among the list's items.
			string key = DateTime.Now.ToString("ddMMssfff");

			//use the tag property as a trigger to add a new folder
			listFTP.Tag = 1;

			// The application data folder's icon gives the new item a folder icon.
			listFTP.Items.Add(key, "New Folder", imageListDocuments.IconIndex(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), true));
			listFTP.Items[listFTP.Items.IndexOfKey(key)].Tag = true; //Tag = isDirectory

			listFTP.Items[listFTP.Items.IndexOfKey(key)].BeginEdit();
		}

		private void RefreshFTPList()
		{
			try
			{
				//get list of files in current directory
				FTPFile[] list = ftpClient.DirDetails(ftpClient.Pwd());

				//clear list
				listFTP.Items.Clear();

				//add parent directory
				listFTP.Items.Add("..", CurrentRevision.FilesFolders[0].ImageIndex);
				// Every item's Tag holds a bool for isDirectory, which listFTP_DoubleClick casts
				// directly.
				listFTP.Items[0].Tag = true; //Tag = isDirectory
				
				ListViewItem item;
				List<ListViewItem> files = new List<ListViewItem>();

				//add all the directories in this directory
				for (int i = 0; i < list.Length; i++)
				{
					item = new ListViewItem(list[i].Name, (list[i].Dir? CurrentRevision.FilesFolders[0].ImageIndex : imageListDocuments.IconIndex(list[i].Name)));

					if (!list[i].Dir)
					{
						item.SubItems.Add(new ListViewItem.ListViewSubItem(item, list[i].LastModified.ToString("d"))); //d doesn't add the time, just the date
					}

					item.Tag = list[i].Dir; //Tag = isDirectory

					if (list[i].Dir)
						listFTP.Items.Add(item);
					else
						files.Add(item);
				}

				// Directories were added as they came; files are appended after them, so folders
				// always come first.
				listFTP.Items.AddRange(files.ToArray());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "FTP error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// Runs even after an error, when the list may be left cleared.
			listFTP.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		private void listFTP_DoubleClick(object sender, EventArgs e)
		{
			//if this item is a directory switch to directory
			if (listFTP.SelectedItems.Count > 0)
			{
				if ((bool) listFTP.SelectedItems[0].Tag)
				{
					try
					{
						// The ".." item's text makes this a move to the parent directory.
						ftpClient.ChDir(listFTP.SelectedItems[0].Text);

						txtFTPDirectory.Text = ftpClient.Pwd();

						RefreshFTPList();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "FTP error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
		}

		private void listFTP_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			string oldText = listFTP.Items[e.Item].Text.Trim();

			//get the new name
			string newName = e.Label;
			// Label is null when the user cancels the edit.
			if (newName != null) newName = newName.Trim();

			try
			{
				// ReSharper disable ExpressionIsAlwaysNull
				if (!ftpClient.Connected)
					ConnectToFTP(false);

				// A non-null Tag, set by the new-folder button, means this edit names a new
				// folder. A cancelled edit still creates it under the default "New Folder" text,
				// while a cancelled rename does nothing.
				if (listFTP.Tag != null)
				{
					//create new folder

					if (newName != null)
						ftpClient.MkDir(newName);
					else
						ftpClient.MkDir(oldText);
				}
				else if (newName != null)
				{
					//rename folder
					ftpClient.Rename(oldText, newName);
				}
				// ReSharper restore ExpressionIsAlwaysNull
			}
			catch (Exception ex)
			{
				// Reverts the label; an item added for a failed folder creation is removed
				// entirely.
				e.CancelEdit = true;

				if (listFTP.Tag != null)
				{
					listFTP.Items[e.Item].Remove(); //remove the new item created

					MessageBox.Show("Could not create a new folder: " + ex.Message, "FTP folder creation error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
					MessageBox.Show("Could not rename folder: " + ex.Message, "FTP folder rename error...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// Cleared on every path, so only the edit right after the new-folder button creates a
			// folder.
			listFTP.Tag = null; //don't create folders anymore
		}

		#endregion

		private void mnuUpload_Click(object sender, EventArgs e)
		{
			//check only the clicked menu item
			foreach (MenuItem item in mnuUpload.MenuItems)
				item.Checked = sender == item;
		}

		private void SetDefaultUploadMenuItems()
		{
			for (int i = 0; i < mnuUpload.MenuItems.Count; i++)
			{
				if (i == 0 || i == 3)
					mnuUpload.MenuItems[i].Checked = true;
				else
					mnuUpload.MenuItems[i].Checked = false;
			}
		}

		/// <summary>
		/// The checks are taken in order, Both first and then Update; with neither checked, only
		/// the server file is chosen.
		/// </summary>
		private UploadFiles FilesToUpload()
		{
			if (mnuUploadBoth.Checked)
				return UploadFiles.Everything;

			if (mnuUploadUpdate.Checked)
				return UploadFiles.JustUpdate;

			return UploadFiles.JustServer;
		}

		private Project CurrentProject
		{
			// Tab 0 is the Start Page, so tab n shows Projects[n-1] (tab 2 is Projects[1]) and the
			// Start Page gives null.
			get { return ((ProjectsTabStrip.SelectedIndex > 0) ? Projects[ProjectsTabStrip.SelectedIndex - 1] : null); }
		}

		//(modifying this object modifies the actual object)
		private Revision CurrentRevision
		{
			// Usable only while a project tab is selected, since CurrentProject is null on the
			// Start Page.
			get { return CurrentProject.CurrentRevision; }

		}

		readonly List<Project> Projects = new List<Project>(1);
	
		public Revision CurrentRevisionLoaded
		{
			// Indexed by the item index alone, so items with the same index in different groups
			// share one of the three slots.
			get { return RevisionsLoaded[designerToolbox.SelectedItemIndex]; }
			set { RevisionsLoaded[designerToolbox.SelectedItemIndex] = value; }
		}
		int RevisionTabsLoaded = -2;
		/// <summary>
		/// Nine slots, three groups times three items, all starting at -1.
		/// </summary>
		int[] SectionsLoaded = new[] {-1, -1, -1, -1, -1, -1, -1, -1, -1};
		Revision[] RevisionsLoaded = new Revision[3];

		public int CurrentSectionLoaded
		{
			get { return SectionsLoaded[designerToolbox.SelectedGroupIndex * 3 + designerToolbox.SelectedItemIndex]; }
			set { SectionsLoaded[designerToolbox.SelectedGroupIndex * 3 + designerToolbox.SelectedItemIndex] = value; }
		}

		readonly ClientLanguage baseLang = new ClientLanguage();
		readonly ClientLanguage newLang = new ClientLanguage();

		readonly Settings settings = new Settings();

		readonly CopyData copyData = new CopyData();
		readonly List<Project> BackupQueProjs = new List<Project>();

		int RevisionContextOver = -1;

		#region IDE Functions (buttons, tabs, etc...)

		private void CurrentPanel_Layout(object sender, LayoutEventArgs e)
		{
			// Skips layout while the form is closing or when no panel is shown.
			if (CurrentPanel == null || formIsClosing)
				return;
			
			ResizeCurrentPanel();
		}

		#endregion

		private bool m_AsyncButtonsEnabled = true;
	}
}
