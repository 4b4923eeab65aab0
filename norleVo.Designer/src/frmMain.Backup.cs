/*
 * Queues backup work for a project's revisions. For each revision it resolves a backup root from
 * the project's backup directory setting, walks the file trees of six install locations, and adds
 * one AddFile entry per plain file to that revision's BackupQue. It also queues a MoveFolder entry
 * when a revision's version changes. BeginBackup then hands the project to a BackupFiles worker,
 * which runs on a background thread and reports through BackupProgress. Each entry point first
 * checks CanAddToBackupQue, and BeginBackup also refuses to start unless the async step is Idle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace norleVo.Designer
{
    public partial class frmMain
    {

        #region setup

        /// <summary>
        /// The backup root is computed separately for each revision because ParseText expands the
        /// backup directory with that revision, so roots can differ between revisions. Each install
        /// location then maps to a fixed subfolder name under that root.
        /// </summary>
        void BackupExistingFiles(Project proj)
        {
            if (!CanAddToBackupQue(proj))
                return;

            foreach (Revision rev in proj.Revisions)
            {
                string backupBase = proj.AbsoluteFromRelative(proj.ParseText(proj.BackupDirectory, rev));

                //Add base directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"base\"), rev.FilesFolders[(int)Project.FileFolderLocation.BaseDirectory], rev);

                //Add system directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"system\"), rev.FilesFolders[(int)Project.FileFolderLocation.SystemDirectory], rev);

                //Add comdesktop directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"comdesktop\"), rev.FilesFolders[(int)Project.FileFolderLocation.CommonDesktop], rev);

                //Add comstartmenu directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"comstartmenu\"), rev.FilesFolders[(int)Project.FileFolderLocation.CommonStartMenu], rev);

                //Add comappdata directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"comappdata\"), rev.FilesFolders[(int)Project.FileFolderLocation.CommonAppData], rev);

                //Add appdata directory files to the que
                BackupExistingNodes(Path.Combine(backupBase, @"appdata\"), rev.FilesFolders[(int)Project.FileFolderLocation.AppData], rev);
            }
        }

        /// <summary>
        /// Recursively mirrors one tree node's layout under currBackupPath. Files get a
        /// BackupCompletePath and a queue entry; folders recurse with their node text appended as a
        /// subfolder name.
        /// </summary>
        void BackupExistingNodes(string currBackupPath, TreeNode parentNode, Revision rev)
        {
            //add them last so the que doesn't get to convoluted
            List<TreeNode> subFolders = new List<TreeNode>();

            foreach (TreeNode tn in parentNode.Nodes)
            {
                if (((FileFolderInfo)tn.Tag).Type == FileFolderType.File)
                {
                    // Files that carry ShortcutInfo are skipped, so they get no backup path and no
                    // queue entry.
                    if (((FileFolderInfo)tn.Tag).ShortcutInfo == null)
                    {
                        ((FileFolderInfo)tn.Tag).BackupCompletePath = Path.Combine(currBackupPath, Path.GetFileName(((FileFolderInfo)tn.Tag).CompletePath));
                        rev.BackupQue.Add(new BackupInfo(((FileFolderInfo)tn.Tag).CompletePath, ((FileFolderInfo)tn.Tag).BackupCompletePath,
                            BackupAction.AddFile, (FileFolderInfo)tn.Tag));
                    }
                }
                else
                {
                    subFolders.Add(tn);
                }
            }

            //process folders
            foreach (TreeNode tn in subFolders)
            {
                BackupExistingNodes(currBackupPath + "\\" + tn.Text, tn, rev);
            }
        }

        /// <summary>
        /// Both the new and the old backup roots come from ParseText, which reads the version from
        /// the revision. rev.Version is therefore set to oldVersion for the second lookup and
        /// restored before the MoveFolder entry is queued.
        /// </summary>
        void MoveBackupFolder(Project proj, string oldVersion, Revision rev)
        {
            if (!CanAddToBackupQue(proj))
                return;

            string newVersion = rev.Version;
            string newBackupDir = proj.AbsoluteFromRelative(proj.ParseText(proj.BackupDirectory, rev));

            rev.Version = oldVersion;

            string oldBackupDir = proj.AbsoluteFromRelative(proj.ParseText(proj.BackupDirectory, rev));

            rev.Version = newVersion;

            rev.BackupQue.Add(new BackupInfo(oldBackupDir, newBackupDir, BackupAction.MoveFolder, rev));

            // The project is added to BackupQueProjs at most once.
            if (!BackupQueProjs.Contains(proj))
                BackupQueProjs.Add(proj);
        }
        #endregion

        #region backup progress

        BackupDelegate backupDelegate;

        void BeginBackup(Project proj)
        {
            // One asynchronous job runs at a time; a backup request made while another step is
            // active is dropped.
            if (asyncStepOn != AsyncStepOn.Idle)
                return;

            if (!CanAddToBackupQue(proj))
                return;

            //no user entry during backup
            AsyncButtonsEnabled = false;

            backupFiles = new BackupFiles(this, new BackupDelegate(BackupProgress), proj);
            // RunBackup works on its own thread so the form stays responsive. Marking it as a
            // background thread lets the process exit without waiting for it.
            Thread execThread = new Thread(new ThreadStart(backupFiles.RunBackup));
            execThread.IsBackground = true;
            execThread.Start();
        }
        #endregion
    }
}
