/*
 * Collects the backup actions queued on every revision of a project, carries them out on disk, and
 * reports the result to a form. The constructor drains each revision's queue into one list.
 * RunBackup then works through that list, copying files, moving folders and deleting files or
 * folders, and flags each entry that fails. FinalizeBackup must run after RunBackup because it
 * reads those per-entry flags: for failed file or folder entries it clears the backup path and
 * marks the project dirty.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace norleVo.Designer
{
    public class BackupFiles
    {
        /// <summary>
        /// Actions in queue order; RunBackup sets each entry's ErrorOccurred and FinalizeBackup
        /// reads it.
        /// </summary>
        List<BackupInfo> BackupInfos = new List<BackupInfo>();
        /// <summary>
        /// Messages for failures that RunBackup describes; it is cleared at the start of each run,
        /// so it only holds the latest run's messages.
        /// </summary>
        public List<ErrorItem> ErrorItems = new List<ErrorItem>();
        Project OwnerProject;

        /// <summary>
        /// RunBackup calls BeginInvoke on this control, so SenderDelegate runs on the thread that
        /// owns the form's handle and RunBackup does not wait for it.
        /// </summary>
        public ContainerControl Sender;
        public Delegate SenderDelegate;

        public BackupFiles(ContainerControl sender, Delegate senderDelegate, Project project)
        {
            Sender = sender;
            SenderDelegate = senderDelegate;
            OwnerProject = project;

            //get the file info from the project
            //Starting with the oldest revision's backup queue and moving to current. (Newest) Revision.

            foreach (Revision r in project.Revisions)
            {
                foreach (BackupInfo fi in r.BackupQue)
                {
                    BackupInfos.Add(fi);
                }

                // The queue is emptied only after its entries are copied, so each queued action
                // now lives in this object's list alone and a later read of the queue finds
                // nothing.
                r.BackupQue.Clear();
            }
        }

        public void RunBackup()
        {
            ErrorItems.Clear();

            BackupError backupErrors = BackupError.NoErrors;

            foreach (BackupInfo fInfo in BackupInfos)
            {
                switch (fInfo.Action)
                {
                    // Creates the backup folder if needed, then copies PathOld over any file
                    // already at PathBackup.
                    case BackupAction.AddFile:

                        //check that the backup directory exists
                        if (!Directory.Exists(Path.GetDirectoryName(fInfo.PathBackup)))
                        {
                            try
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(fInfo.PathBackup));
                            }
                            catch (Exception e)
                            {
                                ErrorItems.Add(new ErrorItem("The backup folder couldn't be created to backup " + Path.GetFileName(fInfo.PathOld) + ": " + e.Message,
                                    1, 1, null));

                                backupErrors |= BackupError.GenericError;
                                fInfo.ErrorOccurred = BackupError.GenericError;
                                // This leaves the switch, so the copy below is skipped for an
                                // entry whose folder could not be created.
                                break;
                            }
                        }

                        //copy the old file to the backup directory
                        try
                        {
                            File.Copy(fInfo.PathOld, fInfo.PathBackup, true);
                        }
                        catch (Exception e)
                        {
                            ErrorItems.Add(new ErrorItem("File failed to backup " + Path.GetFileName(fInfo.PathOld) + ": " + e.Message,
                                1, 1, null));

                            backupErrors |= BackupError.GenericError;
                            fInfo.ErrorOccurred = BackupError.GenericError;
                        }
                        break;

                    // Moves the whole folder from PathOld to PathBackup; a missing source folder
                    // gets the same flag as a failed move.
                    case BackupAction.MoveFolder:

                        if (Directory.Exists(fInfo.PathOld))
                        {
                            try
                            {
                                Directory.Move(fInfo.PathOld, fInfo.PathBackup); //move old directory to backup directory
                            }
                            catch (Exception e)
                            {
                                ErrorItems.Add(new ErrorItem("Folder failed to backup " + Path.GetFileName(fInfo.PathOld) + ": " + e.Message,
                                    1, 1, null));

                                backupErrors |= BackupError.MoveFileError;
                                fInfo.ErrorOccurred = BackupError.MoveFileError;
                            }
                        }
                        else //the directory to move doesn't exist, set error flag
                        {
                            // No ErrorItem is added here; the final report below still sends the
                            // flag.
                            backupErrors |= BackupError.MoveFileError;
                            fInfo.ErrorOccurred = BackupError.MoveFileError;
                        }
                        break;

                    // Deletes the file at PathOld if it is there. Any failure is ignored:
                    // ErrorOccurred stays unset and no message is added, so this case never
                    // changes the reported result.
                    case BackupAction.RemoveFile:

                        //remove the old file
                        if (File.Exists(fInfo.PathOld))
                        {
                            try
                            {
                                File.Delete(fInfo.PathOld);
                            }
                            catch (Exception) { }
                        }
                        break;

                    // Unlike the other cases, this one works on PathBackup and deletes it with all
                    // its contents; failures are ignored as in RemoveFile.
                    case BackupAction.RemoveFolder:

                        //remove the directory from the backup directory
                        if (Directory.Exists(fInfo.PathBackup))
                        {
                            try
                            {
                                Directory.Delete(fInfo.PathBackup, true);
                            }
                            catch (Exception) { }
                        }
                        break;
                }
            }

            // Any failure sends the combined flags. The payload is (percent, done, flags).
            if (backupErrors != BackupError.NoErrors)
            {
                Sender.BeginInvoke(SenderDelegate, 100, true, backupErrors);
                return;
            }

            Sender.BeginInvoke(SenderDelegate, 100, true, BackupError.NoErrors);
        }

        public void FinalizeBackup()
        {
            bool projectChanged = false;

            //for any file changes when an error occurred make the original versions as the current FileInfos

            foreach (BackupInfo fInfo in BackupInfos)
            {
                // Only entries flagged by RunBackup are looked at, so nothing changes before a run
                // or after one with no errors.
                if (fInfo.ErrorOccurred != BackupError.NoErrors)
                {
                    // The exact-type test means ExtraData of a type derived from FileFolderInfo is
                    // not reset here.
                    if (fInfo.ExtraData != null && fInfo.ExtraData.GetType() == typeof(FileFolderInfo))
                    {
                        projectChanged = true;
                        ((FileFolderInfo)fInfo.ExtraData).BackupCompletePath = null;
                    }
                }
            }

            // DirtyUpPast runs once, however many entries were reset.
            if (projectChanged)
            {
                OwnerProject.IsDirty = true;
                OwnerProject.DirtyUpPast();
            }
        }

    }
}
