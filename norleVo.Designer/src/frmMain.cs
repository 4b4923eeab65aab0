/*
 * Declares the main designer window's fields and controls, and handles the revision's
 * files-and-folders tree. The tree supports dragging nodes to move them, dropping paths from
 * Explorer to add them, in-place renaming, selection tracking and a right-click menu. The drag
 * handlers share the isDraggingFiles flag through SetDraggingFiles. That flag makes
 * treeFiles_AfterSelect ignore selection changes during a drag, and the selection is replayed once
 * the drag ends so the detail fields show the final node. Label editing is switched on by each
 * mouse press and off after each edit, and the actual rename goes to RenameFileFolder rather than
 * being left to the tree. Moves go through MoveFileFolderNode, and paths dropped from disk go
 * through AddFiles and AddFolders as one undo entry on the current project.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using norleVo.Common;

using wyDay.Controls;
using VistaApi = norleVo.VistaApi;

namespace norleVo.Designer
{
    public partial class frmMain : Form
    {
        ReplaceResult replaceFolderResult;
        ReplaceResult replaceFileResult;

        /// <summary>
        /// True while a tree drag is in progress, and treeFiles_AfterSelect ignores selection
        /// changes while it is set. Change it through SetDraggingFiles so that clearing it also
        /// refreshes the file detail fields.
        /// </summary>
        bool isDraggingFiles;
        /// <summary>
        /// Set by treeFiles_BeforeSelect when the selection is about to move to a different node,
        /// and cleared at the end of treeFiles_AfterSelect. It stays set if AfterSelect returns
        /// early during a drag or when the project cannot record undo.
        /// </summary>
        bool treeFilesSelectionChanging;
        bool treeFilesKeyDownAlreadyCalled;


        int UploadSiteOn;

        public ProductKeyType ProductKeyType;
        bool IsLimitedFunctionality;

        Icons.SystemImageList imageListDocuments;

        IContainer components;

        FocusContainer CurrentPanel;
        bool designerBeenSetup;
        bool skipDesignerInvalidate;
        bool revisionTSNeedsInvalidate;
        bool formIsClosing;
        string commandLineProjectFilename;
        Popup errorPopup;
        ErrorPopup errorContainer;
        BackupFiles backupFiles;
        AsyncStepOn asyncStepOn;
        Project asyncProject;
        UpdateBuilder updateBuilder;
        bool justArtificiallyLeftVersion;
        bool skipOtherCmbVersion;

        Button btnEditRegMod;
        ToolStrip toolStrip1;
        ToolStripButton newToolbarButton;
        ToolStripButton openToolbarButton;
        ToolStripButton saveToolbarButton;
        NumericFilterTextBox txtRegValueData;
        Label lblValueData;
        TextBox txtRegValueName;
        Label lblValueName;
        ComboBox comboRegValueType;
        Label lblValueType;
        ComboBox comboRegAction;
        Label lblRegAction;
        PromptedTextBox txtRegSubKey;
        Label lblSubKey;
        ComboBox comboRegBaseKey;
        Label lblBaseKey;
        TextBox txtChanges;
        Label label4;
        Label label3;
        PromptedTextBox txtFTPAddress;
        VistaApi.ListView listFTP;
        Label lblFTPAddress;
        PromptedTextBox txtFTPDirectory;
        Button btnFTPConnect;
        TextBox txtFTPUsername;
        Label lblFTPUser;
        Label lblFTPPass;
        TextBox txtFTPPassword;
        Button btnFTPUp;
        Button btnNewFTPUploadSite;
        VistaApi.TreeView lstFTPUploadSites;
        TextBox txtProductName;
        TextBox txtCompanyName;
        Label label2;
        Label label1;
        FocusContainer panFileExtended;
        CheckBox chkExecuteFile;
        TextBox txtFandF_Switches;
        TextBox txtFandF_LocalPath;
        FilenameTextBox txtFandF_Filename;
        Label lblFandF_LocalPath;
        Label lblCommandLineSwitches;
        Label lblFandF_Filename;
        Button btnAddFolder;
        Button btnAddFiles;
        RadioButton radioAfterUpdate;
        RadioButton radioBeforeUpdate;
        Button btnNewFolder;
        Button btnAddRegMod;
        Button btnBuildUpdate;
        Button btnBuildClient;
        Label lblBuildClient;
        Button btnRemoveFileFolder;
        Label lblSideImg;
        Label lblTopImg;
        ComboBox cmbThemes;
        Button btnBrowseTopImg;
        Button btnBrowseSideImg;
        Button btnEditFTPUploadSite;
        Button btnAddFTPUploadSite;
        Button btnRemoveFTPUploadSite;
        Button btnDiscardFTPUploadSite;
        Button btnFTPNewFolder;
        Button btnRemoveRegMod;
        Button btnAddUpdateSite;
        Button btnAddServerSite;
        SlimBox grpFTP;
        Button btnRemoveUpdateSite;
        Button btnDownUpdateSite;
        Button btnUpUpdateSite;
        Button btnDownServerSite;
        Button btnUpServerSite;
        Button btnRemoveServerSite;
        VistaApi.TreeView lstUpdateSiteMirrors;
        VistaApi.TreeView lstServerSiteMirrors;
        TitleLabel lblUpdateDesignerTitle;
        Label lblStatusUpload;
        Button btnCancelRegChange;
        Button btnApplyRegChange;
        IupToolbox designerToolbox;
        ProgressBar progress;
        Label lblFTPDir;
        VistaApi.TreeView treeFiles;
        VistaApi.TreeView treeRegistry;
        StatusPanel statusPanel;
        Button btnStatusHide;
        Button btnStatusDetails;
        Button btnCancelWorkQue;
        SplitButton btnUploadFiles;
        PromptedTextBox txtServerFileSite;
        PromptedTextBox txtUpdateSite;
        OverlayPreview overlayHeader;
        OverlayPreview overlayWelcome;
        Label lblThemeChoose;
        Button btnNewTheme;
        ComboBox cmbHeaderAlign;
        Label lblHeaderAlign;
        Label lblThemeName;
        TextBox txtThemeName;
        PromptedTextBox txtTopImg;
        PromptedTextBox txtSideImg;
        Button btnDiscardTheme;
        Button btnAddApplyTheme;
        SlimBox grpNewTheme;
        Label lblHeaderTextIndent;
        NumericFilterTextBox txtHeaderTextIndent;
        Label lblHeaderTextColor;
        ComboBox cmbHeaderTextColor;
        PromptedTextBox txtCurrentVersion;
        CheckBox chkWaitForExecution;
        Button btnEditTheme;
        Button btnRemoveTheme;
        HistoryList ProjectHistoryList;
        HistoryItem btnOpenProject;
        HistoryItem btnNewProject;
        Label lblLanguage;
        ComboBox cmbLanguage;
        TabStrip ProjectsTabStrip;
        FocusContainer panGeneralInfo;
        FocusContainer pageStart;
        FocusContainer panUploadFiles;
        FocusContainer panClientTheme;
        FocusContainer panUpdateFilesFolders;
        FocusContainer panNewUpdateInfo;
        FocusContainer panClientLanguage;
        FocusContainer panBuildUpdate;
        FocusContainer panRegistry;
        FocusContainer pageDesigner;
        FocusContainer panBuildClient;
        Button btnRemoveLanguage;
        Button btnEditLanguage;
        Button btnNewLanguage;
        FocusContainer panTranslationButtons;
        FocusContainer panTranslationTop;
        Label lblLangEngName;
        PromptedTextBox txtLangEngName;
        PromptedTextBox txtLangNativeName;
        Label lblLangNativeName;
        Button btnDiscardLangTemp;
        Button btnApplyLangTemp;
        FocusContainer panTranslationFields;
        TextBox txtErrorSelfUpdateT;
        TextBox txtErrorSelfUpdate;
        TextBox txtErrorAdminT;
        TextBox txtErrorAdmin;
        TextBox txtErrorGeneralT;
        TextBox txtErrorGeneral;
        TextBox txtErrorDownloadT;
        TextBox txtErrorDownload;
        TextBox txtErrorServerT;
        TextBox txtErrorServer;
        TextBox txtCancelTitleT;
        TextBox txtCancelTitle;
        TextBox txtLangNextT;
        TextBox txtLangNext;
        TextBox txtSelfUpdateT;
        TextBox txtSelfUpdate;
        TextBox txtDownSelfUpdateT;
        TextBox txtDownSelfUpdate;
        TextBox txtUninstallRegistryT;
        TextBox txtUninstallRegistry;
        TextBox txtUninstallFilesT;
        TextBox txtUninstallFiles;
        TextBox txtUninstallSubtitleT;
        TextBox txtUninstallSubtitle;
        TextBox txtUninstallTitleT;
        TextBox txtUninstallTitle;
        TextBox txtUninstallContentT;
        TextBox txtUninstallContent;
        Label lblLangUninstall;
        TextBox txtErrorTitleT;
        TextBox txtErrorTitle;
        Label lblLangError;
        TextBox txtAlreadyTitleT;
        TextBox txtAlreadyTitle;
        TextBox txtAlreadyContentT;
        TextBox txtAlreadyContent;
        Label lblLangAlready;
        TextBox txtFinishBottomT;
        TextBox txtFinishBottom;
        TextBox txtSuccessTitleT;
        TextBox txtSuccessTitle;
        TextBox txtSuccessContentT;
        TextBox txtSuccessContent;
        Label lblLangSuccess;
        TextBox txtRemovingTempFilesT;
        TextBox txtRemovingTempFiles;
        TextBox txtOptimizingT;
        TextBox txtOptimizing;
        TextBox txtUpdatingRegistryT;
        TextBox txtUpdatingRegistry;
        TextBox txtUpdatingFilesT;
        TextBox txtUpdatingFiles;
        TextBox txtExecutingT;
        TextBox txtExecuting;
        TextBox txtClosingProcessesT;
        TextBox txtClosingProcesses;
        TextBox txtExtractingT;
        TextBox txtExtracting;
        TextBox txtDownloadingT;
        TextBox txtDownloading;
        TextBox txtUpdatingSubtitleT;
        TextBox txtUpdatingSubtitle;
        TextBox txtUpdatingTitleT;
        TextBox txtUpdatingTitle;
        TextBox txtUpdatingContentT;
        TextBox txtUpdatingContent;
        Label lblLangDown;
        TextBox txtUpdateInfoBottT;
        TextBox txtUpdateInfoBott;
        TextBox txtUpdateInfoSubtitleT;
        TextBox txtUpdateInfoSubtitle;
        TextBox txtUpdateInfoTitleT;
        TextBox txtUpdateInfoTitle;
        TextBox txtUpdateInfoContentT;
        TextBox txtUpdateInfoContent;
        Label lblLangUpdateInf;
        TextBox txtCheckingSubtitleT;
        TextBox txtCheckingSubtitle;
        TextBox txtCheckingTitleT;
        TextBox txtCheckingTitle;
        TextBox txtCheckingContentT;
        TextBox txtCheckingContent;
        Label lblLangChecking;
        TextBox txtProcCancelT;
        TextBox txtProcCancel;
        TextBox txtProcCloseAllT;
        TextBox txtProcCloseAll;
        TextBox txtProcCloseT;
        TextBox txtProcClose;
        TextBox txtProcessTitleT;
        TextBox txtProcessTitle;
        TextBox txtProcessContentT;
        TextBox txtProcessContent;
        Label lblLangProcesses;
        Label lblLangCancel;
        TextBox txtLangCancelT;
        TextBox txtLangCancel;
        TextBox txtLangFinishT;
        TextBox txtLangFinish;
        TextBox txtLangUpdateBtnT;
        TextBox txtLangUpdateBtn;
        Label lblLangButtons;
        TextBox txtCancelContentT;
        TextBox txtCancelContent;
        Label lblBottoms;
        Label label8;
        TextBox txtPostUpdateCommands;
        ColumnHeader colFilename;
        ColumnHeader colModified;
        VistaMenu vistaMenu;
        MainMenu mainMenu;
        MenuItem mnuFile;
        MenuItem mnuNewProject;
        MenuItem mnuOpenProject;
        MenuItem mnuCloseProject;
        MenuItem menuItem14;
        MenuItem mnuSave;
        MenuItem menuItem16;
        MenuItem mnuExit;
        MenuItem mnuEdit;
        MenuItem mnuUndo;
        MenuItem mnuRedo;
        MenuItem mnuProperties;
        MenuItem mnuHelp;
        MenuItem mnuCheckUpdates;
        MenuItem menuItem10;
        MenuItem mnuOnlineHelp;
        MenuItem mnuAbout;
        ContextMenu mnuUpload;
        MenuItem mnuUploadBoth;
        MenuItem mnuUploadUpdate;
        MenuItem mnuUploadServer;
        ContextMenu mnuRegistry;
        MenuItem mnuNewRegistry;
        MenuItem mnuEditRegistry;
        MenuItem menuItem2;
        MenuItem mnuExpandSubkey;
        MenuItem menuItem3;
        MenuItem mnuRemoveReg;
        ContextMenu mnuSites;
        MenuItem mnuAddNewSite;
        MenuItem mnuEditSite;
        MenuItem mnuMoveUp;
        MenuItem mnuMoveDown;
        MenuItem menuItem4;
        MenuItem mnuRemoveSite;
        ContextMenu mnuTreeFiles;
        MenuItem mnuRenameFile;
        MenuItem mnuAddFiles;
        MenuItem mnuAddFolder;
        MenuItem mnuNewFolder;
        MenuItem menuItem5;
        MenuItem mnuRemoveFile;
        TabStrip RevisionsTabStrip;
        ContainerControl pageContainer;
        MLLabel lblServerDescr;
        MLLabel lblUpdateDescr;
        MenuItem mnuSerialNumber;
        MenuItem menuItem6;
        MenuItem mnuTools;
        MenuItem mnuDesignerOptions;
        Panel panelContainsAll;
        Button btnRegBrowse;
        Label lblHeaderTitle;
        CheckBox chkThemeHideHeaderDiv;
        Label lblFTPConnectedAs;
        Button btnFTPDisconnect;
        ChoiceLabel cmbVersionUpdateFrom;
        ChoiceLabel cmbVersionUpdateTo;
        MenuItem mnuCreateShortcut;
        FocusContainer panShortcutInfo;
        Button btnShortcutMoreLess;
        Label lblShortcutDescription;
        Label lblShortcutWindowStyle;
        Label lblShortcutWorkingDir;
        ComboBox cmbShortcutWindowStyle;
        TextBox txtShortcutDescription;
        TextBox txtShortcutWorkingDir;
        ContextMenu mnuRevision;
        MenuItem mnuAddNewVersion;
        MenuItem mnuRemoveVerison;
        TextBox txtNoUpdateTitleT;
        TextBox txtNoUpdateTitle;
        TextBox txtNoUpdateContentT;
        TextBox txtNoUpdateContent;
        Label lblLangNoUpdate;
        LinkLabel2 linkOpenClientFolder;
        MLLabel lblClientStatus;
        Label lblUpdateStatus;
        LinkLabel2 linkOpenUpdateFolder;
        RoundBox boxProfInfo;
        LinkLabel2 linkEnterProductKey;
        LinkLabel2 linkBuynorleVo;
        LinkLabel2 linkLearnnorleVo;

        #region Event Handlers

        #region Files Tree
        bool fillingFileInfo;
        /// <summary>
        /// Starts an internal move drag of a files-tree node. DoDragDrop blocks until the drop
        /// completes or is cancelled, so the dragging flag covers the whole drag and is cleared
        /// right after it.
        /// </summary>
        void treeFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            //has to be left mouse button
            if (MouseButtons != MouseButtons.Left)
                return;

            // Predefined folders are excluded; only other files and folders can be dragged.
            if ((((FileFolderInfo)((TreeNode)e.Item).Tag).Type != FileFolderType.PredefinedFolder))
            {
                ((TreeNode)e.Item).Collapse(true);
                SetDraggingFiles(true);
                DoDragDrop(e.Item, DragDropEffects.Move);
                // If treeFiles_DragDrop already cleared the flag, this call finds it false and
                // does nothing. After a cancelled drag, this call is the one that clears the flag
                // and refreshes the detail fields.
                SetDraggingFiles(false);
            }
        }
        /// <summary>
        /// Accepts two payloads: a TreeNode from this tree, which is an internal move, or a
        /// FileDrop path list from outside, which adds files. Anything else is refused with effect
        /// None and the dragging flag cleared.
        /// </summary>
        void treeFiles_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)) || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                SetDraggingFiles(true);
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                SetDraggingFiles(false);
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// Removes the insertion mark when the cursor leaves the tree mid-drag.
        /// </summary>
        void treeFiles_DragLeave(object sender, EventArgs e)
        {
            ((VistaApi.TreeView)sender).SetInsertionMark(null, VistaApi.TreeView.InsertType.Leave);
        }

        /// <summary>
        /// Gives per-position feedback while dragging. With no node under the cursor there is no
        /// drop. A file or the dragged node itself gets an underline mark, and any other folder
        /// gets the above-and-below mark.
        /// </summary>
        void treeFiles_DragOver(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates, so they are converted to tree client coordinates
            // before looking up the node.
            TreeNode targetNode = treeFiles.GetNodeAt(treeFiles.PointToClient(new Point(e.X, e.Y)));
            TreeNode dropNode = null;

            // dropNode stays null for drops from outside the tree, so the targetNode == dropNode
            // test below only matters for internal moves.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
                dropNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            if (targetNode == null)
            {
                treeFiles.SetInsertionMark(null, VistaApi.TreeView.InsertType.Underline);
                e.Effect = DragDropEffects.None;

                return;
            }

            if ((targetNode == dropNode) || (((FileFolderInfo)targetNode.Tag).Type == FileFolderType.File))
            {
                treeFiles.SetInsertionMark(targetNode, VistaApi.TreeView.InsertType.Underline);
            }
            else
            {
                treeFiles.SetInsertionMark(targetNode, VistaApi.TreeView.InsertType.AboveAndBelow);
            }

            // Move is allowed over files too, because treeFiles_DragDrop redirects a file target
            // to its containing folder.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Finishes a drop: an internal node is moved with MoveFileFolderNode, and an outside path
        /// list is added under the target folder with AddFiles and AddFolders. The insertion mark
        /// is cleared first, and SetDraggingFiles(false) runs last whichever branch is taken.
        /// </summary>
        void treeFiles_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode targetNode = treeFiles.GetNodeAt(treeFiles.PointToClient(new Point(e.X, e.Y)));

            treeFiles.SetInsertionMark(null, VistaApi.TreeView.InsertType.Underline);

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode dropNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

                // A drop on empty space or on the dragged node itself moves nothing, but the
                // dragged node is still reselected below.
                if ((targetNode != null) && (targetNode != dropNode))
                {
                    FileFolderInfo targetInfo = (FileFolderInfo)targetNode.Tag;

                    // Example: dragging a.dll from folder X onto b.txt in folder Y redirects the
                    // target to Y and moves it there. Dropping it onto c.txt in X, or onto X
                    // itself, leaves targetNode null, so nothing moves.
                    if ((targetInfo.Type == FileFolderType.File) &&
                        (targetNode.Parent != dropNode.Parent))
                    {
                        //if dropped on top of a file... set targetNode to the files folder
                        targetNode = targetNode.Parent;
                    }
                    else if ((targetInfo.Type == FileFolderType.File) || (targetNode == dropNode.Parent))
                    {
                        //if dropped on top of itself or a file directly in the target folder... 
                        //or if dragged to a directory one level up: do nothing 
                        targetNode = null;
                    }


                    // Only a folder target, other than the node's current parent, reaches this
                    // call.
                    if (targetNode != null)
                        MoveFileFolderNode(targetNode, dropNode);
                }

                // This selection happens while isDraggingFiles is still true, so
                // treeFiles_AfterSelect ignores it. The SetDraggingFiles(false) call at the end
                // replays the selection so the detail fields show this node.
                dropNode.EnsureVisible();
                treeFiles.SelectedNode = dropNode;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //user dragged files of folders from explorer, add to this project

                string[] dragFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                // A drop of outside paths on empty tree space adds nothing.
                if (targetNode != null)
                {
                    FileFolderInfo targetInfo = (FileFolderInfo)targetNode.Tag;

                    // Same redirect as for internal moves: a file target stands for its containing
                    // folder.
                    if (targetInfo.Type == FileFolderType.File)
                    {
                        //if dropped on top of a file... set targetNode to the files folder
                        targetNode = targetNode.Parent;
                    }

                    List<string> files = new List<string>();
                    List<string> folders = new List<string>();

                    //loop through all files checking their type
                    foreach (string filename in dragFiles)
                    {
                        // Each path is tested as a directory first and only then as a file. Paths
                        // that are neither, such as ones deleted since the drag began, are left
                        // out of both lists.
                        bool folder = Directory.Exists(filename);
                        bool file;

                        if (folder)            // if item was a folder there is no point going any further
                            file = false;      // so skip the redundant check
                        else
                            file = File.Exists(filename);

                        //don't add bad files/folders
                        if (file || folder)
                        {
                            //if it's a file
                            if (file)
                                files.Add(filename);
                            else if (folder)
                                folders.Add(filename);
                        }
                    }

                    // Both add calls append their undo records to urInfos, and the combined list
                    // is registered with a single AddUndo call, so the whole drop undoes as one
                    // step. The ReplaceResult returned for the files is handed on to AddFolders.
                    List<UndoRedoInfo> urInfos = new List<UndoRedoInfo>();
                    ReplaceResult replaceFiles = AddFiles(targetNode, files, urInfos);
                    AddFolders(targetNode, folders, urInfos, true, replaceFiles, ReplaceResult.Undefined);

                    CurrentProject.AddUndo(MultiFileUndoRedo(urInfos));

                    // Expands the target folder so the added items are visible.
                    targetNode.Expand();
                }
            }

            SetDraggingFiles(false);
        }
        /// <summary>
        /// Only a change from true to false does extra work. It clears the flag and replays
        /// treeFiles_AfterSelect with the current SelectedNode, which may be null, because
        /// selection changes during the drag were ignored. Setting true, or setting false when
        /// already false, only assigns the flag, so back-to-back false calls refresh once.
        /// </summary>
        void SetDraggingFiles(bool isDragging)
        {
            if ((!isDragging) && (isDragging != isDraggingFiles))
            {
                isDraggingFiles = false;
                //refresh the file info fields based on SelectedNode
                treeFiles_AfterSelect(null, new TreeViewEventArgs(treeFiles.SelectedNode));
            }
            else
            {
                isDraggingFiles = isDragging;
            }
        }

        /// <summary>
        /// Starts an in-place rename of the selected node when the double-click lands on a node's
        /// label, icon or state icon, and not on blank or indent space. BeginEdit depends on
        /// LabelEdit having been switched on by the preceding treeFiles_MouseDown.
        /// </summary>
        void treeFiles_DoubleClick(object sender, EventArgs e)
        {
            TreeViewHitTestInfo info = treeFiles.HitTest(treeFiles.PointToClient(MousePosition));

            if (treeFiles.SelectedNode != null)
            {
                if (((info.Location & TreeViewHitTestLocations.Label) != 0) ||
                    ((info.Location & TreeViewHitTestLocations.Image) != 0) ||
                    ((info.Location & TreeViewHitTestLocations.StateImage) != 0))
                {
                    treeFiles.SelectedNode.BeginEdit();
                }
            }
        }
        /// <summary>
        /// Vetoes renames that must not happen. With nothing selected, the clicked node is selected
        /// and the edit cancelled, following the comment above. Predefined folders are never
        /// renamable.
        /// </summary>
        void treeFiles_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            //if no node is selected, still allow LabelEdit so it doesn't beep
            if (treeFiles.SelectedNode == null)
            {
                treeFiles.SelectedNode = e.Node;
                e.CancelEdit = true;
            }
            else if (((FileFolderInfo)e.Node.Tag).Type == FileFolderType.PredefinedFolder)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// When the text changed, the tree's own edit is cancelled, so the node text is updated
        /// only through RenameFileFolder. LabelEdit is then switched off, so a new edit needs
        /// another mouse press to turn it back on.
        /// </summary>
        void treeFiles_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!String.Equals(e.Label, e.Node.Text))
            {
                e.CancelEdit = true;

                RenameFileFolder(e.Label, e.Node);
            }

            treeFiles.LabelEdit = false;
        }

        /// <summary>
        /// Flags a pending selection change only when the target differs from the current node, so
        /// reselecting the same node leaves the flag alone.
        /// </summary>
        void treeFiles_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != treeFiles.SelectedNode)
            {
                treeFilesSelectionChanging = true;
            }
        }
        /// <summary>
        /// Copies the tree selection into the current revision and fills the file detail fields
        /// through FillFFInfo. It does nothing during a drag or while
        /// CurrentProject.CanAddToUndoRedo is false.
        /// </summary>
        void treeFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (isDraggingFiles || (!CurrentProject.CanAddToUndoRedo))
                return;

            CurrentRevision.SelectedFilesFolder = treeFiles.SelectedNode;

            FillFFInfo(e.Node, false);

            treeFilesSelectionChanging = false;
        }
        /// <summary>
        /// Turns label editing back on with every press, since treeFiles_AfterLabelEdit switches it
        /// off after each edit.
        /// </summary>
        void treeFiles_MouseDown(object sender, MouseEventArgs e)
        {
            treeFiles.LabelEdit = true;
        }
        /// <summary>
        /// Opens the files context menu on a right-click over a node's label or icons. Right-clicks
        /// elsewhere in the tree show no menu.
        /// </summary>
        void treeFiles_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            TreeViewHitTestInfo hitTest = treeFiles.HitTest(e.Location);

            if (((hitTest.Location & TreeViewHitTestLocations.Label) != 0) ||
                ((hitTest.Location & TreeViewHitTestLocations.Image) != 0) ||
                ((hitTest.Location & TreeViewHitTestLocations.StateImage) != 0))
            {
                // The clicked node is selected first so the menu commands act on it rather than on
                // the previous selection.
                treeFiles.SelectedNode = hitTest.Node;

                // Rename, remove and create-shortcut are disabled for predefined folders and
                // enabled for every other node. The other menu items are not changed here.
                mnuRenameFile.Enabled =
                mnuRemoveFile.Enabled =
                mnuCreateShortcut.Enabled =
                    !(((FileFolderInfo)treeFiles.SelectedNode.Tag).Type == FileFolderType.PredefinedFolder);

                mnuTreeFiles.Show(treeFiles, e.Location);
            }
        }
        #endregion
        #endregion
    }
}
