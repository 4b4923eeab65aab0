using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using norleVo.Common;
using System.IO;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds every control and wires its events; suspended layouts resume only at the end, so
        /// controls are added and positioned first.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.openToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.mnuUpload = new System.Windows.Forms.ContextMenu();
            this.mnuUploadBoth = new System.Windows.Forms.MenuItem();
            this.mnuUploadUpdate = new System.Windows.Forms.MenuItem();
            this.mnuUploadServer = new System.Windows.Forms.MenuItem();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuNewProject = new System.Windows.Forms.MenuItem();
            this.mnuOpenProject = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.mnuCloseProject = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuProperties = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuUndo = new System.Windows.Forms.MenuItem();
            this.mnuRedo = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuDesignerOptions = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuCheckUpdates = new System.Windows.Forms.MenuItem();
            this.mnuSerialNumber = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.mnuOnlineHelp = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuRegistry = new System.Windows.Forms.ContextMenu();
            this.mnuNewRegistry = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuExpandSubkey = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveReg = new System.Windows.Forms.MenuItem();
            this.mnuEditRegistry = new System.Windows.Forms.MenuItem();
            this.mnuSites = new System.Windows.Forms.ContextMenu();
            this.mnuAddNewSite = new System.Windows.Forms.MenuItem();
            this.mnuEditSite = new System.Windows.Forms.MenuItem();
            this.mnuMoveUp = new System.Windows.Forms.MenuItem();
            this.mnuMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveSite = new System.Windows.Forms.MenuItem();
            this.mnuTreeFiles = new System.Windows.Forms.ContextMenu();
            this.mnuAddFiles = new System.Windows.Forms.MenuItem();
            this.mnuAddFolder = new System.Windows.Forms.MenuItem();
            this.mnuNewFolder = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuCreateShortcut = new System.Windows.Forms.MenuItem();
            this.mnuRemoveFile = new System.Windows.Forms.MenuItem();
            this.mnuRenameFile = new System.Windows.Forms.MenuItem();
            this.pageContainer = new System.Windows.Forms.ContainerControl();
            this.panelContainsAll = new System.Windows.Forms.Panel();
            this.pageDesigner = new wyDay.Controls.FocusContainer();
            this.panUploadFiles = new wyDay.Controls.FocusContainer();
            this.grpFTP = new wyDay.Controls.SlimBox();
            this.btnFTPDisconnect = new System.Windows.Forms.Button();
            this.lblFTPConnectedAs = new System.Windows.Forms.Label();
            this.lblFTPDir = new System.Windows.Forms.Label();
            this.listFTP = new VistaApi.ListView();
            this.colFilename = new System.Windows.Forms.ColumnHeader();
            this.colModified = new System.Windows.Forms.ColumnHeader();
            this.btnFTPNewFolder = new System.Windows.Forms.Button();
            this.btnDiscardFTPUploadSite = new System.Windows.Forms.Button();
            this.btnAddFTPUploadSite = new System.Windows.Forms.Button();
            this.txtFTPAddress = new wyDay.Controls.PromptedTextBox();
            this.lblFTPAddress = new System.Windows.Forms.Label();
            this.txtFTPDirectory = new wyDay.Controls.PromptedTextBox();
            this.btnFTPConnect = new System.Windows.Forms.Button();
            this.btnFTPUp = new System.Windows.Forms.Button();
            this.txtFTPUsername = new System.Windows.Forms.TextBox();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.lblFTPUser = new System.Windows.Forms.Label();
            this.lblFTPPass = new System.Windows.Forms.Label();
            this.btnUploadFiles = new wyDay.Controls.SplitButton();
            this.lstFTPUploadSites = new VistaApi.TreeView();
            this.btnNewFTPUploadSite = new System.Windows.Forms.Button();
            this.btnRemoveFTPUploadSite = new System.Windows.Forms.Button();
            this.btnEditFTPUploadSite = new System.Windows.Forms.Button();
            this.lblStatusUpload = new System.Windows.Forms.Label();
            this.panBuildUpdate = new wyDay.Controls.FocusContainer();
            this.lblUpdateStatus = new System.Windows.Forms.Label();
            this.linkOpenUpdateFolder = new wyDay.Controls.LinkLabel2();
            this.cmbVersionUpdateTo = new wyDay.Controls.ChoiceLabel();
            this.cmbVersionUpdateFrom = new wyDay.Controls.ChoiceLabel();
            this.lblUpdateDescr = new wyDay.Controls.MLLabel();
            this.txtUpdateSite = new wyDay.Controls.PromptedTextBox();
            this.btnBuildUpdate = new System.Windows.Forms.Button();
            this.lstUpdateSiteMirrors = new VistaApi.TreeView();
            this.btnDownUpdateSite = new System.Windows.Forms.Button();
            this.btnUpUpdateSite = new System.Windows.Forms.Button();
            this.btnAddUpdateSite = new System.Windows.Forms.Button();
            this.btnRemoveUpdateSite = new System.Windows.Forms.Button();
            this.panBuildClient = new wyDay.Controls.FocusContainer();
            this.lblClientStatus = new wyDay.Controls.MLLabel();
            this.linkOpenClientFolder = new wyDay.Controls.LinkLabel2();
            this.lblServerDescr = new wyDay.Controls.MLLabel();
            this.txtServerFileSite = new wyDay.Controls.PromptedTextBox();
            this.btnBuildClient = new System.Windows.Forms.Button();
            this.lstServerSiteMirrors = new VistaApi.TreeView();
            this.lblBuildClient = new System.Windows.Forms.Label();
            this.btnDownServerSite = new System.Windows.Forms.Button();
            this.btnUpServerSite = new System.Windows.Forms.Button();
            this.btnRemoveServerSite = new System.Windows.Forms.Button();
            this.btnAddServerSite = new System.Windows.Forms.Button();
            this.panNewUpdateInfo = new wyDay.Controls.FocusContainer();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPostUpdateCommands = new System.Windows.Forms.TextBox();
            this.txtCurrentVersion = new wyDay.Controls.PromptedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtChanges = new System.Windows.Forms.TextBox();
            this.panClientLanguage = new wyDay.Controls.FocusContainer();
            this.panTranslationFields = new wyDay.Controls.FocusContainer();
            this.txtNoUpdateTitleT = new System.Windows.Forms.TextBox();
            this.txtNoUpdateTitle = new System.Windows.Forms.TextBox();
            this.txtNoUpdateContentT = new System.Windows.Forms.TextBox();
            this.txtNoUpdateContent = new System.Windows.Forms.TextBox();
            this.lblLangNoUpdate = new System.Windows.Forms.Label();
            this.txtErrorSelfUpdateT = new System.Windows.Forms.TextBox();
            this.txtErrorSelfUpdate = new System.Windows.Forms.TextBox();
            this.txtErrorAdminT = new System.Windows.Forms.TextBox();
            this.txtErrorAdmin = new System.Windows.Forms.TextBox();
            this.txtErrorGeneralT = new System.Windows.Forms.TextBox();
            this.txtErrorGeneral = new System.Windows.Forms.TextBox();
            this.txtErrorDownloadT = new System.Windows.Forms.TextBox();
            this.txtErrorDownload = new System.Windows.Forms.TextBox();
            this.txtErrorServerT = new System.Windows.Forms.TextBox();
            this.txtErrorServer = new System.Windows.Forms.TextBox();
            this.txtCancelTitleT = new System.Windows.Forms.TextBox();
            this.txtCancelTitle = new System.Windows.Forms.TextBox();
            this.txtLangNextT = new System.Windows.Forms.TextBox();
            this.txtLangNext = new System.Windows.Forms.TextBox();
            this.txtSelfUpdateT = new System.Windows.Forms.TextBox();
            this.txtSelfUpdate = new System.Windows.Forms.TextBox();
            this.txtDownSelfUpdateT = new System.Windows.Forms.TextBox();
            this.txtDownSelfUpdate = new System.Windows.Forms.TextBox();
            this.txtUninstallRegistryT = new System.Windows.Forms.TextBox();
            this.txtUninstallRegistry = new System.Windows.Forms.TextBox();
            this.txtUninstallFilesT = new System.Windows.Forms.TextBox();
            this.txtUninstallFiles = new System.Windows.Forms.TextBox();
            this.txtUninstallSubtitleT = new System.Windows.Forms.TextBox();
            this.txtUninstallSubtitle = new System.Windows.Forms.TextBox();
            this.txtUninstallTitleT = new System.Windows.Forms.TextBox();
            this.txtUninstallTitle = new System.Windows.Forms.TextBox();
            this.txtUninstallContentT = new System.Windows.Forms.TextBox();
            this.txtUninstallContent = new System.Windows.Forms.TextBox();
            this.lblLangUninstall = new System.Windows.Forms.Label();
            this.txtErrorTitleT = new System.Windows.Forms.TextBox();
            this.txtErrorTitle = new System.Windows.Forms.TextBox();
            this.lblLangError = new System.Windows.Forms.Label();
            this.txtAlreadyTitleT = new System.Windows.Forms.TextBox();
            this.txtAlreadyTitle = new System.Windows.Forms.TextBox();
            this.txtAlreadyContentT = new System.Windows.Forms.TextBox();
            this.txtAlreadyContent = new System.Windows.Forms.TextBox();
            this.lblLangAlready = new System.Windows.Forms.Label();
            this.txtFinishBottomT = new System.Windows.Forms.TextBox();
            this.txtFinishBottom = new System.Windows.Forms.TextBox();
            this.txtSuccessTitleT = new System.Windows.Forms.TextBox();
            this.txtSuccessTitle = new System.Windows.Forms.TextBox();
            this.txtSuccessContentT = new System.Windows.Forms.TextBox();
            this.txtSuccessContent = new System.Windows.Forms.TextBox();
            this.lblLangSuccess = new System.Windows.Forms.Label();
            this.txtRemovingTempFilesT = new System.Windows.Forms.TextBox();
            this.txtRemovingTempFiles = new System.Windows.Forms.TextBox();
            this.txtOptimizingT = new System.Windows.Forms.TextBox();
            this.txtOptimizing = new System.Windows.Forms.TextBox();
            this.txtUpdatingRegistryT = new System.Windows.Forms.TextBox();
            this.txtUpdatingRegistry = new System.Windows.Forms.TextBox();
            this.txtUpdatingFilesT = new System.Windows.Forms.TextBox();
            this.txtUpdatingFiles = new System.Windows.Forms.TextBox();
            this.txtExecutingT = new System.Windows.Forms.TextBox();
            this.txtExecuting = new System.Windows.Forms.TextBox();
            this.txtClosingProcessesT = new System.Windows.Forms.TextBox();
            this.txtClosingProcesses = new System.Windows.Forms.TextBox();
            this.txtExtractingT = new System.Windows.Forms.TextBox();
            this.txtExtracting = new System.Windows.Forms.TextBox();
            this.txtDownloadingT = new System.Windows.Forms.TextBox();
            this.txtDownloading = new System.Windows.Forms.TextBox();
            this.txtUpdatingSubtitleT = new System.Windows.Forms.TextBox();
            this.txtUpdatingSubtitle = new System.Windows.Forms.TextBox();
            this.txtUpdatingTitleT = new System.Windows.Forms.TextBox();
            this.txtUpdatingTitle = new System.Windows.Forms.TextBox();
            this.txtUpdatingContentT = new System.Windows.Forms.TextBox();
            this.txtUpdatingContent = new System.Windows.Forms.TextBox();
            this.lblLangDown = new System.Windows.Forms.Label();
            this.txtUpdateInfoBottT = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoBott = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoSubtitleT = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoSubtitle = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoTitleT = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoTitle = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoContentT = new System.Windows.Forms.TextBox();
            this.txtUpdateInfoContent = new System.Windows.Forms.TextBox();
            this.lblLangUpdateInf = new System.Windows.Forms.Label();
            this.txtCheckingSubtitleT = new System.Windows.Forms.TextBox();
            this.txtCheckingSubtitle = new System.Windows.Forms.TextBox();
            this.txtCheckingTitleT = new System.Windows.Forms.TextBox();
            this.txtCheckingTitle = new System.Windows.Forms.TextBox();
            this.txtCheckingContentT = new System.Windows.Forms.TextBox();
            this.txtCheckingContent = new System.Windows.Forms.TextBox();
            this.lblLangChecking = new System.Windows.Forms.Label();
            this.txtProcCancelT = new System.Windows.Forms.TextBox();
            this.txtProcCancel = new System.Windows.Forms.TextBox();
            this.txtProcCloseAllT = new System.Windows.Forms.TextBox();
            this.txtProcCloseAll = new System.Windows.Forms.TextBox();
            this.txtProcCloseT = new System.Windows.Forms.TextBox();
            this.txtProcClose = new System.Windows.Forms.TextBox();
            this.txtProcessTitleT = new System.Windows.Forms.TextBox();
            this.txtProcessTitle = new System.Windows.Forms.TextBox();
            this.txtProcessContentT = new System.Windows.Forms.TextBox();
            this.txtProcessContent = new System.Windows.Forms.TextBox();
            this.lblLangProcesses = new System.Windows.Forms.Label();
            this.lblLangCancel = new System.Windows.Forms.Label();
            this.txtLangCancelT = new System.Windows.Forms.TextBox();
            this.txtLangCancel = new System.Windows.Forms.TextBox();
            this.txtLangFinishT = new System.Windows.Forms.TextBox();
            this.txtLangFinish = new System.Windows.Forms.TextBox();
            this.txtLangUpdateBtnT = new System.Windows.Forms.TextBox();
            this.txtLangUpdateBtn = new System.Windows.Forms.TextBox();
            this.lblLangButtons = new System.Windows.Forms.Label();
            this.txtCancelContentT = new System.Windows.Forms.TextBox();
            this.txtCancelContent = new System.Windows.Forms.TextBox();
            this.lblBottoms = new System.Windows.Forms.Label();
            this.panTranslationTop = new wyDay.Controls.FocusContainer();
            this.txtLangNativeName = new wyDay.Controls.PromptedTextBox();
            this.lblLangNativeName = new System.Windows.Forms.Label();
            this.txtLangEngName = new wyDay.Controls.PromptedTextBox();
            this.lblLangEngName = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnRemoveLanguage = new System.Windows.Forms.Button();
            this.btnNewLanguage = new System.Windows.Forms.Button();
            this.btnEditLanguage = new System.Windows.Forms.Button();
            this.panTranslationButtons = new wyDay.Controls.FocusContainer();
            this.btnDiscardLangTemp = new System.Windows.Forms.Button();
            this.btnApplyLangTemp = new System.Windows.Forms.Button();
            this.panRegistry = new wyDay.Controls.FocusContainer();
            this.btnRegBrowse = new System.Windows.Forms.Button();
            this.btnCancelRegChange = new System.Windows.Forms.Button();
            this.treeRegistry = new VistaApi.TreeView();
            this.btnApplyRegChange = new System.Windows.Forms.Button();
            this.lblBaseKey = new System.Windows.Forms.Label();
            this.btnEditRegMod = new System.Windows.Forms.Button();
            this.comboRegBaseKey = new System.Windows.Forms.ComboBox();
            this.btnRemoveRegMod = new System.Windows.Forms.Button();
            this.lblSubKey = new System.Windows.Forms.Label();
            this.txtRegSubKey = new wyDay.Controls.PromptedTextBox();
            this.btnAddRegMod = new System.Windows.Forms.Button();
            this.lblRegAction = new System.Windows.Forms.Label();
            this.txtRegValueData = new wyDay.Controls.NumericFilterTextBox();
            this.comboRegAction = new System.Windows.Forms.ComboBox();
            this.lblValueData = new System.Windows.Forms.Label();
            this.lblValueType = new System.Windows.Forms.Label();
            this.txtRegValueName = new System.Windows.Forms.TextBox();
            this.comboRegValueType = new System.Windows.Forms.ComboBox();
            this.lblValueName = new System.Windows.Forms.Label();
            this.panGeneralInfo = new wyDay.Controls.FocusContainer();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panUpdateFilesFolders = new wyDay.Controls.FocusContainer();
            this.txtFandF_LocalPath = new System.Windows.Forms.TextBox();
            this.panShortcutInfo = new wyDay.Controls.FocusContainer();
            this.cmbShortcutWindowStyle = new System.Windows.Forms.ComboBox();
            this.txtShortcutDescription = new System.Windows.Forms.TextBox();
            this.txtShortcutWorkingDir = new System.Windows.Forms.TextBox();
            this.lblShortcutDescription = new System.Windows.Forms.Label();
            this.lblShortcutWindowStyle = new System.Windows.Forms.Label();
            this.lblShortcutWorkingDir = new System.Windows.Forms.Label();
            this.btnShortcutMoreLess = new System.Windows.Forms.Button();
            this.btnRemoveFileFolder = new System.Windows.Forms.Button();
            this.treeFiles = new VistaApi.TreeView();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.panFileExtended = new wyDay.Controls.FocusContainer();
            this.txtFandF_Switches = new System.Windows.Forms.TextBox();
            this.chkWaitForExecution = new System.Windows.Forms.CheckBox();
            this.radioAfterUpdate = new System.Windows.Forms.RadioButton();
            this.radioBeforeUpdate = new System.Windows.Forms.RadioButton();
            this.chkExecuteFile = new System.Windows.Forms.CheckBox();
            this.lblCommandLineSwitches = new System.Windows.Forms.Label();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.lblFandF_Filename = new System.Windows.Forms.Label();
            this.txtFandF_Filename = new wyDay.Controls.FilenameTextBox();
            this.lblFandF_LocalPath = new System.Windows.Forms.Label();
            this.panClientTheme = new wyDay.Controls.FocusContainer();
            this.grpNewTheme = new wyDay.Controls.SlimBox();
            this.chkThemeHideHeaderDiv = new System.Windows.Forms.CheckBox();
            this.lblHeaderTitle = new System.Windows.Forms.Label();
            this.lblHeaderTextColor = new System.Windows.Forms.Label();
            this.cmbHeaderTextColor = new System.Windows.Forms.ComboBox();
            this.lblHeaderTextIndent = new System.Windows.Forms.Label();
            this.txtHeaderTextIndent = new wyDay.Controls.NumericFilterTextBox();
            this.lblThemeName = new System.Windows.Forms.Label();
            this.btnDiscardTheme = new System.Windows.Forms.Button();
            this.lblHeaderAlign = new System.Windows.Forms.Label();
            this.lblSideImg = new System.Windows.Forms.Label();
            this.txtThemeName = new System.Windows.Forms.TextBox();
            this.btnAddApplyTheme = new System.Windows.Forms.Button();
            this.cmbHeaderAlign = new System.Windows.Forms.ComboBox();
            this.lblTopImg = new System.Windows.Forms.Label();
            this.btnBrowseTopImg = new System.Windows.Forms.Button();
            this.txtTopImg = new wyDay.Controls.PromptedTextBox();
            this.txtSideImg = new wyDay.Controls.PromptedTextBox();
            this.btnBrowseSideImg = new System.Windows.Forms.Button();
            this.btnRemoveTheme = new System.Windows.Forms.Button();
            this.overlayHeader = new norleVo.Common.OverlayPreview(this.components);
            this.btnEditTheme = new System.Windows.Forms.Button();
            this.cmbThemes = new System.Windows.Forms.ComboBox();
            this.overlayWelcome = new norleVo.Common.OverlayPreview(this.components);
            this.lblThemeChoose = new System.Windows.Forms.Label();
            this.btnNewTheme = new System.Windows.Forms.Button();
            this.RevisionsTabStrip = new wyDay.Controls.TabStrip(this.components);
            this.lblUpdateDesignerTitle = new wyDay.Controls.TitleLabel();
            this.designerToolbox = new wyDay.Controls.IupToolbox(this.components);
            this.pageStart = new wyDay.Controls.FocusContainer();
            this.boxProfInfo = new wyDay.Controls.RoundBox();
            this.linkLearnnorleVo = new wyDay.Controls.LinkLabel2();
            this.linkBuynorleVo = new wyDay.Controls.LinkLabel2();
            this.linkEnterProductKey = new wyDay.Controls.LinkLabel2();
            this.ProjectHistoryList = new wyDay.Controls.HistoryList(this.components);
            this.btnOpenProject = new wyDay.Controls.HistoryItem();
            this.btnNewProject = new wyDay.Controls.HistoryItem();
            this.ProjectsTabStrip = new wyDay.Controls.TabStrip(this.components);
            this.mnuRevision = new System.Windows.Forms.ContextMenu();
            this.mnuAddNewVersion = new System.Windows.Forms.MenuItem();
            this.mnuRemoveVerison = new System.Windows.Forms.MenuItem();
            this.statusPanel = new wyDay.Controls.StatusPanel(this.components);
            this.progress = new System.Windows.Forms.ProgressBar();
            this.btnCancelWorkQue = new System.Windows.Forms.Button();
            this.btnStatusHide = new System.Windows.Forms.Button();
            this.btnStatusDetails = new System.Windows.Forms.Button();
            this.vistaMenu = new wyDay.Controls.VistaMenu(this.components);
            this.toolStrip1.SuspendLayout();
            this.pageContainer.SuspendLayout();
            this.panelContainsAll.SuspendLayout();
            this.pageDesigner.SuspendLayout();
            this.panUploadFiles.SuspendLayout();
            this.grpFTP.SuspendLayout();
            this.panBuildUpdate.SuspendLayout();
            this.panBuildClient.SuspendLayout();
            this.panNewUpdateInfo.SuspendLayout();
            this.panClientLanguage.SuspendLayout();
            this.panTranslationFields.SuspendLayout();
            this.panTranslationTop.SuspendLayout();
            this.panTranslationButtons.SuspendLayout();
            this.panRegistry.SuspendLayout();
            this.panGeneralInfo.SuspendLayout();
            this.panUpdateFilesFolders.SuspendLayout();
            this.panShortcutInfo.SuspendLayout();
            this.panFileExtended.SuspendLayout();
            this.panClientTheme.SuspendLayout();
            this.grpNewTheme.SuspendLayout();
            this.pageStart.SuspendLayout();
            this.boxProfInfo.SuspendLayout();
            this.ProjectHistoryList.SuspendLayout();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolbarButton,
            this.openToolbarButton,
            this.saveToolbarButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(623, 25);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // newToolbarButton
            // 
            this.newToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolbarButton.Image = global::norleVo.Designer.Properties.Resources._new;
            this.newToolbarButton.Name = "newToolbarButton";
            this.newToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.newToolbarButton.Text = "New Project (Ctrl+N)";
            this.newToolbarButton.Click += new System.EventHandler(this.NewProject);
            // 
            // openToolbarButton
            // 
            this.openToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolbarButton.Image = global::norleVo.Designer.Properties.Resources.open;
            this.openToolbarButton.Name = "openToolbarButton";
            this.openToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.openToolbarButton.Text = "Open Project... (Ctrl+O)";
            this.openToolbarButton.Click += new System.EventHandler(this.OpenProject_Click);
            // 
            // saveToolbarButton
            // 
            this.saveToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolbarButton.Enabled = false;
            this.saveToolbarButton.Image = global::norleVo.Designer.Properties.Resources.save;
            this.saveToolbarButton.Name = "saveToolbarButton";
            this.saveToolbarButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolbarButton.Text = "Save (Ctrl+S)";
            this.saveToolbarButton.Click += new System.EventHandler(this.SaveProject_Click);
            // 
            // mnuUpload
            // 
            this.mnuUpload.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuUploadBoth,
            this.mnuUploadUpdate,
            this.mnuUploadServer});
            // 
            // mnuUploadBoth
            // 
            this.mnuUploadBoth.Checked = true;
            this.mnuUploadBoth.Index = 0;
            this.mnuUploadBoth.RadioCheck = true;
            this.mnuUploadBoth.Text = "both Update && Server files";
            this.mnuUploadBoth.Click += new System.EventHandler(this.mnuUpload_Click);
            // 
            // mnuUploadUpdate
            // 
            this.mnuUploadUpdate.Index = 1;
            this.mnuUploadUpdate.RadioCheck = true;
            this.mnuUploadUpdate.Text = "just Update file";
            this.mnuUploadUpdate.Click += new System.EventHandler(this.mnuUpload_Click);
            // 
            // mnuUploadServer
            // 
            this.mnuUploadServer.Index = 2;
            this.mnuUploadServer.RadioCheck = true;
            this.mnuUploadServer.Text = "just Server file";
            this.mnuUploadServer.Click += new System.EventHandler(this.mnuUpload_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuTools,
            this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewProject,
            this.mnuOpenProject,
            this.menuItem14,
            this.mnuCloseProject,
            this.mnuSave,
            this.menuItem6,
            this.mnuProperties,
            this.menuItem16,
            this.mnuExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuNewProject
            // 
            this.vistaMenu.SetImage(this.mnuNewProject, global::norleVo.Designer.Properties.Resources._new);
            this.mnuNewProject.Index = 0;
            this.mnuNewProject.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuNewProject.Text = "&New Project";
            this.mnuNewProject.Click += new System.EventHandler(this.NewProject);
            // 
            // mnuOpenProject
            // 
            this.vistaMenu.SetImage(this.mnuOpenProject, global::norleVo.Designer.Properties.Resources.open);
            this.mnuOpenProject.Index = 1;
            this.mnuOpenProject.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.mnuOpenProject.Text = "&Open Project...";
            this.mnuOpenProject.Click += new System.EventHandler(this.OpenProject_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 2;
            this.menuItem14.Text = "-";
            // 
            // mnuCloseProject
            // 
            this.mnuCloseProject.Enabled = false;
            this.mnuCloseProject.Index = 3;
            this.mnuCloseProject.Text = "&Close";
            this.mnuCloseProject.Click += new System.EventHandler(this.closeMenuItem_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.vistaMenu.SetImage(this.mnuSave, global::norleVo.Designer.Properties.Resources.save);
            this.mnuSave.Index = 4;
            this.mnuSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.SaveProject_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "-";
            // 
            // mnuProperties
            // 
            this.mnuProperties.Index = 6;
            this.mnuProperties.Text = "&Properties";
            this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 7;
            this.menuItem16.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 8;
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuUndo,
            this.mnuRedo});
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Enabled = false;
            this.vistaMenu.SetImage(this.mnuUndo, ((System.Drawing.Image)(resources.GetObject("mnuUndo.Image"))));
            this.mnuUndo.Index = 0;
            this.mnuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.mnuUndo.Text = "&Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Enabled = false;
            this.vistaMenu.SetImage(this.mnuRedo, ((System.Drawing.Image)(resources.GetObject("mnuRedo.Image"))));
            this.mnuRedo.Index = 1;
            this.mnuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.mnuRedo.Text = "&Redo";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.Index = 2;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDesignerOptions});
            this.mnuTools.Text = "&Tools";
            // 
            // mnuDesignerOptions
            // 
            this.mnuDesignerOptions.Index = 0;
            this.mnuDesignerOptions.Text = "Designer &Options";
            this.mnuDesignerOptions.Click += new System.EventHandler(this.mnuDesignerOptions_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 3;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCheckUpdates,
            this.mnuSerialNumber,
            this.menuItem10,
            this.mnuOnlineHelp,
            this.mnuAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuCheckUpdates
            // 
            this.vistaMenu.SetImage(this.mnuCheckUpdates, ((System.Drawing.Image)(resources.GetObject("mnuCheckUpdates.Image"))));
            this.mnuCheckUpdates.Index = 0;
            this.mnuCheckUpdates.RadioCheck = true;
            this.mnuCheckUpdates.Text = "&Check for updates";
            this.mnuCheckUpdates.Click += new System.EventHandler(this.updatesMenuItem_Click);
            // 
            // mnuSerialNumber
            // 
            this.vistaMenu.SetImage(this.mnuSerialNumber, global::norleVo.Designer.Properties.Resources.register_16);
            this.mnuSerialNumber.Index = 1;
            this.mnuSerialNumber.Text = "Enter &Product Key...";
            this.mnuSerialNumber.Click += new System.EventHandler(this.mnuSerialNumber_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "-";
            // 
            // mnuOnlineHelp
            // 
            this.vistaMenu.SetImage(this.mnuOnlineHelp, ((System.Drawing.Image)(resources.GetObject("mnuOnlineHelp.Image"))));
            this.mnuOnlineHelp.Index = 3;
            this.mnuOnlineHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.mnuOnlineHelp.Text = "Online &Help";
            this.mnuOnlineHelp.Click += new System.EventHandler(this.helpContentsMenuItem_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 4;
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // mnuRegistry
            // 
            this.mnuRegistry.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewRegistry,
            this.menuItem2,
            this.mnuExpandSubkey,
            this.menuItem3,
            this.mnuRemoveReg,
            this.mnuEditRegistry});
            // 
            // mnuNewRegistry
            // 
            this.vistaMenu.SetImage(this.mnuNewRegistry, global::norleVo.Designer.Properties.Resources.list_add);
            this.mnuNewRegistry.Index = 0;
            this.mnuNewRegistry.Text = "New registry change in subkey";
            this.mnuNewRegistry.Click += new System.EventHandler(this.mnuNewRegistry_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // mnuExpandSubkey
            // 
            this.vistaMenu.SetImage(this.mnuExpandSubkey, ((System.Drawing.Image)(resources.GetObject("mnuExpandSubkey.Image"))));
            this.mnuExpandSubkey.Index = 2;
            this.mnuExpandSubkey.Text = "Expand subkey";
            this.mnuExpandSubkey.Click += new System.EventHandler(this.mnuExpandSubkey_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            this.menuItem3.Text = "-";
            // 
            // mnuRemoveReg
            // 
            this.vistaMenu.SetImage(this.mnuRemoveReg, global::norleVo.Designer.Properties.Resources.list_remove);
            this.mnuRemoveReg.Index = 4;
            this.mnuRemoveReg.Text = "Delete registry change";
            this.mnuRemoveReg.Click += new System.EventHandler(this.btnRemoveRegMod_Click);
            // 
            // mnuEditRegistry
            // 
            this.vistaMenu.SetImage(this.mnuEditRegistry, global::norleVo.Designer.Properties.Resources.rename);
            this.mnuEditRegistry.Index = 5;
            this.mnuEditRegistry.Text = "Edit registry change";
            this.mnuEditRegistry.Click += new System.EventHandler(this.btnEditRegMod_Click);
            // 
            // mnuSites
            // 
            this.mnuSites.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddNewSite,
            this.mnuEditSite,
            this.mnuMoveUp,
            this.mnuMoveDown,
            this.menuItem4,
            this.mnuRemoveSite});
            // 
            // mnuAddNewSite
            // 
            this.vistaMenu.SetImage(this.mnuAddNewSite, global::norleVo.Designer.Properties.Resources.list_add);
            this.mnuAddNewSite.Index = 0;
            this.mnuAddNewSite.Text = "Add new site";
            this.mnuAddNewSite.Click += new System.EventHandler(this.addNewSiteMenu_Click);
            // 
            // mnuEditSite
            // 
            this.vistaMenu.SetImage(this.mnuEditSite, global::norleVo.Designer.Properties.Resources.rename);
            this.mnuEditSite.Index = 1;
            this.mnuEditSite.Text = "Edit site";
            this.mnuEditSite.Click += new System.EventHandler(this.editSiteMenu_Click);
            // 
            // mnuMoveUp
            // 
            this.vistaMenu.SetImage(this.mnuMoveUp, global::norleVo.Designer.Properties.Resources.move_up);
            this.mnuMoveUp.Index = 2;
            this.mnuMoveUp.Text = "Move up";
            this.mnuMoveUp.Click += new System.EventHandler(this.moveUpMenu_Click);
            // 
            // mnuMoveDown
            // 
            this.vistaMenu.SetImage(this.mnuMoveDown, global::norleVo.Designer.Properties.Resources.move_down);
            this.mnuMoveDown.Index = 3;
            this.mnuMoveDown.Text = "Move down";
            this.mnuMoveDown.Click += new System.EventHandler(this.moveDownMenu_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 4;
            this.menuItem4.Text = "-";
            // 
            // mnuRemoveSite
            // 
            this.vistaMenu.SetImage(this.mnuRemoveSite, global::norleVo.Designer.Properties.Resources.list_remove);
            this.mnuRemoveSite.Index = 5;
            this.mnuRemoveSite.Text = "Delete site";
            this.mnuRemoveSite.Click += new System.EventHandler(this.removeSiteMenu_Click);
            // 
            // mnuTreeFiles
            // 
            this.mnuTreeFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddFiles,
            this.mnuAddFolder,
            this.mnuNewFolder,
            this.menuItem5,
            this.mnuCreateShortcut,
            this.mnuRemoveFile,
            this.mnuRenameFile});
            // 
            // mnuAddFiles
            // 
            this.vistaMenu.SetImage(this.mnuAddFiles, global::norleVo.Designer.Properties.Resources.add_files);
            this.mnuAddFiles.Index = 0;
            this.mnuAddFiles.Text = "Add Files";
            this.mnuAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // mnuAddFolder
            // 
            this.vistaMenu.SetImage(this.mnuAddFolder, global::norleVo.Designer.Properties.Resources.add_folder);
            this.mnuAddFolder.Index = 1;
            this.mnuAddFolder.Text = "Add Folder";
            this.mnuAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // mnuNewFolder
            // 
            this.vistaMenu.SetImage(this.mnuNewFolder, global::norleVo.Designer.Properties.Resources.new_folder);
            this.mnuNewFolder.Index = 2;
            this.mnuNewFolder.Text = "New Folder";
            this.mnuNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            this.menuItem5.Text = "-";
            // 
            // mnuCreateShortcut
            // 
            this.mnuCreateShortcut.Index = 4;
            this.mnuCreateShortcut.Text = "Create Shortcut";
            this.mnuCreateShortcut.Click += new System.EventHandler(this.mnuCreateShortcut_Click);
            // 
            // mnuRemoveFile
            // 
            this.vistaMenu.SetImage(this.mnuRemoveFile, global::norleVo.Designer.Properties.Resources.list_remove);
            this.mnuRemoveFile.Index = 5;
            this.mnuRemoveFile.Text = "Delete";
            this.mnuRemoveFile.Click += new System.EventHandler(this.btnRemoveFileFolder_Click);
            // 
            // mnuRenameFile
            // 
            this.vistaMenu.SetImage(this.mnuRenameFile, global::norleVo.Designer.Properties.Resources.rename);
            this.mnuRenameFile.Index = 6;
            this.mnuRenameFile.Text = "Rename";
            this.mnuRenameFile.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // pageContainer
            // 
            this.pageContainer.Controls.Add(this.panelContainsAll);
            this.pageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageContainer.Location = new System.Drawing.Point(0, 0);
            this.pageContainer.Name = "pageContainer";
            this.pageContainer.Size = new System.Drawing.Size(623, 498);
            this.pageContainer.TabIndex = 0;
            // 
            // panelContainsAll
            // 
            this.panelContainsAll.Controls.Add(this.pageDesigner);
            this.panelContainsAll.Controls.Add(this.pageStart);
            this.panelContainsAll.Controls.Add(this.ProjectsTabStrip);
            this.panelContainsAll.Controls.Add(this.toolStrip1);
            this.panelContainsAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainsAll.Location = new System.Drawing.Point(0, 0);
            this.panelContainsAll.Name = "panelContainsAll";
            this.panelContainsAll.Size = new System.Drawing.Size(623, 498);
            this.panelContainsAll.TabIndex = 2;
            // 
            // pageDesigner
            // 
            this.pageDesigner.Controls.Add(this.panUploadFiles);
            this.pageDesigner.Controls.Add(this.panBuildUpdate);
            this.pageDesigner.Controls.Add(this.panBuildClient);
            this.pageDesigner.Controls.Add(this.panNewUpdateInfo);
            this.pageDesigner.Controls.Add(this.panClientLanguage);
            this.pageDesigner.Controls.Add(this.panRegistry);
            this.pageDesigner.Controls.Add(this.panGeneralInfo);
            this.pageDesigner.Controls.Add(this.panUpdateFilesFolders);
            this.pageDesigner.Controls.Add(this.panClientTheme);
            this.pageDesigner.Controls.Add(this.RevisionsTabStrip);
            this.pageDesigner.Controls.Add(this.lblUpdateDesignerTitle);
            this.pageDesigner.Controls.Add(this.designerToolbox);
            this.pageDesigner.Location = new System.Drawing.Point(19, 117);
            this.pageDesigner.Name = "pageDesigner";
            this.pageDesigner.Size = new System.Drawing.Size(458, 343);
            this.pageDesigner.TabIndex = 1;
            this.pageDesigner.Visible = false;
            // 
            // panUploadFiles
            // 
            this.panUploadFiles.Controls.Add(this.grpFTP);
            this.panUploadFiles.Controls.Add(this.btnUploadFiles);
            this.panUploadFiles.Controls.Add(this.lstFTPUploadSites);
            this.panUploadFiles.Controls.Add(this.btnNewFTPUploadSite);
            this.panUploadFiles.Controls.Add(this.btnRemoveFTPUploadSite);
            this.panUploadFiles.Controls.Add(this.btnEditFTPUploadSite);
            this.panUploadFiles.Controls.Add(this.lblStatusUpload);
            this.panUploadFiles.Location = new System.Drawing.Point(109, 272);
            this.panUploadFiles.Name = "panUploadFiles";
            this.panUploadFiles.Size = new System.Drawing.Size(54, 40);
            this.panUploadFiles.TabIndex = 8;
            this.panUploadFiles.Visible = false;
            this.panUploadFiles.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // grpFTP
            // 
            this.grpFTP.BackColor = System.Drawing.SystemColors.Control;
            this.grpFTP.Controls.Add(this.btnFTPDisconnect);
            this.grpFTP.Controls.Add(this.lblFTPConnectedAs);
            this.grpFTP.Controls.Add(this.lblFTPDir);
            this.grpFTP.Controls.Add(this.listFTP);
            this.grpFTP.Controls.Add(this.btnFTPNewFolder);
            this.grpFTP.Controls.Add(this.btnDiscardFTPUploadSite);
            this.grpFTP.Controls.Add(this.btnAddFTPUploadSite);
            this.grpFTP.Controls.Add(this.txtFTPAddress);
            this.grpFTP.Controls.Add(this.lblFTPAddress);
            this.grpFTP.Controls.Add(this.txtFTPDirectory);
            this.grpFTP.Controls.Add(this.btnFTPConnect);
            this.grpFTP.Controls.Add(this.btnFTPUp);
            this.grpFTP.Controls.Add(this.txtFTPUsername);
            this.grpFTP.Controls.Add(this.txtFTPPassword);
            this.grpFTP.Controls.Add(this.lblFTPUser);
            this.grpFTP.Controls.Add(this.lblFTPPass);
            this.grpFTP.Location = new System.Drawing.Point(15, 143);
            this.grpFTP.Name = "grpFTP";
            this.grpFTP.Size = new System.Drawing.Size(495, 280);
            this.grpFTP.TabIndex = 6;
            this.grpFTP.Visible = false;
            // 
            // btnFTPDisconnect
            // 
            this.btnFTPDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFTPDisconnect.AutoSize = true;
            this.btnFTPDisconnect.Location = new System.Drawing.Point(426, 24);
            this.btnFTPDisconnect.Name = "btnFTPDisconnect";
            this.btnFTPDisconnect.Size = new System.Drawing.Size(69, 23);
            this.btnFTPDisconnect.TabIndex = 18;
            this.btnFTPDisconnect.Text = "Disconnect";
            this.btnFTPDisconnect.UseVisualStyleBackColor = true;
            this.btnFTPDisconnect.Click += new System.EventHandler(this.btnFTPDisconnect_Click);
            // 
            // lblFTPConnectedAs
            // 
            this.lblFTPConnectedAs.AutoSize = true;
            this.lblFTPConnectedAs.Location = new System.Drawing.Point(0, 36);
            this.lblFTPConnectedAs.Name = "lblFTPConnectedAs";
            this.lblFTPConnectedAs.Size = new System.Drawing.Size(0, 13);
            this.lblFTPConnectedAs.TabIndex = 17;
            // 
            // lblFTPDir
            // 
            this.lblFTPDir.AutoSize = true;
            this.lblFTPDir.Location = new System.Drawing.Point(0, 63);
            this.lblFTPDir.Name = "lblFTPDir";
            this.lblFTPDir.Size = new System.Drawing.Size(55, 13);
            this.lblFTPDir.TabIndex = 16;
            this.lblFTPDir.Text = "Directory:";
            // 
            // listFTP
            // 
            this.listFTP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFilename,
            this.colModified});
            this.listFTP.FullRowSelect = true;
            this.listFTP.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listFTP.HideSelection = false;
            this.listFTP.LabelEdit = true;
            this.listFTP.Location = new System.Drawing.Point(0, 87);
            this.listFTP.MultiSelect = false;
            this.listFTP.Name = "listFTP";
            this.listFTP.Size = new System.Drawing.Size(421, 153);
            this.listFTP.TabIndex = 6;
            this.listFTP.UseCompatibleStateImageBehavior = false;
            this.listFTP.View = System.Windows.Forms.View.Details;
            this.listFTP.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listFTP_AfterLabelEdit);
            this.listFTP.DoubleClick += new System.EventHandler(this.listFTP_DoubleClick);
            // 
            // colFilename
            // 
            this.colFilename.Text = "Filename";
            this.colFilename.Width = 260;
            // 
            // colModified
            // 
            this.colModified.Text = "Last modified";
            this.colModified.Width = 108;
            // 
            // btnFTPNewFolder
            // 
            this.btnFTPNewFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFTPNewFolder.AutoSize = true;
            this.btnFTPNewFolder.Image = global::norleVo.Designer.Properties.Resources.new_folder;
            this.btnFTPNewFolder.Location = new System.Drawing.Point(408, 53);
            this.btnFTPNewFolder.Name = "btnFTPNewFolder";
            this.btnFTPNewFolder.Size = new System.Drawing.Size(87, 27);
            this.btnFTPNewFolder.TabIndex = 5;
            this.btnFTPNewFolder.Text = "New Folder";
            this.btnFTPNewFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFTPNewFolder.Click += new System.EventHandler(this.btnFTPNewFolder_Click);
            // 
            // btnDiscardFTPUploadSite
            // 
            this.btnDiscardFTPUploadSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscardFTPUploadSite.AutoSize = true;
            this.btnDiscardFTPUploadSite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDiscardFTPUploadSite.Image = global::norleVo.Designer.Properties.Resources.discard_changes;
            this.btnDiscardFTPUploadSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDiscardFTPUploadSite.Location = new System.Drawing.Point(382, 245);
            this.btnDiscardFTPUploadSite.Name = "btnDiscardFTPUploadSite";
            this.btnDiscardFTPUploadSite.Size = new System.Drawing.Size(113, 23);
            this.btnDiscardFTPUploadSite.TabIndex = 8;
            this.btnDiscardFTPUploadSite.Text = "Discard Changes";
            this.btnDiscardFTPUploadSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDiscardFTPUploadSite.Click += new System.EventHandler(this.btnCancelFTPUploadSite_Click);
            // 
            // btnAddFTPUploadSite
            // 
            this.btnAddFTPUploadSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFTPUploadSite.AutoSize = true;
            this.btnAddFTPUploadSite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddFTPUploadSite.Image = global::norleVo.Designer.Properties.Resources.accept_changes;
            this.btnAddFTPUploadSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFTPUploadSite.Location = new System.Drawing.Point(307, 245);
            this.btnAddFTPUploadSite.Name = "btnAddFTPUploadSite";
            this.btnAddFTPUploadSite.Size = new System.Drawing.Size(73, 23);
            this.btnAddFTPUploadSite.TabIndex = 7;
            this.btnAddFTPUploadSite.Text = "Add Site";
            this.btnAddFTPUploadSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddFTPUploadSite.Click += new System.EventHandler(this.btnAddFTPUploadSite_Click);
            // 
            // txtFTPAddress
            // 
            this.txtFTPAddress.Location = new System.Drawing.Point(61, 33);
            this.txtFTPAddress.Name = "txtFTPAddress";
            this.txtFTPAddress.PromptText = "ftp.example.com";
            this.txtFTPAddress.Size = new System.Drawing.Size(210, 21);
            this.txtFTPAddress.TabIndex = 0;
            // 
            // lblFTPAddress
            // 
            this.lblFTPAddress.AutoSize = true;
            this.lblFTPAddress.Location = new System.Drawing.Point(0, 36);
            this.lblFTPAddress.Name = "lblFTPAddress";
            this.lblFTPAddress.Size = new System.Drawing.Size(50, 13);
            this.lblFTPAddress.TabIndex = 12;
            this.lblFTPAddress.Text = "Address:";
            // 
            // txtFTPDirectory
            // 
            this.txtFTPDirectory.Location = new System.Drawing.Point(61, 60);
            this.txtFTPDirectory.Name = "txtFTPDirectory";
            this.txtFTPDirectory.PromptText = "/path/to/updates/";
            this.txtFTPDirectory.Size = new System.Drawing.Size(210, 21);
            this.txtFTPDirectory.TabIndex = 3;
            this.txtFTPDirectory.Text = "/";
            this.txtFTPDirectory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFTPDirectory_KeyUp);
            // 
            // btnFTPConnect
            // 
            this.btnFTPConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFTPConnect.AutoSize = true;
            this.btnFTPConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnFTPConnect.Image = ((System.Drawing.Image)(resources.GetObject("btnFTPConnect.Image")));
            this.btnFTPConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFTPConnect.Location = new System.Drawing.Point(422, 86);
            this.btnFTPConnect.Name = "btnFTPConnect";
            this.btnFTPConnect.Size = new System.Drawing.Size(73, 23);
            this.btnFTPConnect.TabIndex = 3;
            this.btnFTPConnect.Text = "Connect";
            this.btnFTPConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFTPConnect.Click += new System.EventHandler(this.btnFTPConnect_Click);
            // 
            // btnFTPUp
            // 
            this.btnFTPUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFTPUp.Image = ((System.Drawing.Image)(resources.GetObject("btnFTPUp.Image")));
            this.btnFTPUp.Location = new System.Drawing.Point(378, 53);
            this.btnFTPUp.Name = "btnFTPUp";
            this.btnFTPUp.Size = new System.Drawing.Size(27, 27);
            this.btnFTPUp.TabIndex = 4;
            this.btnFTPUp.Click += new System.EventHandler(this.btnFTPUp_Click);
            // 
            // txtFTPUsername
            // 
            this.txtFTPUsername.Location = new System.Drawing.Point(351, 33);
            this.txtFTPUsername.Name = "txtFTPUsername";
            this.txtFTPUsername.Size = new System.Drawing.Size(141, 21);
            this.txtFTPUsername.TabIndex = 1;
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFTPPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFTPPassword.Location = new System.Drawing.Point(351, 59);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.Size = new System.Drawing.Size(141, 21);
            this.txtFTPPassword.TabIndex = 2;
            this.txtFTPPassword.UseSystemPasswordChar = true;
            // 
            // lblFTPUser
            // 
            this.lblFTPUser.AutoSize = true;
            this.lblFTPUser.Location = new System.Drawing.Point(286, 36);
            this.lblFTPUser.Name = "lblFTPUser";
            this.lblFTPUser.Size = new System.Drawing.Size(59, 13);
            this.lblFTPUser.TabIndex = 7;
            this.lblFTPUser.Text = "Username:";
            // 
            // lblFTPPass
            // 
            this.lblFTPPass.AutoSize = true;
            this.lblFTPPass.Location = new System.Drawing.Point(286, 63);
            this.lblFTPPass.Name = "lblFTPPass";
            this.lblFTPPass.Size = new System.Drawing.Size(57, 13);
            this.lblFTPPass.TabIndex = 9;
            this.lblFTPPass.Text = "Password:";
            // 
            // btnUploadFiles
            // 
            this.btnUploadFiles.AutoSize = true;
            this.btnUploadFiles.Location = new System.Drawing.Point(15, 111);
            this.btnUploadFiles.Name = "btnUploadFiles";
            this.btnUploadFiles.Size = new System.Drawing.Size(93, 25);
            this.btnUploadFiles.SplitMenu = this.mnuUpload;
            this.btnUploadFiles.TabIndex = 44;
            this.btnUploadFiles.Text = "Upload files";
            this.btnUploadFiles.UseVisualStyleBackColor = true;
            this.btnUploadFiles.Click += new System.EventHandler(this.btnUploadFiles_Click);
            // 
            // lstFTPUploadSites
            // 
            this.lstFTPUploadSites.AllowDrop = true;
            this.lstFTPUploadSites.FullRowSelect = true;
            this.lstFTPUploadSites.HideSelection = false;
            this.lstFTPUploadSites.HotTracking = true;
            this.lstFTPUploadSites.Location = new System.Drawing.Point(15, 8);
            this.lstFTPUploadSites.Name = "lstFTPUploadSites";
            this.lstFTPUploadSites.ShowLines = false;
            this.lstFTPUploadSites.ShowNodeToolTips = true;
            this.lstFTPUploadSites.ShowRootLines = false;
            this.lstFTPUploadSites.Size = new System.Drawing.Size(280, 74);
            this.lstFTPUploadSites.TabIndex = 0;
            this.lstFTPUploadSites.DoubleClick += new System.EventHandler(this.lstFTPUploadSites_DoubleClick);
            this.lstFTPUploadSites.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstFTPUploadSites_MouseUp);
            this.lstFTPUploadSites.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstFTPUploadSites_AfterSelect);
            this.lstFTPUploadSites.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstFTPUploadSites_KeyUp);
            this.lstFTPUploadSites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstFTPUploadSites_KeyDown);
            // 
            // btnNewFTPUploadSite
            // 
            this.btnNewFTPUploadSite.AutoSize = true;
            this.btnNewFTPUploadSite.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnNewFTPUploadSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewFTPUploadSite.Location = new System.Drawing.Point(301, 8);
            this.btnNewFTPUploadSite.Name = "btnNewFTPUploadSite";
            this.btnNewFTPUploadSite.Size = new System.Drawing.Size(95, 24);
            this.btnNewFTPUploadSite.TabIndex = 1;
            this.btnNewFTPUploadSite.Text = "Add new site";
            this.btnNewFTPUploadSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewFTPUploadSite.Click += new System.EventHandler(this.btnAddNewFTPUploadSite_Click);
            // 
            // btnRemoveFTPUploadSite
            // 
            this.btnRemoveFTPUploadSite.AutoSize = true;
            this.btnRemoveFTPUploadSite.Enabled = false;
            this.btnRemoveFTPUploadSite.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveFTPUploadSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveFTPUploadSite.Location = new System.Drawing.Point(301, 58);
            this.btnRemoveFTPUploadSite.Name = "btnRemoveFTPUploadSite";
            this.btnRemoveFTPUploadSite.Size = new System.Drawing.Size(95, 24);
            this.btnRemoveFTPUploadSite.TabIndex = 3;
            this.btnRemoveFTPUploadSite.Text = "Delete site";
            this.btnRemoveFTPUploadSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveFTPUploadSite.Click += new System.EventHandler(this.btnRemoveFTPUploadSite_Click);
            // 
            // btnEditFTPUploadSite
            // 
            this.btnEditFTPUploadSite.AutoSize = true;
            this.btnEditFTPUploadSite.Enabled = false;
            this.btnEditFTPUploadSite.Image = global::norleVo.Designer.Properties.Resources.rename;
            this.btnEditFTPUploadSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditFTPUploadSite.Location = new System.Drawing.Point(301, 33);
            this.btnEditFTPUploadSite.Name = "btnEditFTPUploadSite";
            this.btnEditFTPUploadSite.Size = new System.Drawing.Size(95, 24);
            this.btnEditFTPUploadSite.TabIndex = 2;
            this.btnEditFTPUploadSite.Text = "Edit site";
            this.btnEditFTPUploadSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditFTPUploadSite.Click += new System.EventHandler(this.btnEditFTPUploadSite_Click);
            // 
            // lblStatusUpload
            // 
            this.lblStatusUpload.AutoSize = true;
            this.lblStatusUpload.Location = new System.Drawing.Point(12, 95);
            this.lblStatusUpload.Name = "lblStatusUpload";
            this.lblStatusUpload.Size = new System.Drawing.Size(137, 13);
            this.lblStatusUpload.TabIndex = 43;
            this.lblStatusUpload.Text = "Press \'Upload files\' to begin";
            // 
            // panBuildUpdate
            // 
            this.panBuildUpdate.Controls.Add(this.lblUpdateStatus);
            this.panBuildUpdate.Controls.Add(this.linkOpenUpdateFolder);
            this.panBuildUpdate.Controls.Add(this.cmbVersionUpdateTo);
            this.panBuildUpdate.Controls.Add(this.cmbVersionUpdateFrom);
            this.panBuildUpdate.Controls.Add(this.lblUpdateDescr);
            this.panBuildUpdate.Controls.Add(this.txtUpdateSite);
            this.panBuildUpdate.Controls.Add(this.btnBuildUpdate);
            this.panBuildUpdate.Controls.Add(this.lstUpdateSiteMirrors);
            this.panBuildUpdate.Controls.Add(this.btnDownUpdateSite);
            this.panBuildUpdate.Controls.Add(this.btnUpUpdateSite);
            this.panBuildUpdate.Controls.Add(this.btnAddUpdateSite);
            this.panBuildUpdate.Controls.Add(this.btnRemoveUpdateSite);
            this.panBuildUpdate.Location = new System.Drawing.Point(91, 162);
            this.panBuildUpdate.Name = "panBuildUpdate";
            this.panBuildUpdate.Size = new System.Drawing.Size(111, 71);
            this.panBuildUpdate.TabIndex = 7;
            this.panBuildUpdate.Visible = false;
            this.panBuildUpdate.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.AutoSize = true;
            this.lblUpdateStatus.Location = new System.Drawing.Point(9, 238);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new System.Drawing.Size(149, 13);
            this.lblUpdateStatus.TabIndex = 42;
            this.lblUpdateStatus.Text = "The update built successfully.";
            this.lblUpdateStatus.Visible = false;
            // 
            // linkOpenUpdateFolder
            // 
            this.linkOpenUpdateFolder.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkOpenUpdateFolder.Location = new System.Drawing.Point(161, 238);
            this.linkOpenUpdateFolder.Name = "linkOpenUpdateFolder";
            this.linkOpenUpdateFolder.Size = new System.Drawing.Size(148, 14);
            this.linkOpenUpdateFolder.TabIndex = 9;
            this.linkOpenUpdateFolder.Text = "Open the containing folder...";
            this.linkOpenUpdateFolder.Visible = false;
            this.linkOpenUpdateFolder.Click += new System.EventHandler(this.linkOpenUpdateFolder_Click);
            // 
            // cmbVersionUpdateTo
            // 
            this.cmbVersionUpdateTo.Items = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbVersionUpdateTo.Items")));
            this.cmbVersionUpdateTo.Location = new System.Drawing.Point(151, 168);
            this.cmbVersionUpdateTo.Name = "cmbVersionUpdateTo";
            this.cmbVersionUpdateTo.SelectedIndex = -1;
            this.cmbVersionUpdateTo.Size = new System.Drawing.Size(117, 24);
            this.cmbVersionUpdateTo.TabIndex = 7;
            this.cmbVersionUpdateTo.Text = "to ";
            this.cmbVersionUpdateTo.SelectedIndexChanged += new System.EventHandler(this.cmbVersionUpdateTo_SelectedIndexChanged);
            // 
            // cmbVersionUpdateFrom
            // 
            this.cmbVersionUpdateFrom.Items = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbVersionUpdateFrom.Items")));
            this.cmbVersionUpdateFrom.Location = new System.Drawing.Point(12, 168);
            this.cmbVersionUpdateFrom.Name = "cmbVersionUpdateFrom";
            this.cmbVersionUpdateFrom.SelectedIndex = -1;
            this.cmbVersionUpdateFrom.Size = new System.Drawing.Size(117, 24);
            this.cmbVersionUpdateFrom.TabIndex = 6;
            this.cmbVersionUpdateFrom.Text = "Create the update from ";
            this.cmbVersionUpdateFrom.SelectedIndexChanged += new System.EventHandler(this.cmbVersionUpdateFrom_SelectedIndexChanged);
            // 
            // lblUpdateDescr
            // 
            this.lblUpdateDescr.Location = new System.Drawing.Point(15, 8);
            this.lblUpdateDescr.Name = "lblUpdateDescr";
            this.lblUpdateDescr.Size = new System.Drawing.Size(388, 13);
            this.lblUpdateDescr.TabIndex = 34;
            this.lblUpdateDescr.Text = "Add a site (or sites) that will host the update file.";
            // 
            // txtUpdateSite
            // 
            this.txtUpdateSite.Location = new System.Drawing.Point(15, 39);
            this.txtUpdateSite.Name = "txtUpdateSite";
            this.txtUpdateSite.PromptText = "http://example.com/updates/%upd_filename%";
            this.txtUpdateSite.Size = new System.Drawing.Size(317, 21);
            this.txtUpdateSite.TabIndex = 0;
            this.txtUpdateSite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyDown);
            this.txtUpdateSite.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyUp);
            // 
            // btnBuildUpdate
            // 
            this.btnBuildUpdate.AutoSize = true;
            this.btnBuildUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBuildUpdate.Location = new System.Drawing.Point(12, 198);
            this.btnBuildUpdate.Name = "btnBuildUpdate";
            this.btnBuildUpdate.Size = new System.Drawing.Size(88, 27);
            this.btnBuildUpdate.TabIndex = 8;
            this.btnBuildUpdate.Text = "Build Update";
            this.btnBuildUpdate.Click += new System.EventHandler(this.btnBuildUpdate_Click);
            // 
            // lstUpdateSiteMirrors
            // 
            this.lstUpdateSiteMirrors.AllowDrop = true;
            this.lstUpdateSiteMirrors.FullRowSelect = true;
            this.lstUpdateSiteMirrors.HideSelection = false;
            this.lstUpdateSiteMirrors.HotTracking = true;
            this.lstUpdateSiteMirrors.LabelEdit = true;
            this.lstUpdateSiteMirrors.Location = new System.Drawing.Point(15, 66);
            this.lstUpdateSiteMirrors.Name = "lstUpdateSiteMirrors";
            this.lstUpdateSiteMirrors.ShowLines = false;
            this.lstUpdateSiteMirrors.ShowNodeToolTips = true;
            this.lstUpdateSiteMirrors.ShowRootLines = false;
            this.lstUpdateSiteMirrors.Size = new System.Drawing.Size(289, 86);
            this.lstUpdateSiteMirrors.TabIndex = 2;
            this.lstUpdateSiteMirrors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSiteMirrors_MouseDoubleClick);
            this.lstUpdateSiteMirrors.DragLeave += new System.EventHandler(this.treeFiles_DragLeave);
            this.lstUpdateSiteMirrors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.lstSiteMirrors_AfterLabelEdit);
            this.lstUpdateSiteMirrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstUpdateSiteMirrors_MouseUp);
            this.lstUpdateSiteMirrors.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstSiteMirrors_DragDrop);
            this.lstUpdateSiteMirrors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstSiteMirrors_AfterSelect);
            this.lstUpdateSiteMirrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSiteMirrors_MouseDown);
            this.lstUpdateSiteMirrors.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyUp);
            this.lstUpdateSiteMirrors.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.lstSiteMirrors_BeforeLabelEdit);
            this.lstUpdateSiteMirrors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyDown);
            this.lstUpdateSiteMirrors.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstSiteMirrors_ItemDrag);
            this.lstUpdateSiteMirrors.DragOver += new System.Windows.Forms.DragEventHandler(this.lstSiteMirrors_DragOver);
            // 
            // btnDownUpdateSite
            // 
            this.btnDownUpdateSite.Enabled = false;
            this.btnDownUpdateSite.Image = global::norleVo.Designer.Properties.Resources.move_down;
            this.btnDownUpdateSite.Location = new System.Drawing.Point(306, 93);
            this.btnDownUpdateSite.Name = "btnDownUpdateSite";
            this.btnDownUpdateSite.Size = new System.Drawing.Size(26, 26);
            this.btnDownUpdateSite.TabIndex = 4;
            this.btnDownUpdateSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownUpdateSite.Click += new System.EventHandler(this.btnDownSite_Click);
            // 
            // btnUpUpdateSite
            // 
            this.btnUpUpdateSite.Enabled = false;
            this.btnUpUpdateSite.Image = global::norleVo.Designer.Properties.Resources.move_up;
            this.btnUpUpdateSite.Location = new System.Drawing.Point(306, 66);
            this.btnUpUpdateSite.Name = "btnUpUpdateSite";
            this.btnUpUpdateSite.Size = new System.Drawing.Size(26, 26);
            this.btnUpUpdateSite.TabIndex = 3;
            this.btnUpUpdateSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpUpdateSite.Click += new System.EventHandler(this.btnUpSite_Click);
            // 
            // btnAddUpdateSite
            // 
            this.btnAddUpdateSite.AutoSize = true;
            this.btnAddUpdateSite.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnAddUpdateSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddUpdateSite.Location = new System.Drawing.Point(336, 36);
            this.btnAddUpdateSite.Name = "btnAddUpdateSite";
            this.btnAddUpdateSite.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAddUpdateSite.Size = new System.Drawing.Size(83, 24);
            this.btnAddUpdateSite.TabIndex = 1;
            this.btnAddUpdateSite.Text = "Add Site";
            this.btnAddUpdateSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddUpdateSite.Click += new System.EventHandler(this.btnAddSite_Click);
            // 
            // btnRemoveUpdateSite
            // 
            this.btnRemoveUpdateSite.Enabled = false;
            this.btnRemoveUpdateSite.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveUpdateSite.Location = new System.Drawing.Point(306, 126);
            this.btnRemoveUpdateSite.Name = "btnRemoveUpdateSite";
            this.btnRemoveUpdateSite.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveUpdateSite.TabIndex = 5;
            this.btnRemoveUpdateSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveUpdateSite.Click += new System.EventHandler(this.btnRemoveSite_Click);
            // 
            // panBuildClient
            // 
            this.panBuildClient.Controls.Add(this.lblClientStatus);
            this.panBuildClient.Controls.Add(this.linkOpenClientFolder);
            this.panBuildClient.Controls.Add(this.lblServerDescr);
            this.panBuildClient.Controls.Add(this.txtServerFileSite);
            this.panBuildClient.Controls.Add(this.btnBuildClient);
            this.panBuildClient.Controls.Add(this.lstServerSiteMirrors);
            this.panBuildClient.Controls.Add(this.lblBuildClient);
            this.panBuildClient.Controls.Add(this.btnDownServerSite);
            this.panBuildClient.Controls.Add(this.btnUpServerSite);
            this.panBuildClient.Controls.Add(this.btnRemoveServerSite);
            this.panBuildClient.Controls.Add(this.btnAddServerSite);
            this.panBuildClient.Location = new System.Drawing.Point(236, 247);
            this.panBuildClient.Name = "panBuildClient";
            this.panBuildClient.Size = new System.Drawing.Size(71, 39);
            this.panBuildClient.TabIndex = 6;
            this.panBuildClient.Visible = false;
            this.panBuildClient.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // lblClientStatus
            // 
            this.lblClientStatus.Location = new System.Drawing.Point(12, 230);
            this.lblClientStatus.Name = "lblClientStatus";
            this.lblClientStatus.Size = new System.Drawing.Size(142, 13);
            this.lblClientStatus.TabIndex = 36;
            this.lblClientStatus.Text = "The Client built successfully.";
            this.lblClientStatus.Visible = false;
            // 
            // linkOpenClientFolder
            // 
            this.linkOpenClientFolder.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkOpenClientFolder.Location = new System.Drawing.Point(160, 230);
            this.linkOpenClientFolder.Name = "linkOpenClientFolder";
            this.linkOpenClientFolder.Size = new System.Drawing.Size(148, 14);
            this.linkOpenClientFolder.TabIndex = 7;
            this.linkOpenClientFolder.Text = "Open the containing folder...";
            this.linkOpenClientFolder.Visible = false;
            this.linkOpenClientFolder.Click += new System.EventHandler(this.linkOpenClientFolder_Click);
            // 
            // lblServerDescr
            // 
            this.lblServerDescr.Location = new System.Drawing.Point(15, 8);
            this.lblServerDescr.Name = "lblServerDescr";
            this.lblServerDescr.Size = new System.Drawing.Size(388, 26);
            this.lblServerDescr.TabIndex = 33;
            this.lblServerDescr.Text = "Add a site (or sites) that will host the server file. The norleVo Client checks " +
                "for updates to your program by downloading this file.";
            // 
            // txtServerFileSite
            // 
            this.txtServerFileSite.Location = new System.Drawing.Point(15, 39);
            this.txtServerFileSite.Name = "txtServerFileSite";
            this.txtServerFileSite.PromptText = "http://example.com/updates/%srv_filename%";
            this.txtServerFileSite.Size = new System.Drawing.Size(317, 21);
            this.txtServerFileSite.TabIndex = 0;
            this.txtServerFileSite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyDown);
            this.txtServerFileSite.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSite_KeyUp);
            // 
            // btnBuildClient
            // 
            this.btnBuildClient.AutoSize = true;
            this.btnBuildClient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBuildClient.Location = new System.Drawing.Point(12, 189);
            this.btnBuildClient.Name = "btnBuildClient";
            this.btnBuildClient.Size = new System.Drawing.Size(88, 27);
            this.btnBuildClient.TabIndex = 6;
            this.btnBuildClient.Text = "Build Client";
            this.btnBuildClient.Click += new System.EventHandler(this.BuildClient);
            // 
            // lstServerSiteMirrors
            // 
            this.lstServerSiteMirrors.AllowDrop = true;
            this.lstServerSiteMirrors.FullRowSelect = true;
            this.lstServerSiteMirrors.HideSelection = false;
            this.lstServerSiteMirrors.HotTracking = true;
            this.lstServerSiteMirrors.LabelEdit = true;
            this.lstServerSiteMirrors.Location = new System.Drawing.Point(15, 66);
            this.lstServerSiteMirrors.Name = "lstServerSiteMirrors";
            this.lstServerSiteMirrors.ShowLines = false;
            this.lstServerSiteMirrors.ShowNodeToolTips = true;
            this.lstServerSiteMirrors.ShowRootLines = false;
            this.lstServerSiteMirrors.Size = new System.Drawing.Size(289, 86);
            this.lstServerSiteMirrors.TabIndex = 2;
            this.lstServerSiteMirrors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSiteMirrors_MouseDoubleClick);
            this.lstServerSiteMirrors.DragLeave += new System.EventHandler(this.treeFiles_DragLeave);
            this.lstServerSiteMirrors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.lstSiteMirrors_AfterLabelEdit);
            this.lstServerSiteMirrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstServerSiteMirrors_MouseUp);
            this.lstServerSiteMirrors.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstSiteMirrors_DragDrop);
            this.lstServerSiteMirrors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstSiteMirrors_AfterSelect);
            this.lstServerSiteMirrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSiteMirrors_MouseDown);
            this.lstServerSiteMirrors.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyUp);
            this.lstServerSiteMirrors.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.lstSiteMirrors_BeforeLabelEdit);
            this.lstServerSiteMirrors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSiteMirrors_KeyDown);
            this.lstServerSiteMirrors.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstSiteMirrors_ItemDrag);
            this.lstServerSiteMirrors.DragOver += new System.Windows.Forms.DragEventHandler(this.lstSiteMirrors_DragOver);
            // 
            // lblBuildClient
            // 
            this.lblBuildClient.AutoSize = true;
            this.lblBuildClient.Location = new System.Drawing.Point(12, 172);
            this.lblBuildClient.Name = "lblBuildClient";
            this.lblBuildClient.Size = new System.Drawing.Size(392, 13);
            this.lblBuildClient.TabIndex = 28;
            this.lblBuildClient.Text = "Press \'Build Client\' to create the norleVo Client for inclusion with your produc" +
                "t.";
            // 
            // btnDownServerSite
            // 
            this.btnDownServerSite.Enabled = false;
            this.btnDownServerSite.Image = global::norleVo.Designer.Properties.Resources.move_down;
            this.btnDownServerSite.Location = new System.Drawing.Point(306, 93);
            this.btnDownServerSite.Name = "btnDownServerSite";
            this.btnDownServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnDownServerSite.TabIndex = 4;
            this.btnDownServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownServerSite.Click += new System.EventHandler(this.btnDownSite_Click);
            // 
            // btnUpServerSite
            // 
            this.btnUpServerSite.Enabled = false;
            this.btnUpServerSite.Image = global::norleVo.Designer.Properties.Resources.move_up;
            this.btnUpServerSite.Location = new System.Drawing.Point(306, 66);
            this.btnUpServerSite.Name = "btnUpServerSite";
            this.btnUpServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnUpServerSite.TabIndex = 3;
            this.btnUpServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpServerSite.Click += new System.EventHandler(this.btnUpSite_Click);
            // 
            // btnRemoveServerSite
            // 
            this.btnRemoveServerSite.Enabled = false;
            this.btnRemoveServerSite.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveServerSite.Location = new System.Drawing.Point(306, 126);
            this.btnRemoveServerSite.Name = "btnRemoveServerSite";
            this.btnRemoveServerSite.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveServerSite.TabIndex = 5;
            this.btnRemoveServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveServerSite.Click += new System.EventHandler(this.btnRemoveSite_Click);
            // 
            // btnAddServerSite
            // 
            this.btnAddServerSite.AutoSize = true;
            this.btnAddServerSite.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnAddServerSite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddServerSite.Location = new System.Drawing.Point(336, 36);
            this.btnAddServerSite.Name = "btnAddServerSite";
            this.btnAddServerSite.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAddServerSite.Size = new System.Drawing.Size(83, 24);
            this.btnAddServerSite.TabIndex = 1;
            this.btnAddServerSite.Text = "Add Site";
            this.btnAddServerSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddServerSite.Click += new System.EventHandler(this.btnAddSite_Click);
            // 
            // panNewUpdateInfo
            // 
            this.panNewUpdateInfo.Controls.Add(this.label8);
            this.panNewUpdateInfo.Controls.Add(this.txtPostUpdateCommands);
            this.panNewUpdateInfo.Controls.Add(this.txtCurrentVersion);
            this.panNewUpdateInfo.Controls.Add(this.label4);
            this.panNewUpdateInfo.Controls.Add(this.label3);
            this.panNewUpdateInfo.Controls.Add(this.txtChanges);
            this.panNewUpdateInfo.Location = new System.Drawing.Point(178, 279);
            this.panNewUpdateInfo.Name = "panNewUpdateInfo";
            this.panNewUpdateInfo.Size = new System.Drawing.Size(44, 24);
            this.panNewUpdateInfo.TabIndex = 3;
            this.panNewUpdateInfo.Visible = false;
            this.panNewUpdateInfo.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 320);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Update commands:";
            this.label8.Visible = false;
            // 
            // txtPostUpdateCommands
            // 
            this.txtPostUpdateCommands.Location = new System.Drawing.Point(107, 317);
            this.txtPostUpdateCommands.Multiline = true;
            this.txtPostUpdateCommands.Name = "txtPostUpdateCommands";
            this.txtPostUpdateCommands.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPostUpdateCommands.Size = new System.Drawing.Size(220, 166);
            this.txtPostUpdateCommands.TabIndex = 16;
            this.txtPostUpdateCommands.Visible = false;
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.Location = new System.Drawing.Point(107, 5);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.PromptText = "1.23.456.78 beta 4";
            this.txtCurrentVersion.Size = new System.Drawing.Size(220, 21);
            this.txtCurrentVersion.TabIndex = 0;
            this.txtCurrentVersion.TextChanged += new System.EventHandler(this.txtCurrentVersion_TextChanged);
            this.txtCurrentVersion.Leave += new System.EventHandler(this.txtCurrentVersion_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Update Version:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Changes:";
            // 
            // txtChanges
            // 
            this.txtChanges.AcceptsTab = true;
            this.txtChanges.Location = new System.Drawing.Point(107, 36);
            this.txtChanges.Multiline = true;
            this.txtChanges.Name = "txtChanges";
            this.txtChanges.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtChanges.Size = new System.Drawing.Size(220, 218);
            this.txtChanges.TabIndex = 1;
            this.txtChanges.TextChanged += new System.EventHandler(this.txtChanges_TextChanged);
            // 
            // panClientLanguage
            // 
            this.panClientLanguage.Controls.Add(this.panTranslationFields);
            this.panClientLanguage.Controls.Add(this.panTranslationTop);
            this.panClientLanguage.Controls.Add(this.panTranslationButtons);
            this.panClientLanguage.Location = new System.Drawing.Point(317, 141);
            this.panClientLanguage.Name = "panClientLanguage";
            this.panClientLanguage.Size = new System.Drawing.Size(104, 61);
            this.panClientLanguage.TabIndex = 2;
            this.panClientLanguage.Visible = false;
            // 
            // panTranslationFields
            // 
            this.panTranslationFields.AutoScroll = true;
            this.panTranslationFields.Controls.Add(this.txtNoUpdateTitleT);
            this.panTranslationFields.Controls.Add(this.txtNoUpdateTitle);
            this.panTranslationFields.Controls.Add(this.txtNoUpdateContentT);
            this.panTranslationFields.Controls.Add(this.txtNoUpdateContent);
            this.panTranslationFields.Controls.Add(this.lblLangNoUpdate);
            this.panTranslationFields.Controls.Add(this.txtErrorSelfUpdateT);
            this.panTranslationFields.Controls.Add(this.txtErrorSelfUpdate);
            this.panTranslationFields.Controls.Add(this.txtErrorAdminT);
            this.panTranslationFields.Controls.Add(this.txtErrorAdmin);
            this.panTranslationFields.Controls.Add(this.txtErrorGeneralT);
            this.panTranslationFields.Controls.Add(this.txtErrorGeneral);
            this.panTranslationFields.Controls.Add(this.txtErrorDownloadT);
            this.panTranslationFields.Controls.Add(this.txtErrorDownload);
            this.panTranslationFields.Controls.Add(this.txtErrorServerT);
            this.panTranslationFields.Controls.Add(this.txtErrorServer);
            this.panTranslationFields.Controls.Add(this.txtCancelTitleT);
            this.panTranslationFields.Controls.Add(this.txtCancelTitle);
            this.panTranslationFields.Controls.Add(this.txtLangNextT);
            this.panTranslationFields.Controls.Add(this.txtLangNext);
            this.panTranslationFields.Controls.Add(this.txtSelfUpdateT);
            this.panTranslationFields.Controls.Add(this.txtSelfUpdate);
            this.panTranslationFields.Controls.Add(this.txtDownSelfUpdateT);
            this.panTranslationFields.Controls.Add(this.txtDownSelfUpdate);
            this.panTranslationFields.Controls.Add(this.txtUninstallRegistryT);
            this.panTranslationFields.Controls.Add(this.txtUninstallRegistry);
            this.panTranslationFields.Controls.Add(this.txtUninstallFilesT);
            this.panTranslationFields.Controls.Add(this.txtUninstallFiles);
            this.panTranslationFields.Controls.Add(this.txtUninstallSubtitleT);
            this.panTranslationFields.Controls.Add(this.txtUninstallSubtitle);
            this.panTranslationFields.Controls.Add(this.txtUninstallTitleT);
            this.panTranslationFields.Controls.Add(this.txtUninstallTitle);
            this.panTranslationFields.Controls.Add(this.txtUninstallContentT);
            this.panTranslationFields.Controls.Add(this.txtUninstallContent);
            this.panTranslationFields.Controls.Add(this.lblLangUninstall);
            this.panTranslationFields.Controls.Add(this.txtErrorTitleT);
            this.panTranslationFields.Controls.Add(this.txtErrorTitle);
            this.panTranslationFields.Controls.Add(this.lblLangError);
            this.panTranslationFields.Controls.Add(this.txtAlreadyTitleT);
            this.panTranslationFields.Controls.Add(this.txtAlreadyTitle);
            this.panTranslationFields.Controls.Add(this.txtAlreadyContentT);
            this.panTranslationFields.Controls.Add(this.txtAlreadyContent);
            this.panTranslationFields.Controls.Add(this.lblLangAlready);
            this.panTranslationFields.Controls.Add(this.txtFinishBottomT);
            this.panTranslationFields.Controls.Add(this.txtFinishBottom);
            this.panTranslationFields.Controls.Add(this.txtSuccessTitleT);
            this.panTranslationFields.Controls.Add(this.txtSuccessTitle);
            this.panTranslationFields.Controls.Add(this.txtSuccessContentT);
            this.panTranslationFields.Controls.Add(this.txtSuccessContent);
            this.panTranslationFields.Controls.Add(this.lblLangSuccess);
            this.panTranslationFields.Controls.Add(this.txtRemovingTempFilesT);
            this.panTranslationFields.Controls.Add(this.txtRemovingTempFiles);
            this.panTranslationFields.Controls.Add(this.txtOptimizingT);
            this.panTranslationFields.Controls.Add(this.txtOptimizing);
            this.panTranslationFields.Controls.Add(this.txtUpdatingRegistryT);
            this.panTranslationFields.Controls.Add(this.txtUpdatingRegistry);
            this.panTranslationFields.Controls.Add(this.txtUpdatingFilesT);
            this.panTranslationFields.Controls.Add(this.txtUpdatingFiles);
            this.panTranslationFields.Controls.Add(this.txtExecutingT);
            this.panTranslationFields.Controls.Add(this.txtExecuting);
            this.panTranslationFields.Controls.Add(this.txtClosingProcessesT);
            this.panTranslationFields.Controls.Add(this.txtClosingProcesses);
            this.panTranslationFields.Controls.Add(this.txtExtractingT);
            this.panTranslationFields.Controls.Add(this.txtExtracting);
            this.panTranslationFields.Controls.Add(this.txtDownloadingT);
            this.panTranslationFields.Controls.Add(this.txtDownloading);
            this.panTranslationFields.Controls.Add(this.txtUpdatingSubtitleT);
            this.panTranslationFields.Controls.Add(this.txtUpdatingSubtitle);
            this.panTranslationFields.Controls.Add(this.txtUpdatingTitleT);
            this.panTranslationFields.Controls.Add(this.txtUpdatingTitle);
            this.panTranslationFields.Controls.Add(this.txtUpdatingContentT);
            this.panTranslationFields.Controls.Add(this.txtUpdatingContent);
            this.panTranslationFields.Controls.Add(this.lblLangDown);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoBottT);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoBott);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoSubtitleT);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoSubtitle);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoTitleT);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoTitle);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoContentT);
            this.panTranslationFields.Controls.Add(this.txtUpdateInfoContent);
            this.panTranslationFields.Controls.Add(this.lblLangUpdateInf);
            this.panTranslationFields.Controls.Add(this.txtCheckingSubtitleT);
            this.panTranslationFields.Controls.Add(this.txtCheckingSubtitle);
            this.panTranslationFields.Controls.Add(this.txtCheckingTitleT);
            this.panTranslationFields.Controls.Add(this.txtCheckingTitle);
            this.panTranslationFields.Controls.Add(this.txtCheckingContentT);
            this.panTranslationFields.Controls.Add(this.txtCheckingContent);
            this.panTranslationFields.Controls.Add(this.lblLangChecking);
            this.panTranslationFields.Controls.Add(this.txtProcCancelT);
            this.panTranslationFields.Controls.Add(this.txtProcCancel);
            this.panTranslationFields.Controls.Add(this.txtProcCloseAllT);
            this.panTranslationFields.Controls.Add(this.txtProcCloseAll);
            this.panTranslationFields.Controls.Add(this.txtProcCloseT);
            this.panTranslationFields.Controls.Add(this.txtProcClose);
            this.panTranslationFields.Controls.Add(this.txtProcessTitleT);
            this.panTranslationFields.Controls.Add(this.txtProcessTitle);
            this.panTranslationFields.Controls.Add(this.txtProcessContentT);
            this.panTranslationFields.Controls.Add(this.txtProcessContent);
            this.panTranslationFields.Controls.Add(this.lblLangProcesses);
            this.panTranslationFields.Controls.Add(this.lblLangCancel);
            this.panTranslationFields.Controls.Add(this.txtLangCancelT);
            this.panTranslationFields.Controls.Add(this.txtLangCancel);
            this.panTranslationFields.Controls.Add(this.txtLangFinishT);
            this.panTranslationFields.Controls.Add(this.txtLangFinish);
            this.panTranslationFields.Controls.Add(this.txtLangUpdateBtnT);
            this.panTranslationFields.Controls.Add(this.txtLangUpdateBtn);
            this.panTranslationFields.Controls.Add(this.lblLangButtons);
            this.panTranslationFields.Controls.Add(this.txtCancelContentT);
            this.panTranslationFields.Controls.Add(this.txtCancelContent);
            this.panTranslationFields.Controls.Add(this.lblBottoms);
            this.panTranslationFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTranslationFields.Location = new System.Drawing.Point(0, 84);
            this.panTranslationFields.Name = "panTranslationFields";
            this.panTranslationFields.Size = new System.Drawing.Size(104, 0);
            this.panTranslationFields.TabIndex = 1;
            this.panTranslationFields.Visible = false;
            this.panTranslationFields.Layout += new System.Windows.Forms.LayoutEventHandler(this.panTranslationFields_Layout);
            // 
            // txtNoUpdateTitleT
            // 
            this.txtNoUpdateTitleT.Location = new System.Drawing.Point(171, 1260);
            this.txtNoUpdateTitleT.Name = "txtNoUpdateTitleT";
            this.txtNoUpdateTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtNoUpdateTitleT.TabIndex = 58;
            // 
            // txtNoUpdateTitle
            // 
            this.txtNoUpdateTitle.Location = new System.Drawing.Point(16, 1260);
            this.txtNoUpdateTitle.Name = "txtNoUpdateTitle";
            this.txtNoUpdateTitle.ReadOnly = true;
            this.txtNoUpdateTitle.Size = new System.Drawing.Size(149, 21);
            this.txtNoUpdateTitle.TabIndex = 59;
            // 
            // txtNoUpdateContentT
            // 
            this.txtNoUpdateContentT.Location = new System.Drawing.Point(171, 1286);
            this.txtNoUpdateContentT.Multiline = true;
            this.txtNoUpdateContentT.Name = "txtNoUpdateContentT";
            this.txtNoUpdateContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNoUpdateContentT.Size = new System.Drawing.Size(149, 80);
            this.txtNoUpdateContentT.TabIndex = 60;
            // 
            // txtNoUpdateContent
            // 
            this.txtNoUpdateContent.Location = new System.Drawing.Point(16, 1286);
            this.txtNoUpdateContent.Multiline = true;
            this.txtNoUpdateContent.Name = "txtNoUpdateContent";
            this.txtNoUpdateContent.ReadOnly = true;
            this.txtNoUpdateContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNoUpdateContent.Size = new System.Drawing.Size(149, 80);
            this.txtNoUpdateContent.TabIndex = 61;
            // 
            // lblLangNoUpdate
            // 
            this.lblLangNoUpdate.AutoSize = true;
            this.lblLangNoUpdate.Location = new System.Drawing.Point(13, 1244);
            this.lblLangNoUpdate.Name = "lblLangNoUpdate";
            this.lblLangNoUpdate.Size = new System.Drawing.Size(142, 13);
            this.lblLangNoUpdate.TabIndex = 221;
            this.lblLangNoUpdate.Text = "No update to latest version:";
            // 
            // txtErrorSelfUpdateT
            // 
            this.txtErrorSelfUpdateT.Location = new System.Drawing.Point(171, 1588);
            this.txtErrorSelfUpdateT.Multiline = true;
            this.txtErrorSelfUpdateT.Name = "txtErrorSelfUpdateT";
            this.txtErrorSelfUpdateT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorSelfUpdateT.Size = new System.Drawing.Size(149, 80);
            this.txtErrorSelfUpdateT.TabIndex = 72;
            // 
            // txtErrorSelfUpdate
            // 
            this.txtErrorSelfUpdate.Location = new System.Drawing.Point(16, 1588);
            this.txtErrorSelfUpdate.Multiline = true;
            this.txtErrorSelfUpdate.Name = "txtErrorSelfUpdate";
            this.txtErrorSelfUpdate.ReadOnly = true;
            this.txtErrorSelfUpdate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorSelfUpdate.Size = new System.Drawing.Size(149, 80);
            this.txtErrorSelfUpdate.TabIndex = 73;
            // 
            // txtErrorAdminT
            // 
            this.txtErrorAdminT.Location = new System.Drawing.Point(171, 1502);
            this.txtErrorAdminT.Multiline = true;
            this.txtErrorAdminT.Name = "txtErrorAdminT";
            this.txtErrorAdminT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorAdminT.Size = new System.Drawing.Size(149, 80);
            this.txtErrorAdminT.TabIndex = 70;
            // 
            // txtErrorAdmin
            // 
            this.txtErrorAdmin.Location = new System.Drawing.Point(16, 1502);
            this.txtErrorAdmin.Multiline = true;
            this.txtErrorAdmin.Name = "txtErrorAdmin";
            this.txtErrorAdmin.ReadOnly = true;
            this.txtErrorAdmin.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorAdmin.Size = new System.Drawing.Size(149, 80);
            this.txtErrorAdmin.TabIndex = 71;
            // 
            // txtErrorGeneralT
            // 
            this.txtErrorGeneralT.Location = new System.Drawing.Point(171, 1476);
            this.txtErrorGeneralT.Name = "txtErrorGeneralT";
            this.txtErrorGeneralT.Size = new System.Drawing.Size(149, 21);
            this.txtErrorGeneralT.TabIndex = 68;
            // 
            // txtErrorGeneral
            // 
            this.txtErrorGeneral.Location = new System.Drawing.Point(16, 1476);
            this.txtErrorGeneral.Name = "txtErrorGeneral";
            this.txtErrorGeneral.ReadOnly = true;
            this.txtErrorGeneral.Size = new System.Drawing.Size(149, 21);
            this.txtErrorGeneral.TabIndex = 69;
            // 
            // txtErrorDownloadT
            // 
            this.txtErrorDownloadT.Location = new System.Drawing.Point(171, 1450);
            this.txtErrorDownloadT.Name = "txtErrorDownloadT";
            this.txtErrorDownloadT.Size = new System.Drawing.Size(149, 21);
            this.txtErrorDownloadT.TabIndex = 66;
            // 
            // txtErrorDownload
            // 
            this.txtErrorDownload.Location = new System.Drawing.Point(16, 1450);
            this.txtErrorDownload.Name = "txtErrorDownload";
            this.txtErrorDownload.ReadOnly = true;
            this.txtErrorDownload.Size = new System.Drawing.Size(149, 21);
            this.txtErrorDownload.TabIndex = 67;
            // 
            // txtErrorServerT
            // 
            this.txtErrorServerT.Location = new System.Drawing.Point(171, 1424);
            this.txtErrorServerT.Name = "txtErrorServerT";
            this.txtErrorServerT.Size = new System.Drawing.Size(149, 21);
            this.txtErrorServerT.TabIndex = 64;
            // 
            // txtErrorServer
            // 
            this.txtErrorServer.Location = new System.Drawing.Point(16, 1424);
            this.txtErrorServer.Name = "txtErrorServer";
            this.txtErrorServer.ReadOnly = true;
            this.txtErrorServer.Size = new System.Drawing.Size(149, 21);
            this.txtErrorServer.TabIndex = 65;
            // 
            // txtCancelTitleT
            // 
            this.txtCancelTitleT.Location = new System.Drawing.Point(171, 1916);
            this.txtCancelTitleT.Name = "txtCancelTitleT";
            this.txtCancelTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtCancelTitleT.TabIndex = 84;
            // 
            // txtCancelTitle
            // 
            this.txtCancelTitle.Location = new System.Drawing.Point(16, 1916);
            this.txtCancelTitle.Name = "txtCancelTitle";
            this.txtCancelTitle.ReadOnly = true;
            this.txtCancelTitle.Size = new System.Drawing.Size(149, 21);
            this.txtCancelTitle.TabIndex = 85;
            // 
            // txtLangNextT
            // 
            this.txtLangNextT.Location = new System.Drawing.Point(172, 24);
            this.txtLangNextT.Name = "txtLangNextT";
            this.txtLangNextT.Size = new System.Drawing.Size(149, 21);
            this.txtLangNextT.TabIndex = 0;
            // 
            // txtLangNext
            // 
            this.txtLangNext.Location = new System.Drawing.Point(17, 24);
            this.txtLangNext.Name = "txtLangNext";
            this.txtLangNext.ReadOnly = true;
            this.txtLangNext.Size = new System.Drawing.Size(149, 21);
            this.txtLangNext.TabIndex = 1;
            // 
            // txtSelfUpdateT
            // 
            this.txtSelfUpdateT.Location = new System.Drawing.Point(171, 932);
            this.txtSelfUpdateT.Name = "txtSelfUpdateT";
            this.txtSelfUpdateT.Size = new System.Drawing.Size(149, 21);
            this.txtSelfUpdateT.TabIndex = 48;
            // 
            // txtSelfUpdate
            // 
            this.txtSelfUpdate.Location = new System.Drawing.Point(16, 932);
            this.txtSelfUpdate.Name = "txtSelfUpdate";
            this.txtSelfUpdate.ReadOnly = true;
            this.txtSelfUpdate.Size = new System.Drawing.Size(149, 21);
            this.txtSelfUpdate.TabIndex = 49;
            // 
            // txtDownSelfUpdateT
            // 
            this.txtDownSelfUpdateT.Location = new System.Drawing.Point(171, 906);
            this.txtDownSelfUpdateT.Name = "txtDownSelfUpdateT";
            this.txtDownSelfUpdateT.Size = new System.Drawing.Size(149, 21);
            this.txtDownSelfUpdateT.TabIndex = 46;
            // 
            // txtDownSelfUpdate
            // 
            this.txtDownSelfUpdate.Location = new System.Drawing.Point(16, 906);
            this.txtDownSelfUpdate.Name = "txtDownSelfUpdate";
            this.txtDownSelfUpdate.ReadOnly = true;
            this.txtDownSelfUpdate.Size = new System.Drawing.Size(149, 21);
            this.txtDownSelfUpdate.TabIndex = 47;
            // 
            // txtUninstallRegistryT
            // 
            this.txtUninstallRegistryT.Location = new System.Drawing.Point(171, 1864);
            this.txtUninstallRegistryT.Name = "txtUninstallRegistryT";
            this.txtUninstallRegistryT.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallRegistryT.TabIndex = 82;
            // 
            // txtUninstallRegistry
            // 
            this.txtUninstallRegistry.Location = new System.Drawing.Point(16, 1864);
            this.txtUninstallRegistry.Name = "txtUninstallRegistry";
            this.txtUninstallRegistry.ReadOnly = true;
            this.txtUninstallRegistry.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallRegistry.TabIndex = 83;
            // 
            // txtUninstallFilesT
            // 
            this.txtUninstallFilesT.Location = new System.Drawing.Point(171, 1838);
            this.txtUninstallFilesT.Name = "txtUninstallFilesT";
            this.txtUninstallFilesT.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallFilesT.TabIndex = 80;
            // 
            // txtUninstallFiles
            // 
            this.txtUninstallFiles.Location = new System.Drawing.Point(16, 1838);
            this.txtUninstallFiles.Name = "txtUninstallFiles";
            this.txtUninstallFiles.ReadOnly = true;
            this.txtUninstallFiles.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallFiles.TabIndex = 81;
            // 
            // txtUninstallSubtitleT
            // 
            this.txtUninstallSubtitleT.Location = new System.Drawing.Point(171, 1726);
            this.txtUninstallSubtitleT.Name = "txtUninstallSubtitleT";
            this.txtUninstallSubtitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallSubtitleT.TabIndex = 76;
            // 
            // txtUninstallSubtitle
            // 
            this.txtUninstallSubtitle.Location = new System.Drawing.Point(16, 1726);
            this.txtUninstallSubtitle.Name = "txtUninstallSubtitle";
            this.txtUninstallSubtitle.ReadOnly = true;
            this.txtUninstallSubtitle.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallSubtitle.TabIndex = 77;
            // 
            // txtUninstallTitleT
            // 
            this.txtUninstallTitleT.Location = new System.Drawing.Point(171, 1700);
            this.txtUninstallTitleT.Name = "txtUninstallTitleT";
            this.txtUninstallTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallTitleT.TabIndex = 74;
            // 
            // txtUninstallTitle
            // 
            this.txtUninstallTitle.Location = new System.Drawing.Point(16, 1700);
            this.txtUninstallTitle.Name = "txtUninstallTitle";
            this.txtUninstallTitle.ReadOnly = true;
            this.txtUninstallTitle.Size = new System.Drawing.Size(149, 21);
            this.txtUninstallTitle.TabIndex = 75;
            // 
            // txtUninstallContentT
            // 
            this.txtUninstallContentT.Location = new System.Drawing.Point(171, 1752);
            this.txtUninstallContentT.Multiline = true;
            this.txtUninstallContentT.Name = "txtUninstallContentT";
            this.txtUninstallContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUninstallContentT.Size = new System.Drawing.Size(149, 80);
            this.txtUninstallContentT.TabIndex = 78;
            // 
            // txtUninstallContent
            // 
            this.txtUninstallContent.Location = new System.Drawing.Point(16, 1752);
            this.txtUninstallContent.Multiline = true;
            this.txtUninstallContent.Name = "txtUninstallContent";
            this.txtUninstallContent.ReadOnly = true;
            this.txtUninstallContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUninstallContent.Size = new System.Drawing.Size(149, 80);
            this.txtUninstallContent.TabIndex = 79;
            // 
            // lblLangUninstall
            // 
            this.lblLangUninstall.AutoSize = true;
            this.lblLangUninstall.Location = new System.Drawing.Point(13, 1687);
            this.lblLangUninstall.Name = "lblLangUninstall";
            this.lblLangUninstall.Size = new System.Drawing.Size(65, 13);
            this.lblLangUninstall.TabIndex = 207;
            this.lblLangUninstall.Text = "Uninstalling:";
            // 
            // txtErrorTitleT
            // 
            this.txtErrorTitleT.Location = new System.Drawing.Point(171, 1398);
            this.txtErrorTitleT.Name = "txtErrorTitleT";
            this.txtErrorTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtErrorTitleT.TabIndex = 62;
            // 
            // txtErrorTitle
            // 
            this.txtErrorTitle.Location = new System.Drawing.Point(16, 1398);
            this.txtErrorTitle.Name = "txtErrorTitle";
            this.txtErrorTitle.ReadOnly = true;
            this.txtErrorTitle.Size = new System.Drawing.Size(149, 21);
            this.txtErrorTitle.TabIndex = 63;
            // 
            // lblLangError
            // 
            this.lblLangError.AutoSize = true;
            this.lblLangError.Location = new System.Drawing.Point(13, 1382);
            this.lblLangError.Name = "lblLangError";
            this.lblLangError.Size = new System.Drawing.Size(73, 13);
            this.lblLangError.TabIndex = 199;
            this.lblLangError.Text = "Update error:";
            // 
            // txtAlreadyTitleT
            // 
            this.txtAlreadyTitleT.Location = new System.Drawing.Point(171, 1122);
            this.txtAlreadyTitleT.Name = "txtAlreadyTitleT";
            this.txtAlreadyTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtAlreadyTitleT.TabIndex = 54;
            // 
            // txtAlreadyTitle
            // 
            this.txtAlreadyTitle.Location = new System.Drawing.Point(16, 1122);
            this.txtAlreadyTitle.Name = "txtAlreadyTitle";
            this.txtAlreadyTitle.ReadOnly = true;
            this.txtAlreadyTitle.Size = new System.Drawing.Size(149, 21);
            this.txtAlreadyTitle.TabIndex = 55;
            // 
            // txtAlreadyContentT
            // 
            this.txtAlreadyContentT.Location = new System.Drawing.Point(171, 1148);
            this.txtAlreadyContentT.Multiline = true;
            this.txtAlreadyContentT.Name = "txtAlreadyContentT";
            this.txtAlreadyContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtAlreadyContentT.Size = new System.Drawing.Size(149, 80);
            this.txtAlreadyContentT.TabIndex = 56;
            // 
            // txtAlreadyContent
            // 
            this.txtAlreadyContent.Location = new System.Drawing.Point(16, 1148);
            this.txtAlreadyContent.Multiline = true;
            this.txtAlreadyContent.Name = "txtAlreadyContent";
            this.txtAlreadyContent.ReadOnly = true;
            this.txtAlreadyContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtAlreadyContent.Size = new System.Drawing.Size(149, 80);
            this.txtAlreadyContent.TabIndex = 57;
            // 
            // lblLangAlready
            // 
            this.lblLangAlready.AutoSize = true;
            this.lblLangAlready.Location = new System.Drawing.Point(13, 1106);
            this.lblLangAlready.Name = "lblLangAlready";
            this.lblLangAlready.Size = new System.Drawing.Size(103, 13);
            this.lblLangAlready.TabIndex = 192;
            this.lblLangAlready.Text = "Already up-to-date:";
            // 
            // txtFinishBottomT
            // 
            this.txtFinishBottomT.Location = new System.Drawing.Point(172, 180);
            this.txtFinishBottomT.Name = "txtFinishBottomT";
            this.txtFinishBottomT.Size = new System.Drawing.Size(149, 21);
            this.txtFinishBottomT.TabIndex = 10;
            // 
            // txtFinishBottom
            // 
            this.txtFinishBottom.Location = new System.Drawing.Point(17, 180);
            this.txtFinishBottom.Name = "txtFinishBottom";
            this.txtFinishBottom.ReadOnly = true;
            this.txtFinishBottom.Size = new System.Drawing.Size(149, 21);
            this.txtFinishBottom.TabIndex = 11;
            // 
            // txtSuccessTitleT
            // 
            this.txtSuccessTitleT.Location = new System.Drawing.Point(171, 984);
            this.txtSuccessTitleT.Name = "txtSuccessTitleT";
            this.txtSuccessTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtSuccessTitleT.TabIndex = 50;
            // 
            // txtSuccessTitle
            // 
            this.txtSuccessTitle.Location = new System.Drawing.Point(16, 984);
            this.txtSuccessTitle.Name = "txtSuccessTitle";
            this.txtSuccessTitle.ReadOnly = true;
            this.txtSuccessTitle.Size = new System.Drawing.Size(149, 21);
            this.txtSuccessTitle.TabIndex = 51;
            // 
            // txtSuccessContentT
            // 
            this.txtSuccessContentT.Location = new System.Drawing.Point(171, 1010);
            this.txtSuccessContentT.Multiline = true;
            this.txtSuccessContentT.Name = "txtSuccessContentT";
            this.txtSuccessContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSuccessContentT.Size = new System.Drawing.Size(149, 80);
            this.txtSuccessContentT.TabIndex = 52;
            // 
            // txtSuccessContent
            // 
            this.txtSuccessContent.Location = new System.Drawing.Point(16, 1010);
            this.txtSuccessContent.Multiline = true;
            this.txtSuccessContent.Name = "txtSuccessContent";
            this.txtSuccessContent.ReadOnly = true;
            this.txtSuccessContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSuccessContent.Size = new System.Drawing.Size(149, 80);
            this.txtSuccessContent.TabIndex = 53;
            // 
            // lblLangSuccess
            // 
            this.lblLangSuccess.AutoSize = true;
            this.lblLangSuccess.Location = new System.Drawing.Point(13, 968);
            this.lblLangSuccess.Name = "lblLangSuccess";
            this.lblLangSuccess.Size = new System.Drawing.Size(98, 13);
            this.lblLangSuccess.TabIndex = 183;
            this.lblLangSuccess.Text = "Successful update:";
            // 
            // txtRemovingTempFilesT
            // 
            this.txtRemovingTempFilesT.Location = new System.Drawing.Point(171, 880);
            this.txtRemovingTempFilesT.Name = "txtRemovingTempFilesT";
            this.txtRemovingTempFilesT.Size = new System.Drawing.Size(149, 21);
            this.txtRemovingTempFilesT.TabIndex = 44;
            // 
            // txtRemovingTempFiles
            // 
            this.txtRemovingTempFiles.Location = new System.Drawing.Point(16, 880);
            this.txtRemovingTempFiles.Name = "txtRemovingTempFiles";
            this.txtRemovingTempFiles.ReadOnly = true;
            this.txtRemovingTempFiles.Size = new System.Drawing.Size(149, 21);
            this.txtRemovingTempFiles.TabIndex = 45;
            // 
            // txtOptimizingT
            // 
            this.txtOptimizingT.Location = new System.Drawing.Point(171, 854);
            this.txtOptimizingT.Name = "txtOptimizingT";
            this.txtOptimizingT.Size = new System.Drawing.Size(149, 21);
            this.txtOptimizingT.TabIndex = 42;
            // 
            // txtOptimizing
            // 
            this.txtOptimizing.Location = new System.Drawing.Point(16, 854);
            this.txtOptimizing.Name = "txtOptimizing";
            this.txtOptimizing.ReadOnly = true;
            this.txtOptimizing.Size = new System.Drawing.Size(149, 21);
            this.txtOptimizing.TabIndex = 43;
            // 
            // txtUpdatingRegistryT
            // 
            this.txtUpdatingRegistryT.Location = new System.Drawing.Point(171, 828);
            this.txtUpdatingRegistryT.Name = "txtUpdatingRegistryT";
            this.txtUpdatingRegistryT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingRegistryT.TabIndex = 40;
            // 
            // txtUpdatingRegistry
            // 
            this.txtUpdatingRegistry.Location = new System.Drawing.Point(16, 828);
            this.txtUpdatingRegistry.Name = "txtUpdatingRegistry";
            this.txtUpdatingRegistry.ReadOnly = true;
            this.txtUpdatingRegistry.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingRegistry.TabIndex = 41;
            // 
            // txtUpdatingFilesT
            // 
            this.txtUpdatingFilesT.Location = new System.Drawing.Point(171, 802);
            this.txtUpdatingFilesT.Name = "txtUpdatingFilesT";
            this.txtUpdatingFilesT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingFilesT.TabIndex = 38;
            // 
            // txtUpdatingFiles
            // 
            this.txtUpdatingFiles.Location = new System.Drawing.Point(16, 802);
            this.txtUpdatingFiles.Name = "txtUpdatingFiles";
            this.txtUpdatingFiles.ReadOnly = true;
            this.txtUpdatingFiles.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingFiles.TabIndex = 39;
            // 
            // txtExecutingT
            // 
            this.txtExecutingT.Location = new System.Drawing.Point(171, 776);
            this.txtExecutingT.Name = "txtExecutingT";
            this.txtExecutingT.Size = new System.Drawing.Size(149, 21);
            this.txtExecutingT.TabIndex = 36;
            // 
            // txtExecuting
            // 
            this.txtExecuting.Location = new System.Drawing.Point(16, 776);
            this.txtExecuting.Name = "txtExecuting";
            this.txtExecuting.ReadOnly = true;
            this.txtExecuting.Size = new System.Drawing.Size(149, 21);
            this.txtExecuting.TabIndex = 37;
            // 
            // txtClosingProcessesT
            // 
            this.txtClosingProcessesT.Location = new System.Drawing.Point(171, 750);
            this.txtClosingProcessesT.Name = "txtClosingProcessesT";
            this.txtClosingProcessesT.Size = new System.Drawing.Size(149, 21);
            this.txtClosingProcessesT.TabIndex = 34;
            // 
            // txtClosingProcesses
            // 
            this.txtClosingProcesses.Location = new System.Drawing.Point(16, 750);
            this.txtClosingProcesses.Name = "txtClosingProcesses";
            this.txtClosingProcesses.ReadOnly = true;
            this.txtClosingProcesses.Size = new System.Drawing.Size(149, 21);
            this.txtClosingProcesses.TabIndex = 35;
            // 
            // txtExtractingT
            // 
            this.txtExtractingT.Location = new System.Drawing.Point(171, 724);
            this.txtExtractingT.Name = "txtExtractingT";
            this.txtExtractingT.Size = new System.Drawing.Size(149, 21);
            this.txtExtractingT.TabIndex = 32;
            // 
            // txtExtracting
            // 
            this.txtExtracting.Location = new System.Drawing.Point(16, 724);
            this.txtExtracting.Name = "txtExtracting";
            this.txtExtracting.ReadOnly = true;
            this.txtExtracting.Size = new System.Drawing.Size(149, 21);
            this.txtExtracting.TabIndex = 33;
            // 
            // txtDownloadingT
            // 
            this.txtDownloadingT.Location = new System.Drawing.Point(171, 698);
            this.txtDownloadingT.Name = "txtDownloadingT";
            this.txtDownloadingT.Size = new System.Drawing.Size(149, 21);
            this.txtDownloadingT.TabIndex = 30;
            // 
            // txtDownloading
            // 
            this.txtDownloading.Location = new System.Drawing.Point(16, 698);
            this.txtDownloading.Name = "txtDownloading";
            this.txtDownloading.ReadOnly = true;
            this.txtDownloading.Size = new System.Drawing.Size(149, 21);
            this.txtDownloading.TabIndex = 31;
            // 
            // txtUpdatingSubtitleT
            // 
            this.txtUpdatingSubtitleT.Location = new System.Drawing.Point(171, 586);
            this.txtUpdatingSubtitleT.Name = "txtUpdatingSubtitleT";
            this.txtUpdatingSubtitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingSubtitleT.TabIndex = 26;
            // 
            // txtUpdatingSubtitle
            // 
            this.txtUpdatingSubtitle.Location = new System.Drawing.Point(16, 586);
            this.txtUpdatingSubtitle.Name = "txtUpdatingSubtitle";
            this.txtUpdatingSubtitle.ReadOnly = true;
            this.txtUpdatingSubtitle.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingSubtitle.TabIndex = 27;
            // 
            // txtUpdatingTitleT
            // 
            this.txtUpdatingTitleT.Location = new System.Drawing.Point(171, 560);
            this.txtUpdatingTitleT.Name = "txtUpdatingTitleT";
            this.txtUpdatingTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingTitleT.TabIndex = 24;
            // 
            // txtUpdatingTitle
            // 
            this.txtUpdatingTitle.Location = new System.Drawing.Point(16, 560);
            this.txtUpdatingTitle.Name = "txtUpdatingTitle";
            this.txtUpdatingTitle.ReadOnly = true;
            this.txtUpdatingTitle.Size = new System.Drawing.Size(149, 21);
            this.txtUpdatingTitle.TabIndex = 25;
            // 
            // txtUpdatingContentT
            // 
            this.txtUpdatingContentT.Location = new System.Drawing.Point(172, 612);
            this.txtUpdatingContentT.Multiline = true;
            this.txtUpdatingContentT.Name = "txtUpdatingContentT";
            this.txtUpdatingContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUpdatingContentT.Size = new System.Drawing.Size(149, 80);
            this.txtUpdatingContentT.TabIndex = 28;
            // 
            // txtUpdatingContent
            // 
            this.txtUpdatingContent.Location = new System.Drawing.Point(17, 612);
            this.txtUpdatingContent.Multiline = true;
            this.txtUpdatingContent.Name = "txtUpdatingContent";
            this.txtUpdatingContent.ReadOnly = true;
            this.txtUpdatingContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUpdatingContent.Size = new System.Drawing.Size(149, 80);
            this.txtUpdatingContent.TabIndex = 29;
            // 
            // lblLangDown
            // 
            this.lblLangDown.AutoSize = true;
            this.lblLangDown.Location = new System.Drawing.Point(13, 544);
            this.lblLangDown.Name = "lblLangDown";
            this.lblLangDown.Size = new System.Drawing.Size(128, 13);
            this.lblLangDown.TabIndex = 159;
            this.lblLangDown.Text = "Downloading && Installing:";
            // 
            // txtUpdateInfoBottT
            // 
            this.txtUpdateInfoBottT.Location = new System.Drawing.Point(172, 154);
            this.txtUpdateInfoBottT.Name = "txtUpdateInfoBottT";
            this.txtUpdateInfoBottT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoBottT.TabIndex = 8;
            // 
            // txtUpdateInfoBott
            // 
            this.txtUpdateInfoBott.Location = new System.Drawing.Point(17, 154);
            this.txtUpdateInfoBott.Name = "txtUpdateInfoBott";
            this.txtUpdateInfoBott.ReadOnly = true;
            this.txtUpdateInfoBott.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoBott.TabIndex = 9;
            // 
            // txtUpdateInfoSubtitleT
            // 
            this.txtUpdateInfoSubtitleT.Location = new System.Drawing.Point(171, 422);
            this.txtUpdateInfoSubtitleT.Name = "txtUpdateInfoSubtitleT";
            this.txtUpdateInfoSubtitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoSubtitleT.TabIndex = 20;
            // 
            // txtUpdateInfoSubtitle
            // 
            this.txtUpdateInfoSubtitle.Location = new System.Drawing.Point(16, 422);
            this.txtUpdateInfoSubtitle.Name = "txtUpdateInfoSubtitle";
            this.txtUpdateInfoSubtitle.ReadOnly = true;
            this.txtUpdateInfoSubtitle.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoSubtitle.TabIndex = 21;
            // 
            // txtUpdateInfoTitleT
            // 
            this.txtUpdateInfoTitleT.Location = new System.Drawing.Point(171, 396);
            this.txtUpdateInfoTitleT.Name = "txtUpdateInfoTitleT";
            this.txtUpdateInfoTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoTitleT.TabIndex = 18;
            // 
            // txtUpdateInfoTitle
            // 
            this.txtUpdateInfoTitle.Location = new System.Drawing.Point(16, 396);
            this.txtUpdateInfoTitle.Name = "txtUpdateInfoTitle";
            this.txtUpdateInfoTitle.ReadOnly = true;
            this.txtUpdateInfoTitle.Size = new System.Drawing.Size(149, 21);
            this.txtUpdateInfoTitle.TabIndex = 19;
            // 
            // txtUpdateInfoContentT
            // 
            this.txtUpdateInfoContentT.Location = new System.Drawing.Point(171, 448);
            this.txtUpdateInfoContentT.Multiline = true;
            this.txtUpdateInfoContentT.Name = "txtUpdateInfoContentT";
            this.txtUpdateInfoContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUpdateInfoContentT.Size = new System.Drawing.Size(149, 80);
            this.txtUpdateInfoContentT.TabIndex = 22;
            // 
            // txtUpdateInfoContent
            // 
            this.txtUpdateInfoContent.Location = new System.Drawing.Point(16, 448);
            this.txtUpdateInfoContent.Multiline = true;
            this.txtUpdateInfoContent.Name = "txtUpdateInfoContent";
            this.txtUpdateInfoContent.ReadOnly = true;
            this.txtUpdateInfoContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUpdateInfoContent.Size = new System.Drawing.Size(149, 80);
            this.txtUpdateInfoContent.TabIndex = 23;
            // 
            // lblLangUpdateInf
            // 
            this.lblLangUpdateInf.AutoSize = true;
            this.lblLangUpdateInf.Location = new System.Drawing.Point(13, 380);
            this.lblLangUpdateInf.Name = "lblLangUpdateInf";
            this.lblLangUpdateInf.Size = new System.Drawing.Size(103, 13);
            this.lblLangUpdateInf.TabIndex = 149;
            this.lblLangUpdateInf.Text = "Update information:";
            // 
            // txtCheckingSubtitleT
            // 
            this.txtCheckingSubtitleT.Location = new System.Drawing.Point(172, 258);
            this.txtCheckingSubtitleT.Name = "txtCheckingSubtitleT";
            this.txtCheckingSubtitleT.Size = new System.Drawing.Size(149, 21);
            this.txtCheckingSubtitleT.TabIndex = 14;
            // 
            // txtCheckingSubtitle
            // 
            this.txtCheckingSubtitle.Location = new System.Drawing.Point(17, 258);
            this.txtCheckingSubtitle.Name = "txtCheckingSubtitle";
            this.txtCheckingSubtitle.ReadOnly = true;
            this.txtCheckingSubtitle.Size = new System.Drawing.Size(149, 21);
            this.txtCheckingSubtitle.TabIndex = 15;
            // 
            // txtCheckingTitleT
            // 
            this.txtCheckingTitleT.Location = new System.Drawing.Point(172, 232);
            this.txtCheckingTitleT.Name = "txtCheckingTitleT";
            this.txtCheckingTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtCheckingTitleT.TabIndex = 12;
            // 
            // txtCheckingTitle
            // 
            this.txtCheckingTitle.Location = new System.Drawing.Point(17, 232);
            this.txtCheckingTitle.Name = "txtCheckingTitle";
            this.txtCheckingTitle.ReadOnly = true;
            this.txtCheckingTitle.Size = new System.Drawing.Size(149, 21);
            this.txtCheckingTitle.TabIndex = 13;
            // 
            // txtCheckingContentT
            // 
            this.txtCheckingContentT.Location = new System.Drawing.Point(172, 284);
            this.txtCheckingContentT.Multiline = true;
            this.txtCheckingContentT.Name = "txtCheckingContentT";
            this.txtCheckingContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCheckingContentT.Size = new System.Drawing.Size(149, 80);
            this.txtCheckingContentT.TabIndex = 16;
            // 
            // txtCheckingContent
            // 
            this.txtCheckingContent.Location = new System.Drawing.Point(17, 284);
            this.txtCheckingContent.Multiline = true;
            this.txtCheckingContent.Name = "txtCheckingContent";
            this.txtCheckingContent.ReadOnly = true;
            this.txtCheckingContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCheckingContent.Size = new System.Drawing.Size(149, 80);
            this.txtCheckingContent.TabIndex = 17;
            // 
            // lblLangChecking
            // 
            this.lblLangChecking.AutoSize = true;
            this.lblLangChecking.Location = new System.Drawing.Point(14, 216);
            this.lblLangChecking.Name = "lblLangChecking";
            this.lblLangChecking.Size = new System.Drawing.Size(108, 13);
            this.lblLangChecking.TabIndex = 141;
            this.lblLangChecking.Text = "Checking for update:";
            // 
            // txtProcCancelT
            // 
            this.txtProcCancelT.Location = new System.Drawing.Point(171, 2218);
            this.txtProcCancelT.Name = "txtProcCancelT";
            this.txtProcCancelT.Size = new System.Drawing.Size(149, 21);
            this.txtProcCancelT.TabIndex = 96;
            // 
            // txtProcCancel
            // 
            this.txtProcCancel.Location = new System.Drawing.Point(16, 2218);
            this.txtProcCancel.Name = "txtProcCancel";
            this.txtProcCancel.ReadOnly = true;
            this.txtProcCancel.Size = new System.Drawing.Size(149, 21);
            this.txtProcCancel.TabIndex = 97;
            // 
            // txtProcCloseAllT
            // 
            this.txtProcCloseAllT.Location = new System.Drawing.Point(171, 2192);
            this.txtProcCloseAllT.Name = "txtProcCloseAllT";
            this.txtProcCloseAllT.Size = new System.Drawing.Size(149, 21);
            this.txtProcCloseAllT.TabIndex = 94;
            // 
            // txtProcCloseAll
            // 
            this.txtProcCloseAll.Location = new System.Drawing.Point(16, 2192);
            this.txtProcCloseAll.Name = "txtProcCloseAll";
            this.txtProcCloseAll.ReadOnly = true;
            this.txtProcCloseAll.Size = new System.Drawing.Size(149, 21);
            this.txtProcCloseAll.TabIndex = 95;
            // 
            // txtProcCloseT
            // 
            this.txtProcCloseT.Location = new System.Drawing.Point(171, 2166);
            this.txtProcCloseT.Name = "txtProcCloseT";
            this.txtProcCloseT.Size = new System.Drawing.Size(149, 21);
            this.txtProcCloseT.TabIndex = 92;
            // 
            // txtProcClose
            // 
            this.txtProcClose.Location = new System.Drawing.Point(16, 2166);
            this.txtProcClose.Name = "txtProcClose";
            this.txtProcClose.ReadOnly = true;
            this.txtProcClose.Size = new System.Drawing.Size(149, 21);
            this.txtProcClose.TabIndex = 93;
            // 
            // txtProcessTitleT
            // 
            this.txtProcessTitleT.Location = new System.Drawing.Point(171, 2054);
            this.txtProcessTitleT.Name = "txtProcessTitleT";
            this.txtProcessTitleT.Size = new System.Drawing.Size(149, 21);
            this.txtProcessTitleT.TabIndex = 88;
            // 
            // txtProcessTitle
            // 
            this.txtProcessTitle.Location = new System.Drawing.Point(16, 2054);
            this.txtProcessTitle.Name = "txtProcessTitle";
            this.txtProcessTitle.ReadOnly = true;
            this.txtProcessTitle.Size = new System.Drawing.Size(149, 21);
            this.txtProcessTitle.TabIndex = 89;
            // 
            // txtProcessContentT
            // 
            this.txtProcessContentT.Location = new System.Drawing.Point(171, 2080);
            this.txtProcessContentT.Multiline = true;
            this.txtProcessContentT.Name = "txtProcessContentT";
            this.txtProcessContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProcessContentT.Size = new System.Drawing.Size(149, 80);
            this.txtProcessContentT.TabIndex = 90;
            // 
            // txtProcessContent
            // 
            this.txtProcessContent.Location = new System.Drawing.Point(16, 2080);
            this.txtProcessContent.Multiline = true;
            this.txtProcessContent.Name = "txtProcessContent";
            this.txtProcessContent.ReadOnly = true;
            this.txtProcessContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProcessContent.Size = new System.Drawing.Size(149, 80);
            this.txtProcessContent.TabIndex = 91;
            // 
            // lblLangProcesses
            // 
            this.lblLangProcesses.AutoSize = true;
            this.lblLangProcesses.Location = new System.Drawing.Point(13, 2038);
            this.lblLangProcesses.Name = "lblLangProcesses";
            this.lblLangProcesses.Size = new System.Drawing.Size(91, 13);
            this.lblLangProcesses.TabIndex = 122;
            this.lblLangProcesses.Text = "Processes Dialog:";
            // 
            // lblLangCancel
            // 
            this.lblLangCancel.AutoSize = true;
            this.lblLangCancel.Location = new System.Drawing.Point(13, 1900);
            this.lblLangCancel.Name = "lblLangCancel";
            this.lblLangCancel.Size = new System.Drawing.Size(75, 13);
            this.lblLangCancel.TabIndex = 119;
            this.lblLangCancel.Text = "Cancel Dialog:";
            // 
            // txtLangCancelT
            // 
            this.txtLangCancelT.Location = new System.Drawing.Point(172, 102);
            this.txtLangCancelT.Name = "txtLangCancelT";
            this.txtLangCancelT.Size = new System.Drawing.Size(149, 21);
            this.txtLangCancelT.TabIndex = 6;
            // 
            // txtLangCancel
            // 
            this.txtLangCancel.Location = new System.Drawing.Point(17, 102);
            this.txtLangCancel.Name = "txtLangCancel";
            this.txtLangCancel.ReadOnly = true;
            this.txtLangCancel.Size = new System.Drawing.Size(149, 21);
            this.txtLangCancel.TabIndex = 7;
            // 
            // txtLangFinishT
            // 
            this.txtLangFinishT.Location = new System.Drawing.Point(172, 76);
            this.txtLangFinishT.Name = "txtLangFinishT";
            this.txtLangFinishT.Size = new System.Drawing.Size(149, 21);
            this.txtLangFinishT.TabIndex = 4;
            // 
            // txtLangFinish
            // 
            this.txtLangFinish.Location = new System.Drawing.Point(17, 76);
            this.txtLangFinish.Name = "txtLangFinish";
            this.txtLangFinish.ReadOnly = true;
            this.txtLangFinish.Size = new System.Drawing.Size(149, 21);
            this.txtLangFinish.TabIndex = 5;
            // 
            // txtLangUpdateBtnT
            // 
            this.txtLangUpdateBtnT.Location = new System.Drawing.Point(172, 50);
            this.txtLangUpdateBtnT.Name = "txtLangUpdateBtnT";
            this.txtLangUpdateBtnT.Size = new System.Drawing.Size(149, 21);
            this.txtLangUpdateBtnT.TabIndex = 2;
            // 
            // txtLangUpdateBtn
            // 
            this.txtLangUpdateBtn.Location = new System.Drawing.Point(17, 50);
            this.txtLangUpdateBtn.Name = "txtLangUpdateBtn";
            this.txtLangUpdateBtn.ReadOnly = true;
            this.txtLangUpdateBtn.Size = new System.Drawing.Size(149, 21);
            this.txtLangUpdateBtn.TabIndex = 3;
            // 
            // lblLangButtons
            // 
            this.lblLangButtons.AutoSize = true;
            this.lblLangButtons.Location = new System.Drawing.Point(14, 8);
            this.lblLangButtons.Name = "lblLangButtons";
            this.lblLangButtons.Size = new System.Drawing.Size(48, 13);
            this.lblLangButtons.TabIndex = 109;
            this.lblLangButtons.Text = "Buttons:";
            // 
            // txtCancelContentT
            // 
            this.txtCancelContentT.Location = new System.Drawing.Point(171, 1942);
            this.txtCancelContentT.Multiline = true;
            this.txtCancelContentT.Name = "txtCancelContentT";
            this.txtCancelContentT.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCancelContentT.Size = new System.Drawing.Size(149, 80);
            this.txtCancelContentT.TabIndex = 86;
            // 
            // txtCancelContent
            // 
            this.txtCancelContent.Location = new System.Drawing.Point(16, 1942);
            this.txtCancelContent.Multiline = true;
            this.txtCancelContent.Name = "txtCancelContent";
            this.txtCancelContent.ReadOnly = true;
            this.txtCancelContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCancelContent.Size = new System.Drawing.Size(149, 80);
            this.txtCancelContent.TabIndex = 87;
            // 
            // lblBottoms
            // 
            this.lblBottoms.AutoSize = true;
            this.lblBottoms.Location = new System.Drawing.Point(14, 138);
            this.lblBottoms.Name = "lblBottoms";
            this.lblBottoms.Size = new System.Drawing.Size(103, 13);
            this.lblBottoms.TabIndex = 216;
            this.lblBottoms.Text = "Bottom instructions:";
            // 
            // panTranslationTop
            // 
            this.panTranslationTop.Controls.Add(this.txtLangNativeName);
            this.panTranslationTop.Controls.Add(this.lblLangNativeName);
            this.panTranslationTop.Controls.Add(this.txtLangEngName);
            this.panTranslationTop.Controls.Add(this.lblLangEngName);
            this.panTranslationTop.Controls.Add(this.lblLanguage);
            this.panTranslationTop.Controls.Add(this.cmbLanguage);
            this.panTranslationTop.Controls.Add(this.btnRemoveLanguage);
            this.panTranslationTop.Controls.Add(this.btnNewLanguage);
            this.panTranslationTop.Controls.Add(this.btnEditLanguage);
            this.panTranslationTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTranslationTop.Location = new System.Drawing.Point(0, 0);
            this.panTranslationTop.Name = "panTranslationTop";
            this.panTranslationTop.Size = new System.Drawing.Size(104, 84);
            this.panTranslationTop.TabIndex = 0;
            this.panTranslationTop.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // txtLangNativeName
            // 
            this.txtLangNativeName.Location = new System.Drawing.Point(94, 60);
            this.txtLangNativeName.Name = "txtLangNativeName";
            this.txtLangNativeName.PromptText = "e.g. Français";
            this.txtLangNativeName.Size = new System.Drawing.Size(186, 21);
            this.txtLangNativeName.TabIndex = 5;
            this.txtLangNativeName.Visible = false;
            // 
            // lblLangNativeName
            // 
            this.lblLangNativeName.AutoSize = true;
            this.lblLangNativeName.Location = new System.Drawing.Point(15, 63);
            this.lblLangNativeName.Name = "lblLangNativeName";
            this.lblLangNativeName.Size = new System.Drawing.Size(71, 13);
            this.lblLangNativeName.TabIndex = 18;
            this.lblLangNativeName.Text = "Native name:";
            this.lblLangNativeName.Visible = false;
            // 
            // txtLangEngName
            // 
            this.txtLangEngName.Location = new System.Drawing.Point(94, 34);
            this.txtLangEngName.Name = "txtLangEngName";
            this.txtLangEngName.PromptText = "e.g. French";
            this.txtLangEngName.Size = new System.Drawing.Size(186, 21);
            this.txtLangEngName.TabIndex = 4;
            this.txtLangEngName.Visible = false;
            this.txtLangEngName.TextChanged += new System.EventHandler(this.txtLangEngName_TextChanged);
            // 
            // lblLangEngName
            // 
            this.lblLangEngName.AutoSize = true;
            this.lblLangEngName.Location = new System.Drawing.Point(15, 37);
            this.lblLangEngName.Name = "lblLangEngName";
            this.lblLangEngName.Size = new System.Drawing.Size(73, 13);
            this.lblLangEngName.TabIndex = 16;
            this.lblLangEngName.Text = "English name:";
            this.lblLangEngName.Visible = false;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(15, 8);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(103, 13);
            this.lblLanguage.TabIndex = 12;
            this.lblLanguage.Text = "Choose a language:";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Items.AddRange(new object[] {
            "English"});
            this.cmbLanguage.Location = new System.Drawing.Point(120, 5);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(196, 21);
            this.cmbLanguage.TabIndex = 0;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // btnRemoveLanguage
            // 
            this.btnRemoveLanguage.AutoSize = true;
            this.btnRemoveLanguage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemoveLanguage.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveLanguage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveLanguage.Location = new System.Drawing.Point(436, 3);
            this.btnRemoveLanguage.Name = "btnRemoveLanguage";
            this.btnRemoveLanguage.Size = new System.Drawing.Size(64, 23);
            this.btnRemoveLanguage.TabIndex = 3;
            this.btnRemoveLanguage.Text = "Delete";
            this.btnRemoveLanguage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveLanguage.UseVisualStyleBackColor = true;
            this.btnRemoveLanguage.Click += new System.EventHandler(this.btnRemoveLanguage_Click);
            // 
            // btnNewLanguage
            // 
            this.btnNewLanguage.AutoSize = true;
            this.btnNewLanguage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnNewLanguage.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnNewLanguage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewLanguage.Location = new System.Drawing.Point(364, 3);
            this.btnNewLanguage.Name = "btnNewLanguage";
            this.btnNewLanguage.Size = new System.Drawing.Size(54, 23);
            this.btnNewLanguage.TabIndex = 2;
            this.btnNewLanguage.Text = "New";
            this.btnNewLanguage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewLanguage.UseVisualStyleBackColor = true;
            this.btnNewLanguage.Click += new System.EventHandler(this.btnNewLanguage_Click);
            // 
            // btnEditLanguage
            // 
            this.btnEditLanguage.AutoSize = true;
            this.btnEditLanguage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditLanguage.Image = global::norleVo.Designer.Properties.Resources.rename;
            this.btnEditLanguage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditLanguage.Location = new System.Drawing.Point(301, 3);
            this.btnEditLanguage.Name = "btnEditLanguage";
            this.btnEditLanguage.Size = new System.Drawing.Size(51, 23);
            this.btnEditLanguage.TabIndex = 1;
            this.btnEditLanguage.Text = "Edit";
            this.btnEditLanguage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditLanguage.UseVisualStyleBackColor = true;
            this.btnEditLanguage.Click += new System.EventHandler(this.btnEditLanguage_Click);
            // 
            // panTranslationButtons
            // 
            this.panTranslationButtons.Controls.Add(this.btnDiscardLangTemp);
            this.panTranslationButtons.Controls.Add(this.btnApplyLangTemp);
            this.panTranslationButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panTranslationButtons.Location = new System.Drawing.Point(0, 28);
            this.panTranslationButtons.Name = "panTranslationButtons";
            this.panTranslationButtons.Size = new System.Drawing.Size(104, 33);
            this.panTranslationButtons.TabIndex = 2;
            this.panTranslationButtons.Visible = false;
            // 
            // btnDiscardLangTemp
            // 
            this.btnDiscardLangTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscardLangTemp.AutoSize = true;
            this.btnDiscardLangTemp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDiscardLangTemp.Image = global::norleVo.Designer.Properties.Resources.discard_changes;
            this.btnDiscardLangTemp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDiscardLangTemp.Location = new System.Drawing.Point(-15, 5);
            this.btnDiscardLangTemp.Name = "btnDiscardLangTemp";
            this.btnDiscardLangTemp.Size = new System.Drawing.Size(113, 23);
            this.btnDiscardLangTemp.TabIndex = 1;
            this.btnDiscardLangTemp.Text = "Discard Changes";
            this.btnDiscardLangTemp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDiscardLangTemp.Click += new System.EventHandler(this.btnDiscardLangTemp_Click);
            // 
            // btnApplyLangTemp
            // 
            this.btnApplyLangTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyLangTemp.AutoSize = true;
            this.btnApplyLangTemp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnApplyLangTemp.Image = global::norleVo.Designer.Properties.Resources.accept_changes;
            this.btnApplyLangTemp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApplyLangTemp.Location = new System.Drawing.Point(-120, 5);
            this.btnApplyLangTemp.Name = "btnApplyLangTemp";
            this.btnApplyLangTemp.Size = new System.Drawing.Size(102, 23);
            this.btnApplyLangTemp.TabIndex = 0;
            this.btnApplyLangTemp.Text = "Add Language";
            this.btnApplyLangTemp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnApplyLangTemp.Click += new System.EventHandler(this.btnApplyLangTemp_Click);
            // 
            // panRegistry
            // 
            this.panRegistry.Controls.Add(this.btnRegBrowse);
            this.panRegistry.Controls.Add(this.btnCancelRegChange);
            this.panRegistry.Controls.Add(this.treeRegistry);
            this.panRegistry.Controls.Add(this.btnApplyRegChange);
            this.panRegistry.Controls.Add(this.lblBaseKey);
            this.panRegistry.Controls.Add(this.btnEditRegMod);
            this.panRegistry.Controls.Add(this.comboRegBaseKey);
            this.panRegistry.Controls.Add(this.btnRemoveRegMod);
            this.panRegistry.Controls.Add(this.lblSubKey);
            this.panRegistry.Controls.Add(this.txtRegSubKey);
            this.panRegistry.Controls.Add(this.btnAddRegMod);
            this.panRegistry.Controls.Add(this.lblRegAction);
            this.panRegistry.Controls.Add(this.txtRegValueData);
            this.panRegistry.Controls.Add(this.comboRegAction);
            this.panRegistry.Controls.Add(this.lblValueData);
            this.panRegistry.Controls.Add(this.lblValueType);
            this.panRegistry.Controls.Add(this.txtRegValueName);
            this.panRegistry.Controls.Add(this.comboRegValueType);
            this.panRegistry.Controls.Add(this.lblValueName);
            this.panRegistry.Location = new System.Drawing.Point(246, 111);
            this.panRegistry.Name = "panRegistry";
            this.panRegistry.Size = new System.Drawing.Size(47, 27);
            this.panRegistry.TabIndex = 5;
            this.panRegistry.Visible = false;
            this.panRegistry.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // btnRegBrowse
            // 
            this.btnRegBrowse.AutoSize = true;
            this.btnRegBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRegBrowse.Location = new System.Drawing.Point(498, 184);
            this.btnRegBrowse.Name = "btnRegBrowse";
            this.btnRegBrowse.Size = new System.Drawing.Size(68, 23);
            this.btnRegBrowse.TabIndex = 27;
            this.btnRegBrowse.Text = "Browse...";
            this.btnRegBrowse.UseVisualStyleBackColor = true;
            this.btnRegBrowse.Click += new System.EventHandler(this.btnRegBrowse_Click);
            // 
            // btnCancelRegChange
            // 
            this.btnCancelRegChange.AutoSize = true;
            this.btnCancelRegChange.Image = global::norleVo.Designer.Properties.Resources.discard_changes;
            this.btnCancelRegChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelRegChange.Location = new System.Drawing.Point(453, 212);
            this.btnCancelRegChange.Name = "btnCancelRegChange";
            this.btnCancelRegChange.Size = new System.Drawing.Size(113, 25);
            this.btnCancelRegChange.TabIndex = 9;
            this.btnCancelRegChange.Text = "Discard Changes";
            this.btnCancelRegChange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelRegChange.Visible = false;
            this.btnCancelRegChange.Click += new System.EventHandler(this.btnCancelRegChange_Click);
            // 
            // treeRegistry
            // 
            this.treeRegistry.AllowDrop = true;
            this.treeRegistry.HideSelection = false;
            this.treeRegistry.HotTracking = true;
            this.treeRegistry.Indent = 19;
            this.treeRegistry.Location = new System.Drawing.Point(4, 4);
            this.treeRegistry.Name = "treeRegistry";
            this.treeRegistry.ShowLines = false;
            this.treeRegistry.Size = new System.Drawing.Size(296, 218);
            this.treeRegistry.TabIndex = 0;
            this.treeRegistry.DoubleClick += new System.EventHandler(this.treeRegistry_DoubleClick);
            this.treeRegistry.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeRegistry_MouseUp);
            this.treeRegistry.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeRegistry_AfterSelect);
            this.treeRegistry.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeRegistry_KeyUp);
            this.treeRegistry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeRegistry_KeyDown);
            // 
            // btnApplyRegChange
            // 
            this.btnApplyRegChange.AutoSize = true;
            this.btnApplyRegChange.Image = global::norleVo.Designer.Properties.Resources.accept_changes;
            this.btnApplyRegChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApplyRegChange.Location = new System.Drawing.Point(453, 184);
            this.btnApplyRegChange.Name = "btnApplyRegChange";
            this.btnApplyRegChange.Size = new System.Drawing.Size(113, 25);
            this.btnApplyRegChange.TabIndex = 8;
            this.btnApplyRegChange.Text = "Apply Changes";
            this.btnApplyRegChange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnApplyRegChange.Visible = false;
            this.btnApplyRegChange.Click += new System.EventHandler(this.btnApplyRegChange_Click);
            // 
            // lblBaseKey
            // 
            this.lblBaseKey.AutoSize = true;
            this.lblBaseKey.Location = new System.Drawing.Point(310, 50);
            this.lblBaseKey.Name = "lblBaseKey";
            this.lblBaseKey.Size = new System.Drawing.Size(55, 13);
            this.lblBaseKey.TabIndex = 16;
            this.lblBaseKey.Text = "Base Key:";
            // 
            // btnEditRegMod
            // 
            this.btnEditRegMod.AutoSize = true;
            this.btnEditRegMod.Enabled = false;
            this.btnEditRegMod.Image = global::norleVo.Designer.Properties.Resources.rename;
            this.btnEditRegMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditRegMod.Location = new System.Drawing.Point(249, 228);
            this.btnEditRegMod.Name = "btnEditRegMod";
            this.btnEditRegMod.Size = new System.Drawing.Size(51, 23);
            this.btnEditRegMod.TabIndex = 11;
            this.btnEditRegMod.Text = "Edit";
            this.btnEditRegMod.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditRegMod.UseVisualStyleBackColor = true;
            this.btnEditRegMod.Click += new System.EventHandler(this.btnEditRegMod_Click);
            // 
            // comboRegBaseKey
            // 
            this.comboRegBaseKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRegBaseKey.FormattingEnabled = true;
            this.comboRegBaseKey.Items.AddRange(new object[] {
            "HKEY_CLASSES_ROOT",
            "HKEY_CURRENT_CONFIG",
            "HKEY_CURRENT_USER",
            "HKEY_LOCAL_MACHINE",
            "HKEY_USERS"});
            this.comboRegBaseKey.Location = new System.Drawing.Point(386, 47);
            this.comboRegBaseKey.Name = "comboRegBaseKey";
            this.comboRegBaseKey.Size = new System.Drawing.Size(178, 21);
            this.comboRegBaseKey.TabIndex = 2;
            this.comboRegBaseKey.SelectedIndexChanged += new System.EventHandler(this.comboRegBaseKey_SelectedIndexChanged);
            this.comboRegBaseKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboRegBaseKey_KeyUp);
            // 
            // btnRemoveRegMod
            // 
            this.btnRemoveRegMod.AutoSize = true;
            this.btnRemoveRegMod.Enabled = false;
            this.btnRemoveRegMod.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveRegMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveRegMod.Location = new System.Drawing.Point(4, 228);
            this.btnRemoveRegMod.Name = "btnRemoveRegMod";
            this.btnRemoveRegMod.Size = new System.Drawing.Size(64, 23);
            this.btnRemoveRegMod.TabIndex = 10;
            this.btnRemoveRegMod.Text = "Delete";
            this.btnRemoveRegMod.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveRegMod.UseVisualStyleBackColor = true;
            this.btnRemoveRegMod.Click += new System.EventHandler(this.btnRemoveRegMod_Click);
            // 
            // lblSubKey
            // 
            this.lblSubKey.AutoSize = true;
            this.lblSubKey.Location = new System.Drawing.Point(309, 77);
            this.lblSubKey.Name = "lblSubKey";
            this.lblSubKey.Size = new System.Drawing.Size(50, 13);
            this.lblSubKey.TabIndex = 18;
            this.lblSubKey.Text = "Sub Key:";
            // 
            // txtRegSubKey
            // 
            this.txtRegSubKey.Location = new System.Drawing.Point(386, 74);
            this.txtRegSubKey.Name = "txtRegSubKey";
            this.txtRegSubKey.PromptText = "e.g. SOFTWARE\\%product%";
            this.txtRegSubKey.Size = new System.Drawing.Size(178, 21);
            this.txtRegSubKey.TabIndex = 3;
            this.txtRegSubKey.TextChanged += new System.EventHandler(this.txtReg_TextChanged);
            this.txtRegSubKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRegSubKey_KeyUp);
            // 
            // btnAddRegMod
            // 
            this.btnAddRegMod.AutoSize = true;
            this.btnAddRegMod.Enabled = false;
            this.btnAddRegMod.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnAddRegMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRegMod.Location = new System.Drawing.Point(436, 184);
            this.btnAddRegMod.Name = "btnAddRegMod";
            this.btnAddRegMod.Size = new System.Drawing.Size(130, 25);
            this.btnAddRegMod.TabIndex = 7;
            this.btnAddRegMod.Text = "Add registry change";
            this.btnAddRegMod.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddRegMod.Click += new System.EventHandler(this.btnAddRegMod_Click);
            // 
            // lblRegAction
            // 
            this.lblRegAction.AutoSize = true;
            this.lblRegAction.Location = new System.Drawing.Point(309, 15);
            this.lblRegAction.Name = "lblRegAction";
            this.lblRegAction.Size = new System.Drawing.Size(41, 13);
            this.lblRegAction.TabIndex = 20;
            this.lblRegAction.Text = "Action:";
            // 
            // txtRegValueData
            // 
            this.txtRegValueData.Location = new System.Drawing.Point(386, 160);
            this.txtRegValueData.Name = "txtRegValueData";
            this.txtRegValueData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRegValueData.Size = new System.Drawing.Size(178, 21);
            this.txtRegValueData.TabIndex = 6;
            this.txtRegValueData.WordWrap = false;
            this.txtRegValueData.TextChanged += new System.EventHandler(this.txtReg_TextChanged);
            this.txtRegValueData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRegValueData_KeyUp);
            // 
            // comboRegAction
            // 
            this.comboRegAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRegAction.FormattingEnabled = true;
            this.comboRegAction.Items.AddRange(new object[] {
            "Create Value",
            "Remove Value",
            "Create Key",
            "Remove Key"});
            this.comboRegAction.Location = new System.Drawing.Point(386, 12);
            this.comboRegAction.Name = "comboRegAction";
            this.comboRegAction.Size = new System.Drawing.Size(178, 21);
            this.comboRegAction.TabIndex = 1;
            this.comboRegAction.SelectedIndexChanged += new System.EventHandler(this.comboRegAction_SelectedIndexChanged);
            this.comboRegAction.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboRegAction_KeyUp);
            // 
            // lblValueData
            // 
            this.lblValueData.AutoSize = true;
            this.lblValueData.Location = new System.Drawing.Point(310, 163);
            this.lblValueData.Name = "lblValueData";
            this.lblValueData.Size = new System.Drawing.Size(63, 13);
            this.lblValueData.TabIndex = 26;
            this.lblValueData.Text = "Value Data:";
            // 
            // lblValueType
            // 
            this.lblValueType.AutoSize = true;
            this.lblValueType.Location = new System.Drawing.Point(309, 136);
            this.lblValueType.Name = "lblValueType";
            this.lblValueType.Size = new System.Drawing.Size(64, 13);
            this.lblValueType.TabIndex = 22;
            this.lblValueType.Text = "Value Type:";
            // 
            // txtRegValueName
            // 
            this.txtRegValueName.Location = new System.Drawing.Point(386, 106);
            this.txtRegValueName.Name = "txtRegValueName";
            this.txtRegValueName.Size = new System.Drawing.Size(178, 21);
            this.txtRegValueName.TabIndex = 4;
            this.txtRegValueName.TextChanged += new System.EventHandler(this.txtReg_TextChanged);
            this.txtRegValueName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRegValueName_KeyUp);
            // 
            // comboRegValueType
            // 
            this.comboRegValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRegValueType.FormattingEnabled = true;
            this.comboRegValueType.Items.AddRange(new object[] {
            "String (REG_SZ)",
            "ExpandString (REG_EXPAND_SZ)",
            "MultiString (REG_MULTI_SZ)",
            "Binary (REG_BINARY)",
            "32-bit Integer (REG_DWORD)",
            "64-bit Integer (REG_QWORD)"});
            this.comboRegValueType.Location = new System.Drawing.Point(386, 133);
            this.comboRegValueType.Name = "comboRegValueType";
            this.comboRegValueType.Size = new System.Drawing.Size(178, 21);
            this.comboRegValueType.TabIndex = 5;
            this.comboRegValueType.SelectedIndexChanged += new System.EventHandler(this.comboRegValueType_SelectedIndexChanged);
            this.comboRegValueType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboRegValueType_KeyUp);
            // 
            // lblValueName
            // 
            this.lblValueName.AutoSize = true;
            this.lblValueName.Location = new System.Drawing.Point(309, 109);
            this.lblValueName.Name = "lblValueName";
            this.lblValueName.Size = new System.Drawing.Size(67, 13);
            this.lblValueName.TabIndex = 24;
            this.lblValueName.Text = "Value Name:";
            // 
            // panGeneralInfo
            // 
            this.panGeneralInfo.Controls.Add(this.txtProductName);
            this.panGeneralInfo.Controls.Add(this.txtCompanyName);
            this.panGeneralInfo.Controls.Add(this.label2);
            this.panGeneralInfo.Controls.Add(this.label1);
            this.panGeneralInfo.Location = new System.Drawing.Point(348, 230);
            this.panGeneralInfo.Name = "panGeneralInfo";
            this.panGeneralInfo.Size = new System.Drawing.Size(43, 24);
            this.panGeneralInfo.TabIndex = 0;
            this.panGeneralInfo.Visible = false;
            this.panGeneralInfo.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // txtProductName
            // 
            this.txtProductName.Location = new System.Drawing.Point(106, 35);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(195, 21);
            this.txtProductName.TabIndex = 12;
            this.txtProductName.TextChanged += new System.EventHandler(this.txtProductName_TextChanged);
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(106, 5);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(195, 21);
            this.txtCompanyName.TabIndex = 9;
            this.txtCompanyName.TextChanged += new System.EventHandler(this.txtCompanyName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Company Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Product Name:";
            // 
            // panUpdateFilesFolders
            // 
            this.panUpdateFilesFolders.Controls.Add(this.txtFandF_LocalPath);
            this.panUpdateFilesFolders.Controls.Add(this.panShortcutInfo);
            this.panUpdateFilesFolders.Controls.Add(this.btnRemoveFileFolder);
            this.panUpdateFilesFolders.Controls.Add(this.treeFiles);
            this.panUpdateFilesFolders.Controls.Add(this.btnNewFolder);
            this.panUpdateFilesFolders.Controls.Add(this.btnAddFiles);
            this.panUpdateFilesFolders.Controls.Add(this.panFileExtended);
            this.panUpdateFilesFolders.Controls.Add(this.btnAddFolder);
            this.panUpdateFilesFolders.Controls.Add(this.lblFandF_Filename);
            this.panUpdateFilesFolders.Controls.Add(this.txtFandF_Filename);
            this.panUpdateFilesFolders.Controls.Add(this.lblFandF_LocalPath);
            this.panUpdateFilesFolders.Location = new System.Drawing.Point(105, 105);
            this.panUpdateFilesFolders.Name = "panUpdateFilesFolders";
            this.panUpdateFilesFolders.Size = new System.Drawing.Size(90, 36);
            this.panUpdateFilesFolders.TabIndex = 4;
            this.panUpdateFilesFolders.Visible = false;
            this.panUpdateFilesFolders.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // txtFandF_LocalPath
            // 
            this.txtFandF_LocalPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtFandF_LocalPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtFandF_LocalPath.Location = new System.Drawing.Point(95, 212);
            this.txtFandF_LocalPath.Name = "txtFandF_LocalPath";
            this.txtFandF_LocalPath.Size = new System.Drawing.Size(248, 21);
            this.txtFandF_LocalPath.TabIndex = 6;
            this.txtFandF_LocalPath.TextChanged += new System.EventHandler(this.txtFandF_TextChanged);
            // 
            // panShortcutInfo
            // 
            this.panShortcutInfo.Controls.Add(this.cmbShortcutWindowStyle);
            this.panShortcutInfo.Controls.Add(this.txtShortcutDescription);
            this.panShortcutInfo.Controls.Add(this.txtShortcutWorkingDir);
            this.panShortcutInfo.Controls.Add(this.lblShortcutDescription);
            this.panShortcutInfo.Controls.Add(this.lblShortcutWindowStyle);
            this.panShortcutInfo.Controls.Add(this.lblShortcutWorkingDir);
            this.panShortcutInfo.Controls.Add(this.btnShortcutMoreLess);
            this.panShortcutInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panShortcutInfo.Location = new System.Drawing.Point(0, -48);
            this.panShortcutInfo.Name = "panShortcutInfo";
            this.panShortcutInfo.Size = new System.Drawing.Size(90, 42);
            this.panShortcutInfo.TabIndex = 37;
            this.panShortcutInfo.Visible = false;
            // 
            // cmbShortcutWindowStyle
            // 
            this.cmbShortcutWindowStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortcutWindowStyle.FormattingEnabled = true;
            this.cmbShortcutWindowStyle.Items.AddRange(new object[] {
            "Normal window",
            "Minimized",
            "Maximized"});
            this.cmbShortcutWindowStyle.Location = new System.Drawing.Point(95, 27);
            this.cmbShortcutWindowStyle.Name = "cmbShortcutWindowStyle";
            this.cmbShortcutWindowStyle.Size = new System.Drawing.Size(138, 21);
            this.cmbShortcutWindowStyle.TabIndex = 40;
            this.cmbShortcutWindowStyle.SelectedIndexChanged += new System.EventHandler(this.cmbShortcutWindowStyle_SelectedIndexChanged);
            // 
            // txtShortcutDescription
            // 
            this.txtShortcutDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtShortcutDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtShortcutDescription.Location = new System.Drawing.Point(95, 54);
            this.txtShortcutDescription.Name = "txtShortcutDescription";
            this.txtShortcutDescription.Size = new System.Drawing.Size(248, 21);
            this.txtShortcutDescription.TabIndex = 39;
            this.txtShortcutDescription.TextChanged += new System.EventHandler(this.txtShortcutDescription_TextChanged);
            // 
            // txtShortcutWorkingDir
            // 
            this.txtShortcutWorkingDir.Location = new System.Drawing.Point(95, 0);
            this.txtShortcutWorkingDir.Name = "txtShortcutWorkingDir";
            this.txtShortcutWorkingDir.Size = new System.Drawing.Size(248, 21);
            this.txtShortcutWorkingDir.TabIndex = 38;
            this.txtShortcutWorkingDir.TextChanged += new System.EventHandler(this.txtShortcutWorkingDir_TextChanged);
            // 
            // lblShortcutDescription
            // 
            this.lblShortcutDescription.AutoSize = true;
            this.lblShortcutDescription.Location = new System.Drawing.Point(9, 57);
            this.lblShortcutDescription.Name = "lblShortcutDescription";
            this.lblShortcutDescription.Size = new System.Drawing.Size(56, 13);
            this.lblShortcutDescription.TabIndex = 31;
            this.lblShortcutDescription.Text = "Comment:";
            // 
            // lblShortcutWindowStyle
            // 
            this.lblShortcutWindowStyle.AutoSize = true;
            this.lblShortcutWindowStyle.Location = new System.Drawing.Point(9, 30);
            this.lblShortcutWindowStyle.Name = "lblShortcutWindowStyle";
            this.lblShortcutWindowStyle.Size = new System.Drawing.Size(30, 13);
            this.lblShortcutWindowStyle.TabIndex = 30;
            this.lblShortcutWindowStyle.Text = "Run:";
            // 
            // lblShortcutWorkingDir
            // 
            this.lblShortcutWorkingDir.AutoSize = true;
            this.lblShortcutWorkingDir.Location = new System.Drawing.Point(9, 3);
            this.lblShortcutWorkingDir.Name = "lblShortcutWorkingDir";
            this.lblShortcutWorkingDir.Size = new System.Drawing.Size(46, 13);
            this.lblShortcutWorkingDir.TabIndex = 29;
            this.lblShortcutWorkingDir.Text = "Start in:";
            // 
            // btnShortcutMoreLess
            // 
            this.btnShortcutMoreLess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShortcutMoreLess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShortcutMoreLess.Location = new System.Drawing.Point(11, 13);
            this.btnShortcutMoreLess.Name = "btnShortcutMoreLess";
            this.btnShortcutMoreLess.Size = new System.Drawing.Size(53, 21);
            this.btnShortcutMoreLess.TabIndex = 0;
            this.btnShortcutMoreLess.Text = "More";
            this.btnShortcutMoreLess.UseVisualStyleBackColor = true;
            this.btnShortcutMoreLess.Click += new System.EventHandler(this.btnShortcutMoreLess_Click);
            // 
            // btnRemoveFileFolder
            // 
            this.btnRemoveFileFolder.AutoSize = true;
            this.btnRemoveFileFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemoveFileFolder.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveFileFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveFileFolder.Location = new System.Drawing.Point(306, 151);
            this.btnRemoveFileFolder.Name = "btnRemoveFileFolder";
            this.btnRemoveFileFolder.Size = new System.Drawing.Size(64, 23);
            this.btnRemoveFileFolder.TabIndex = 4;
            this.btnRemoveFileFolder.Text = "Delete";
            this.btnRemoveFileFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveFileFolder.Click += new System.EventHandler(this.btnRemoveFileFolder_Click);
            // 
            // treeFiles
            // 
            this.treeFiles.AllowDrop = true;
            this.treeFiles.FileNodeValidation = true;
            this.treeFiles.HideSelection = false;
            this.treeFiles.HotTracking = true;
            this.treeFiles.Indent = 19;
            this.treeFiles.LabelEdit = true;
            this.treeFiles.Location = new System.Drawing.Point(4, 4);
            this.treeFiles.Name = "treeFiles";
            this.treeFiles.ShowLines = false;
            this.treeFiles.Size = new System.Drawing.Size(297, 170);
            this.treeFiles.TabIndex = 0;
            this.treeFiles.DragLeave += new System.EventHandler(this.treeFiles_DragLeave);
            this.treeFiles.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeFiles_AfterLabelEdit);
            this.treeFiles.DoubleClick += new System.EventHandler(this.treeFiles_DoubleClick);
            this.treeFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeFiles_MouseUp);
            this.treeFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeFiles_DragDrop);
            this.treeFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFiles_AfterSelect);
            this.treeFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeFiles_MouseDown);
            this.treeFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeFiles_DragEnter);
            this.treeFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeFiles_KeyUp);
            this.treeFiles.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeFiles_BeforeLabelEdit);
            this.treeFiles.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFiles_BeforeSelect);
            this.treeFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeFiles_KeyDown);
            this.treeFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeFiles_ItemDrag);
            this.treeFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.treeFiles_DragOver);
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.AutoSize = true;
            this.btnNewFolder.Image = global::norleVo.Designer.Properties.Resources.new_folder;
            this.btnNewFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewFolder.Location = new System.Drawing.Point(306, 58);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(87, 24);
            this.btnNewFolder.TabIndex = 3;
            this.btnNewFolder.Text = "New Folder";
            this.btnNewFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.AutoSize = true;
            this.btnAddFiles.Image = global::norleVo.Designer.Properties.Resources.add_files;
            this.btnAddFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFiles.Location = new System.Drawing.Point(306, 4);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(87, 24);
            this.btnAddFiles.TabIndex = 1;
            this.btnAddFiles.Text = "Add Files";
            this.btnAddFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // panFileExtended
            // 
            this.panFileExtended.Controls.Add(this.txtFandF_Switches);
            this.panFileExtended.Controls.Add(this.chkWaitForExecution);
            this.panFileExtended.Controls.Add(this.radioAfterUpdate);
            this.panFileExtended.Controls.Add(this.radioBeforeUpdate);
            this.panFileExtended.Controls.Add(this.chkExecuteFile);
            this.panFileExtended.Controls.Add(this.lblCommandLineSwitches);
            this.panFileExtended.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panFileExtended.Location = new System.Drawing.Point(0, -6);
            this.panFileExtended.Name = "panFileExtended";
            this.panFileExtended.Size = new System.Drawing.Size(90, 42);
            this.panFileExtended.TabIndex = 36;
            this.panFileExtended.Visible = false;
            // 
            // txtFandF_Switches
            // 
            this.txtFandF_Switches.Location = new System.Drawing.Point(140, 87);
            this.txtFandF_Switches.Name = "txtFandF_Switches";
            this.txtFandF_Switches.Size = new System.Drawing.Size(248, 21);
            this.txtFandF_Switches.TabIndex = 4;
            this.txtFandF_Switches.TextChanged += new System.EventHandler(this.txtFandF_Switches_TextChanged);
            // 
            // chkWaitForExecution
            // 
            this.chkWaitForExecution.AutoSize = true;
            this.chkWaitForExecution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaitForExecution.Location = new System.Drawing.Point(9, 65);
            this.chkWaitForExecution.Name = "chkWaitForExecution";
            this.chkWaitForExecution.Size = new System.Drawing.Size(249, 18);
            this.chkWaitForExecution.TabIndex = 3;
            this.chkWaitForExecution.Text = "Wait for execution to finish before continuing";
            this.chkWaitForExecution.CheckedChanged += new System.EventHandler(this.chkWaitForExecution_CheckedChanged);
            // 
            // radioAfterUpdate
            // 
            this.radioAfterUpdate.AutoSize = true;
            this.radioAfterUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioAfterUpdate.Location = new System.Drawing.Point(27, 42);
            this.radioAfterUpdate.Name = "radioAfterUpdate";
            this.radioAfterUpdate.Size = new System.Drawing.Size(161, 18);
            this.radioAfterUpdate.TabIndex = 2;
            this.radioAfterUpdate.Text = "After updating has finished";
            // 
            // radioBeforeUpdate
            // 
            this.radioBeforeUpdate.AutoSize = true;
            this.radioBeforeUpdate.Checked = true;
            this.radioBeforeUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBeforeUpdate.Location = new System.Drawing.Point(27, 21);
            this.radioBeforeUpdate.Name = "radioBeforeUpdate";
            this.radioBeforeUpdate.Size = new System.Drawing.Size(161, 18);
            this.radioBeforeUpdate.TabIndex = 1;
            this.radioBeforeUpdate.TabStop = true;
            this.radioBeforeUpdate.Text = "Before updating has begun";
            this.radioBeforeUpdate.CheckedChanged += new System.EventHandler(this.radioBeforeUpdate_CheckedChanged);
            // 
            // chkExecuteFile
            // 
            this.chkExecuteFile.AutoSize = true;
            this.chkExecuteFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExecuteFile.Location = new System.Drawing.Point(9, 0);
            this.chkExecuteFile.Name = "chkExecuteFile";
            this.chkExecuteFile.Size = new System.Drawing.Size(88, 18);
            this.chkExecuteFile.TabIndex = 0;
            this.chkExecuteFile.Text = "Execute file";
            this.chkExecuteFile.CheckedChanged += new System.EventHandler(this.chkExecuteFile_CheckedChanged);
            // 
            // lblCommandLineSwitches
            // 
            this.lblCommandLineSwitches.AutoSize = true;
            this.lblCommandLineSwitches.Location = new System.Drawing.Point(9, 90);
            this.lblCommandLineSwitches.Name = "lblCommandLineSwitches";
            this.lblCommandLineSwitches.Size = new System.Drawing.Size(125, 13);
            this.lblCommandLineSwitches.TabIndex = 29;
            this.lblCommandLineSwitches.Text = "Command Line Switches:";
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.AutoSize = true;
            this.btnAddFolder.Image = global::norleVo.Designer.Properties.Resources.add_folder;
            this.btnAddFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFolder.Location = new System.Drawing.Point(306, 31);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(87, 24);
            this.btnAddFolder.TabIndex = 2;
            this.btnAddFolder.Text = "Add Folder";
            this.btnAddFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // lblFandF_Filename
            // 
            this.lblFandF_Filename.AutoSize = true;
            this.lblFandF_Filename.Location = new System.Drawing.Point(9, 188);
            this.lblFandF_Filename.Name = "lblFandF_Filename";
            this.lblFandF_Filename.Size = new System.Drawing.Size(56, 13);
            this.lblFandF_Filename.TabIndex = 28;
            this.lblFandF_Filename.Text = "File name:";
            // 
            // txtFandF_Filename
            // 
            this.txtFandF_Filename.Location = new System.Drawing.Point(95, 185);
            this.txtFandF_Filename.Name = "txtFandF_Filename";
            this.txtFandF_Filename.Size = new System.Drawing.Size(248, 21);
            this.txtFandF_Filename.TabIndex = 5;
            this.txtFandF_Filename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFandF_Filename_KeyDown);
            this.txtFandF_Filename.Leave += new System.EventHandler(this.txtFandF_Filename_Leave);
            // 
            // lblFandF_LocalPath
            // 
            this.lblFandF_LocalPath.AutoSize = true;
            this.lblFandF_LocalPath.Location = new System.Drawing.Point(9, 215);
            this.lblFandF_LocalPath.Name = "lblFandF_LocalPath";
            this.lblFandF_LocalPath.Size = new System.Drawing.Size(60, 13);
            this.lblFandF_LocalPath.TabIndex = 30;
            this.lblFandF_LocalPath.Text = "Local path:";
            // 
            // panClientTheme
            // 
            this.panClientTheme.Controls.Add(this.grpNewTheme);
            this.panClientTheme.Controls.Add(this.btnRemoveTheme);
            this.panClientTheme.Controls.Add(this.overlayHeader);
            this.panClientTheme.Controls.Add(this.btnEditTheme);
            this.panClientTheme.Controls.Add(this.cmbThemes);
            this.panClientTheme.Controls.Add(this.overlayWelcome);
            this.panClientTheme.Controls.Add(this.lblThemeChoose);
            this.panClientTheme.Controls.Add(this.btnNewTheme);
            this.panClientTheme.Location = new System.Drawing.Point(205, 200);
            this.panClientTheme.Name = "panClientTheme";
            this.panClientTheme.Size = new System.Drawing.Size(73, 39);
            this.panClientTheme.TabIndex = 1;
            this.panClientTheme.Visible = false;
            this.panClientTheme.Layout += new System.Windows.Forms.LayoutEventHandler(this.CurrentPanel_Layout);
            // 
            // grpNewTheme
            // 
            this.grpNewTheme.BackColor = System.Drawing.SystemColors.Control;
            this.grpNewTheme.Controls.Add(this.chkThemeHideHeaderDiv);
            this.grpNewTheme.Controls.Add(this.lblHeaderTitle);
            this.grpNewTheme.Controls.Add(this.lblHeaderTextColor);
            this.grpNewTheme.Controls.Add(this.cmbHeaderTextColor);
            this.grpNewTheme.Controls.Add(this.lblHeaderTextIndent);
            this.grpNewTheme.Controls.Add(this.txtHeaderTextIndent);
            this.grpNewTheme.Controls.Add(this.lblThemeName);
            this.grpNewTheme.Controls.Add(this.btnDiscardTheme);
            this.grpNewTheme.Controls.Add(this.lblHeaderAlign);
            this.grpNewTheme.Controls.Add(this.lblSideImg);
            this.grpNewTheme.Controls.Add(this.txtThemeName);
            this.grpNewTheme.Controls.Add(this.btnAddApplyTheme);
            this.grpNewTheme.Controls.Add(this.cmbHeaderAlign);
            this.grpNewTheme.Controls.Add(this.lblTopImg);
            this.grpNewTheme.Controls.Add(this.btnBrowseTopImg);
            this.grpNewTheme.Controls.Add(this.txtTopImg);
            this.grpNewTheme.Controls.Add(this.txtSideImg);
            this.grpNewTheme.Controls.Add(this.btnBrowseSideImg);
            this.grpNewTheme.Location = new System.Drawing.Point(15, 250);
            this.grpNewTheme.Name = "grpNewTheme";
            this.grpNewTheme.Size = new System.Drawing.Size(536, 198);
            this.grpNewTheme.TabIndex = 5;
            this.grpNewTheme.Visible = false;
            // 
            // chkThemeHideHeaderDiv
            // 
            this.chkThemeHideHeaderDiv.AutoSize = true;
            this.chkThemeHideHeaderDiv.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkThemeHideHeaderDiv.Location = new System.Drawing.Point(290, 149);
            this.chkThemeHideHeaderDiv.Name = "chkThemeHideHeaderDiv";
            this.chkThemeHideHeaderDiv.Size = new System.Drawing.Size(125, 18);
            this.chkThemeHideHeaderDiv.TabIndex = 28;
            this.chkThemeHideHeaderDiv.Text = "Hide bottom divider";
            this.chkThemeHideHeaderDiv.UseVisualStyleBackColor = true;
            this.chkThemeHideHeaderDiv.CheckedChanged += new System.EventHandler(this.chkThemeHideHeaderDiv_CheckedChanged);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.AutoSize = true;
            this.lblHeaderTitle.Location = new System.Drawing.Point(0, 118);
            this.lblHeaderTitle.Name = "lblHeaderTitle";
            this.lblHeaderTitle.Size = new System.Drawing.Size(87, 13);
            this.lblHeaderTitle.TabIndex = 27;
            this.lblHeaderTitle.Text = "Header settings:";
            // 
            // lblHeaderTextColor
            // 
            this.lblHeaderTextColor.AutoSize = true;
            this.lblHeaderTextColor.Location = new System.Drawing.Point(102, 151);
            this.lblHeaderTextColor.Name = "lblHeaderTextColor";
            this.lblHeaderTextColor.Size = new System.Drawing.Size(59, 13);
            this.lblHeaderTextColor.TabIndex = 26;
            this.lblHeaderTextColor.Text = "Text color:";
            // 
            // cmbHeaderTextColor
            // 
            this.cmbHeaderTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHeaderTextColor.FormattingEnabled = true;
            this.cmbHeaderTextColor.Items.AddRange(new object[] {
            "Black",
            "White"});
            this.cmbHeaderTextColor.Location = new System.Drawing.Point(198, 148);
            this.cmbHeaderTextColor.Name = "cmbHeaderTextColor";
            this.cmbHeaderTextColor.Size = new System.Drawing.Size(71, 21);
            this.cmbHeaderTextColor.TabIndex = 7;
            this.cmbHeaderTextColor.SelectedIndexChanged += new System.EventHandler(this.cmbHeaderTextColor_SelectedIndexChanged);
            // 
            // lblHeaderTextIndent
            // 
            this.lblHeaderTextIndent.AutoSize = true;
            this.lblHeaderTextIndent.Location = new System.Drawing.Point(287, 118);
            this.lblHeaderTextIndent.Name = "lblHeaderTextIndent";
            this.lblHeaderTextIndent.Size = new System.Drawing.Size(66, 13);
            this.lblHeaderTextIndent.TabIndex = 24;
            this.lblHeaderTextIndent.Text = "Text indent:";
            // 
            // txtHeaderTextIndent
            // 
            this.txtHeaderTextIndent.EnableFiltering = true;
            this.txtHeaderTextIndent.Location = new System.Drawing.Point(359, 115);
            this.txtHeaderTextIndent.Name = "txtHeaderTextIndent";
            this.txtHeaderTextIndent.PositiveNumbersOnly = true;
            this.txtHeaderTextIndent.Size = new System.Drawing.Size(61, 21);
            this.txtHeaderTextIndent.TabIndex = 6;
            this.txtHeaderTextIndent.TextChanged += new System.EventHandler(this.txtHeaderTextIndent_TextChanged);
            // 
            // lblThemeName
            // 
            this.lblThemeName.AutoSize = true;
            this.lblThemeName.Location = new System.Drawing.Point(0, 33);
            this.lblThemeName.Name = "lblThemeName";
            this.lblThemeName.Size = new System.Drawing.Size(72, 13);
            this.lblThemeName.TabIndex = 16;
            this.lblThemeName.Text = "Theme name:";
            // 
            // btnDiscardTheme
            // 
            this.btnDiscardTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscardTheme.AutoSize = true;
            this.btnDiscardTheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDiscardTheme.Image = global::norleVo.Designer.Properties.Resources.discard_changes;
            this.btnDiscardTheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDiscardTheme.Location = new System.Drawing.Point(423, 173);
            this.btnDiscardTheme.Name = "btnDiscardTheme";
            this.btnDiscardTheme.Size = new System.Drawing.Size(113, 23);
            this.btnDiscardTheme.TabIndex = 9;
            this.btnDiscardTheme.Text = "Discard Changes";
            this.btnDiscardTheme.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDiscardTheme.Click += new System.EventHandler(this.btnDiscardTheme_Click);
            // 
            // lblHeaderAlign
            // 
            this.lblHeaderAlign.AutoSize = true;
            this.lblHeaderAlign.Location = new System.Drawing.Point(102, 118);
            this.lblHeaderAlign.Name = "lblHeaderAlign";
            this.lblHeaderAlign.Size = new System.Drawing.Size(90, 13);
            this.lblHeaderAlign.TabIndex = 14;
            this.lblHeaderAlign.Text = "Image alignment:";
            // 
            // lblSideImg
            // 
            this.lblSideImg.AutoSize = true;
            this.lblSideImg.Location = new System.Drawing.Point(0, 60);
            this.lblSideImg.Name = "lblSideImg";
            this.lblSideImg.Size = new System.Drawing.Size(69, 13);
            this.lblSideImg.TabIndex = 0;
            this.lblSideImg.Text = "Finish image:";
            // 
            // txtThemeName
            // 
            this.txtThemeName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtThemeName.Location = new System.Drawing.Point(84, 30);
            this.txtThemeName.Name = "txtThemeName";
            this.txtThemeName.Size = new System.Drawing.Size(164, 21);
            this.txtThemeName.TabIndex = 0;
            this.txtThemeName.TextChanged += new System.EventHandler(this.txtThemeName_TextChanged);
            // 
            // btnAddApplyTheme
            // 
            this.btnAddApplyTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddApplyTheme.AutoSize = true;
            this.btnAddApplyTheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddApplyTheme.Image = global::norleVo.Designer.Properties.Resources.accept_changes;
            this.btnAddApplyTheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddApplyTheme.Location = new System.Drawing.Point(335, 173);
            this.btnAddApplyTheme.Name = "btnAddApplyTheme";
            this.btnAddApplyTheme.Size = new System.Drawing.Size(87, 23);
            this.btnAddApplyTheme.TabIndex = 8;
            this.btnAddApplyTheme.Text = "Add Theme";
            this.btnAddApplyTheme.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddApplyTheme.Click += new System.EventHandler(this.btnAddApplyTheme_Click);
            // 
            // cmbHeaderAlign
            // 
            this.cmbHeaderAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHeaderAlign.FormattingEnabled = true;
            this.cmbHeaderAlign.Items.AddRange(new object[] {
            "Left",
            "Right",
            "Fill"});
            this.cmbHeaderAlign.Location = new System.Drawing.Point(198, 115);
            this.cmbHeaderAlign.Name = "cmbHeaderAlign";
            this.cmbHeaderAlign.Size = new System.Drawing.Size(71, 21);
            this.cmbHeaderAlign.TabIndex = 5;
            this.cmbHeaderAlign.SelectedIndexChanged += new System.EventHandler(this.cmbHeaderAlign_SelectedIndexChanged);
            // 
            // lblTopImg
            // 
            this.lblTopImg.AutoSize = true;
            this.lblTopImg.Location = new System.Drawing.Point(0, 88);
            this.lblTopImg.Name = "lblTopImg";
            this.lblTopImg.Size = new System.Drawing.Size(77, 13);
            this.lblTopImg.TabIndex = 1;
            this.lblTopImg.Text = "Header image:";
            // 
            // btnBrowseTopImg
            // 
            this.btnBrowseTopImg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowseTopImg.Location = new System.Drawing.Point(255, 84);
            this.btnBrowseTopImg.Name = "btnBrowseTopImg";
            this.btnBrowseTopImg.Size = new System.Drawing.Size(66, 21);
            this.btnBrowseTopImg.TabIndex = 4;
            this.btnBrowseTopImg.Text = "Browse...";
            this.btnBrowseTopImg.UseVisualStyleBackColor = true;
            this.btnBrowseTopImg.Click += new System.EventHandler(this.btnBrowseTopImg_Click);
            // 
            // txtTopImg
            // 
            this.txtTopImg.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtTopImg.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtTopImg.Location = new System.Drawing.Point(85, 85);
            this.txtTopImg.Name = "txtTopImg";
            this.txtTopImg.PromptText = "Width: ≤ 500, Height: 57 pixels";
            this.txtTopImg.Size = new System.Drawing.Size(164, 21);
            this.txtTopImg.TabIndex = 3;
            this.txtTopImg.TextChanged += new System.EventHandler(this.txtTopImg_TextChanged);
            // 
            // txtSideImg
            // 
            this.txtSideImg.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtSideImg.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtSideImg.Location = new System.Drawing.Point(85, 57);
            this.txtSideImg.Name = "txtSideImg";
            this.txtSideImg.PromptText = "Width: 164, Height: 314 pixels";
            this.txtSideImg.Size = new System.Drawing.Size(164, 21);
            this.txtSideImg.TabIndex = 1;
            this.txtSideImg.TextChanged += new System.EventHandler(this.txtSideImg_TextChanged);
            // 
            // btnBrowseSideImg
            // 
            this.btnBrowseSideImg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowseSideImg.Location = new System.Drawing.Point(255, 56);
            this.btnBrowseSideImg.Name = "btnBrowseSideImg";
            this.btnBrowseSideImg.Size = new System.Drawing.Size(66, 21);
            this.btnBrowseSideImg.TabIndex = 2;
            this.btnBrowseSideImg.Text = "Browse...";
            this.btnBrowseSideImg.UseVisualStyleBackColor = true;
            this.btnBrowseSideImg.Click += new System.EventHandler(this.btnBrowseSideImg_Click);
            // 
            // btnRemoveTheme
            // 
            this.btnRemoveTheme.AutoSize = true;
            this.btnRemoveTheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemoveTheme.Image = global::norleVo.Designer.Properties.Resources.list_remove;
            this.btnRemoveTheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveTheme.Location = new System.Drawing.Point(471, 216);
            this.btnRemoveTheme.Name = "btnRemoveTheme";
            this.btnRemoveTheme.Size = new System.Drawing.Size(64, 23);
            this.btnRemoveTheme.TabIndex = 4;
            this.btnRemoveTheme.Text = "Delete";
            this.btnRemoveTheme.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoveTheme.UseVisualStyleBackColor = true;
            this.btnRemoveTheme.Click += new System.EventHandler(this.btnRemoveTheme_Click);
            // 
            // overlayHeader
            // 
            this.overlayHeader.BackImage = global::norleVo.Designer.Properties.Resources.hpage;
            this.overlayHeader.HeaderTextColor = "Black";
            this.overlayHeader.HideHeaderDivider = false;
            this.overlayHeader.Location = new System.Drawing.Point(18, 0);
            this.overlayHeader.Name = "overlayHeader";
            this.overlayHeader.OverlayImageAlign = norleVo.Common.ImageAlign.Left;
            this.overlayHeader.OverlayImageFilename = null;
            this.overlayHeader.OverlayText = global::norleVo.Designer.Properties.Resources.htext;
            this.overlayHeader.OverlayTextOffset = -1;
            this.overlayHeader.Size = new System.Drawing.Size(274, 214);
            this.overlayHeader.TabIndex = 9;
            this.overlayHeader.TabStop = false;
            // 
            // btnEditTheme
            // 
            this.btnEditTheme.AutoSize = true;
            this.btnEditTheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditTheme.Image = global::norleVo.Designer.Properties.Resources.rename;
            this.btnEditTheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditTheme.Location = new System.Drawing.Point(336, 216);
            this.btnEditTheme.Name = "btnEditTheme";
            this.btnEditTheme.Size = new System.Drawing.Size(86, 23);
            this.btnEditTheme.TabIndex = 2;
            this.btnEditTheme.Text = "Edit Theme";
            this.btnEditTheme.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditTheme.UseVisualStyleBackColor = true;
            this.btnEditTheme.Click += new System.EventHandler(this.btnEditTheme_Click);
            // 
            // cmbThemes
            // 
            this.cmbThemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThemes.FormattingEnabled = true;
            this.cmbThemes.Location = new System.Drawing.Point(100, 218);
            this.cmbThemes.Name = "cmbThemes";
            this.cmbThemes.Size = new System.Drawing.Size(196, 21);
            this.cmbThemes.TabIndex = 1;
            this.cmbThemes.SelectedIndexChanged += new System.EventHandler(this.cmbThemes_SelectedIndexChanged);
            // 
            // overlayWelcome
            // 
            this.overlayWelcome.BackImage = global::norleVo.Designer.Properties.Resources.wpage;
            this.overlayWelcome.HeaderTextColor = "Black";
            this.overlayWelcome.HideHeaderDivider = false;
            this.overlayWelcome.Location = new System.Drawing.Point(299, 0);
            this.overlayWelcome.Name = "overlayWelcome";
            this.overlayWelcome.OverlayImageAlign = norleVo.Common.ImageAlign.Left;
            this.overlayWelcome.OverlayImageFilename = null;
            this.overlayWelcome.OverlayText = null;
            this.overlayWelcome.OverlayTextOffset = -1;
            this.overlayWelcome.Size = new System.Drawing.Size(274, 214);
            this.overlayWelcome.TabIndex = 8;
            this.overlayWelcome.TabStop = false;
            // 
            // lblThemeChoose
            // 
            this.lblThemeChoose.AutoSize = true;
            this.lblThemeChoose.Location = new System.Drawing.Point(15, 221);
            this.lblThemeChoose.Name = "lblThemeChoose";
            this.lblThemeChoose.Size = new System.Drawing.Size(89, 13);
            this.lblThemeChoose.TabIndex = 10;
            this.lblThemeChoose.Text = "Choose a theme:";
            // 
            // btnNewTheme
            // 
            this.btnNewTheme.AutoSize = true;
            this.btnNewTheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnNewTheme.Image = global::norleVo.Designer.Properties.Resources.list_add;
            this.btnNewTheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewTheme.Location = new System.Drawing.Point(421, 216);
            this.btnNewTheme.Name = "btnNewTheme";
            this.btnNewTheme.Size = new System.Drawing.Size(90, 23);
            this.btnNewTheme.TabIndex = 3;
            this.btnNewTheme.Text = "Create New";
            this.btnNewTheme.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNewTheme.UseVisualStyleBackColor = true;
            this.btnNewTheme.Click += new System.EventHandler(this.btnNewTheme_Click);
            // 
            // RevisionsTabStrip
            // 
            this.RevisionsTabStrip.DefaultPage = null;
            this.RevisionsTabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.RevisionsTabStrip.Location = new System.Drawing.Point(75, 55);
            this.RevisionsTabStrip.Name = "RevisionsTabStrip";
            this.RevisionsTabStrip.NewTabImage = global::norleVo.Designer.Properties.Resources.new_version;
            this.RevisionsTabStrip.SelectedIndex = -1;
            this.RevisionsTabStrip.Size = new System.Drawing.Size(383, 30);
            this.RevisionsTabStrip.TabIndex = 32;
            // 
            // lblUpdateDesignerTitle
            // 
            this.lblUpdateDesignerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUpdateDesignerTitle.Image = null;
            this.lblUpdateDesignerTitle.Location = new System.Drawing.Point(75, 0);
            this.lblUpdateDesignerTitle.Name = "lblUpdateDesignerTitle";
            this.lblUpdateDesignerTitle.Size = new System.Drawing.Size(383, 55);
            this.lblUpdateDesignerTitle.TabIndex = 29;
            this.lblUpdateDesignerTitle.TabStop = false;
            // 
            // designerToolbox
            // 
            this.designerToolbox.Collapsed = false;
            this.designerToolbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.designerToolbox.Location = new System.Drawing.Point(0, 0);
            this.designerToolbox.Name = "designerToolbox";
            this.designerToolbox.Size = new System.Drawing.Size(75, 343);
            this.designerToolbox.TabIndex = 31;
            this.designerToolbox.Text = "iupToolbox1";
            this.designerToolbox.CollapseChanged += new wyDay.Controls.ChangeHandler(this.designerToolbox_CollapseChanged);
            // 
            // pageStart
            // 
            this.pageStart.BackColor = System.Drawing.Color.White;
            this.pageStart.Controls.Add(this.boxProfInfo);
            this.pageStart.Controls.Add(this.ProjectHistoryList);
            this.pageStart.Location = new System.Drawing.Point(19, 61);
            this.pageStart.Name = "pageStart";
            this.pageStart.Size = new System.Drawing.Size(75, 43);
            this.pageStart.TabIndex = 0;
            this.pageStart.Visible = false;
            // 
            // boxProfInfo
            // 
            this.boxProfInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.boxProfInfo.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.boxProfInfo.Controls.Add(this.linkLearnnorleVo);
            this.boxProfInfo.Controls.Add(this.linkBuynorleVo);
            this.boxProfInfo.Controls.Add(this.linkEnterProductKey);
            this.boxProfInfo.Location = new System.Drawing.Point(-50, -88);
            this.boxProfInfo.Name = "boxProfInfo";
            this.boxProfInfo.Size = new System.Drawing.Size(115, 121);
            this.boxProfInfo.TabIndex = 28;
            this.boxProfInfo.Visible = false;
            // 
            // linkLearnnorleVo
            // 
            this.linkLearnnorleVo.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkLearnnorleVo.Image = global::norleVo.Designer.Properties.Resources.bullet_yellow;
            this.linkLearnnorleVo.Location = new System.Drawing.Point(10, 93);
            this.linkLearnnorleVo.Name = "linkLearnnorleVo";
            this.linkLearnnorleVo.Size = new System.Drawing.Size(203, 17);
            this.linkLearnnorleVo.TabIndex = 21;
            this.linkLearnnorleVo.Text = "Learn about norleVo Professional";
            this.linkLearnnorleVo.Click += new System.EventHandler(this.linkLearnnorleVo_Click);
            // 
            // linkBuynorleVo
            // 
            this.linkBuynorleVo.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkBuynorleVo.Image = global::norleVo.Designer.Properties.Resources.bullet_go;
            this.linkBuynorleVo.Location = new System.Drawing.Point(10, 67);
            this.linkBuynorleVo.Name = "linkBuynorleVo";
            this.linkBuynorleVo.Size = new System.Drawing.Size(163, 17);
            this.linkBuynorleVo.TabIndex = 20;
            this.linkBuynorleVo.Text = "Buy norleVo Professional";
            this.linkBuynorleVo.Click += new System.EventHandler(this.linkBuynorleVo_Click);
            // 
            // linkEnterProductKey
            // 
            this.linkEnterProductKey.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkEnterProductKey.Image = global::norleVo.Designer.Properties.Resources.register_16;
            this.linkEnterProductKey.Location = new System.Drawing.Point(10, 41);
            this.linkEnterProductKey.Name = "linkEnterProductKey";
            this.linkEnterProductKey.Size = new System.Drawing.Size(144, 17);
            this.linkEnterProductKey.TabIndex = 19;
            this.linkEnterProductKey.Text = "Enter your Product Key";
            this.linkEnterProductKey.Click += new System.EventHandler(this.mnuSerialNumber_Click);
            // 
            // ProjectHistoryList
            // 
            this.ProjectHistoryList.Controls.Add(this.btnOpenProject);
            this.ProjectHistoryList.Controls.Add(this.btnNewProject);
            this.ProjectHistoryList.Dock = System.Windows.Forms.DockStyle.Left;
            this.ProjectHistoryList.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.ProjectHistoryList.Location = new System.Drawing.Point(0, 0);
            this.ProjectHistoryList.Name = "ProjectHistoryList";
            this.ProjectHistoryList.NewProjectButton = this.btnNewProject;
            this.ProjectHistoryList.OpenProjectButton = this.btnOpenProject;
            this.ProjectHistoryList.ProjectImage = ((System.Drawing.Image)(resources.GetObject("ProjectHistoryList.ProjectImage")));
            this.ProjectHistoryList.Size = new System.Drawing.Size(269, 43);
            this.ProjectHistoryList.TabIndex = 0;
            this.ProjectHistoryList.Text = "Welcome...";
            this.ProjectHistoryList.HistoryClicked += new wyDay.Controls.SelectHandler(this.ProjectHistoryList_HistoryClicked);
            // 
            // btnOpenProject
            // 
            this.btnOpenProject.DateModified = null;
            this.btnOpenProject.FileName = null;
            this.btnOpenProject.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenProject.Image")));
            this.btnOpenProject.Location = new System.Drawing.Point(12, 145);
            this.btnOpenProject.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnOpenProject.Name = "btnOpenProject";
            this.btnOpenProject.Size = new System.Drawing.Size(245, 76);
            this.btnOpenProject.TabIndex = 21;
            this.btnOpenProject.Text = "Open an existing project and continue where you left off.";
            this.btnOpenProject.TitleText = "Open Existing Project";
            this.btnOpenProject.UseVisualStyleBackColor = false;
            this.btnOpenProject.Click += new System.EventHandler(this.OpenProject_Click);
            // 
            // btnNewProject
            // 
            this.btnNewProject.DateModified = null;
            this.btnNewProject.FileName = null;
            this.btnNewProject.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProject.Image")));
            this.btnNewProject.Location = new System.Drawing.Point(12, 79);
            this.btnNewProject.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnNewProject.Name = "btnNewProject";
            this.btnNewProject.Size = new System.Drawing.Size(245, 76);
            this.btnNewProject.TabIndex = 20;
            this.btnNewProject.Text = "Start a new norleVo project.";
            this.btnNewProject.TitleText = "Create New Project";
            this.btnNewProject.UseVisualStyleBackColor = false;
            this.btnNewProject.Click += new System.EventHandler(this.NewProject);
            // 
            // ProjectsTabStrip
            // 
            this.ProjectsTabStrip.DefaultPage = null;
            this.ProjectsTabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProjectsTabStrip.Location = new System.Drawing.Point(0, 25);
            this.ProjectsTabStrip.Name = "ProjectsTabStrip";
            this.ProjectsTabStrip.SelectedIndex = -1;
            this.ProjectsTabStrip.Size = new System.Drawing.Size(623, 30);
            this.ProjectsTabStrip.TabIndex = 3;
            this.ProjectsTabStrip.TabClosing += new wyDay.Controls.TabChangeHandler(this.ProjectsTabStrip_TabClosing);
            this.ProjectsTabStrip.SelectedIndexChanged += new wyDay.Controls.TabChangeHandler(this.ProjectsTabStrip_SelectedIndexChanged);
            // 
            // mnuRevision
            // 
            this.mnuRevision.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddNewVersion,
            this.mnuRemoveVerison});
            this.mnuRevision.Popup += new System.EventHandler(this.mnuRevision_Popup);
            // 
            // mnuAddNewVersion
            // 
            this.mnuAddNewVersion.Index = 0;
            this.mnuAddNewVersion.Text = "Add a new version";
            this.mnuAddNewVersion.Click += new System.EventHandler(this.RevisionsTabStrip_NewTabClick);
            // 
            // mnuRemoveVerison
            // 
            this.mnuRemoveVerison.Index = 1;
            this.mnuRemoveVerison.Text = "Remove version";
            this.mnuRemoveVerison.Click += new System.EventHandler(this.mnuRemoveVersion_Click);
            // 
            // statusPanel
            // 
            this.statusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusPanel.BackColor = System.Drawing.Color.Black;
            this.statusPanel.Controls.Add(this.progress);
            this.statusPanel.Controls.Add(this.btnCancelWorkQue);
            this.statusPanel.Controls.Add(this.btnStatusHide);
            this.statusPanel.Controls.Add(this.btnStatusDetails);
            this.statusPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusPanel.ForeColor = System.Drawing.Color.White;
            this.statusPanel.Location = new System.Drawing.Point(346, 439);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(273, 55);
            this.statusPanel.TabIndex = 2;
            this.statusPanel.Text = "statusPanel1";
            this.statusPanel.Visible = false;
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progress.Location = new System.Drawing.Point(10, 31);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(196, 10);
            this.progress.TabIndex = 0;
            // 
            // btnCancelWorkQue
            // 
            this.btnCancelWorkQue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelWorkQue.AutoSize = true;
            this.btnCancelWorkQue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCancelWorkQue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancelWorkQue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancelWorkQue.Location = new System.Drawing.Point(210, 23);
            this.btnCancelWorkQue.Name = "btnCancelWorkQue";
            this.btnCancelWorkQue.Size = new System.Drawing.Size(57, 24);
            this.btnCancelWorkQue.TabIndex = 7;
            this.btnCancelWorkQue.Text = "Cancel";
            this.btnCancelWorkQue.UseVisualStyleBackColor = true;
            this.btnCancelWorkQue.Click += new System.EventHandler(this.btnCancelWorkQue_Click);
            // 
            // btnStatusHide
            // 
            this.btnStatusHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStatusHide.AutoSize = true;
            this.btnStatusHide.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStatusHide.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStatusHide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStatusHide.Location = new System.Drawing.Point(221, 27);
            this.btnStatusHide.Name = "btnStatusHide";
            this.btnStatusHide.Size = new System.Drawing.Size(46, 24);
            this.btnStatusHide.TabIndex = 6;
            this.btnStatusHide.Text = "Hide";
            this.btnStatusHide.UseVisualStyleBackColor = true;
            this.btnStatusHide.Visible = false;
            this.btnStatusHide.Click += new System.EventHandler(this.btnStatusHide_Click);
            // 
            // btnStatusDetails
            // 
            this.btnStatusDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStatusDetails.AutoSize = true;
            this.btnStatusDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStatusDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStatusDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStatusDetails.Location = new System.Drawing.Point(4, 27);
            this.btnStatusDetails.Name = "btnStatusDetails";
            this.btnStatusDetails.Size = new System.Drawing.Size(93, 24);
            this.btnStatusDetails.TabIndex = 5;
            this.btnStatusDetails.Text = "View Details...";
            this.btnStatusDetails.UseVisualStyleBackColor = true;
            this.btnStatusDetails.Visible = false;
            this.btnStatusDetails.Click += new System.EventHandler(this.btnStatusDetails_Click);
            // 
            // vistaMenu
            // 
            this.vistaMenu.ContainerControl = this;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 498);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.pageContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(550, 480);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pageContainer.ResumeLayout(false);
            this.panelContainsAll.ResumeLayout(false);
            this.panelContainsAll.PerformLayout();
            this.pageDesigner.ResumeLayout(false);
            this.panUploadFiles.ResumeLayout(false);
            this.panUploadFiles.PerformLayout();
            this.grpFTP.ResumeLayout(false);
            this.grpFTP.PerformLayout();
            this.panBuildUpdate.ResumeLayout(false);
            this.panBuildUpdate.PerformLayout();
            this.panBuildClient.ResumeLayout(false);
            this.panBuildClient.PerformLayout();
            this.panNewUpdateInfo.ResumeLayout(false);
            this.panNewUpdateInfo.PerformLayout();
            this.panClientLanguage.ResumeLayout(false);
            this.panTranslationFields.ResumeLayout(false);
            this.panTranslationFields.PerformLayout();
            this.panTranslationTop.ResumeLayout(false);
            this.panTranslationTop.PerformLayout();
            this.panTranslationButtons.ResumeLayout(false);
            this.panTranslationButtons.PerformLayout();
            this.panRegistry.ResumeLayout(false);
            this.panRegistry.PerformLayout();
            this.panGeneralInfo.ResumeLayout(false);
            this.panGeneralInfo.PerformLayout();
            this.panUpdateFilesFolders.ResumeLayout(false);
            this.panUpdateFilesFolders.PerformLayout();
            this.panShortcutInfo.ResumeLayout(false);
            this.panShortcutInfo.PerformLayout();
            this.panFileExtended.ResumeLayout(false);
            this.panFileExtended.PerformLayout();
            this.panClientTheme.ResumeLayout(false);
            this.panClientTheme.PerformLayout();
            this.grpNewTheme.ResumeLayout(false);
            this.grpNewTheme.PerformLayout();
            this.pageStart.ResumeLayout(false);
            this.boxProfInfo.ResumeLayout(false);
            this.ProjectHistoryList.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
