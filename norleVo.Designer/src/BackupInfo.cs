namespace norleVo.Designer
{
    //contains info about how to handle the backing up of an old file
    public class BackupInfo
    {
        //old file's path
        public string PathOld;
        
        //backup file path
        public string PathBackup;

        //what should be done to the backup file
        public BackupAction Action;

        //optional info
        public object ExtraData;

        //what kind of error occurred, for the error dialog
        public BackupError ErrorOccurred;

        /// <summary>
        /// Takes the old path first but stores the backup path first; order of the arguments
        /// matters because both are strings. ErrorOccurred keeps its default until it is set later.
        /// </summary>
        public BackupInfo(string pathOld, string pathBackup, BackupAction action, object extraData)
        {
            PathBackup = pathBackup;
            PathOld = pathOld;
            Action = action;
            ExtraData = extraData;
        }
    }
}
