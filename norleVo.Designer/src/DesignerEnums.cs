using System;

namespace norleVo.Designer
{
    /// <summary>
    /// The background job the designer is running. Idle is the start value.
    /// </summary>
    public enum AsyncStepOn
    {
        Idle,
        BuildingUpdate,
        UploadingFiles
    }

    public enum BackupAction
    {
        AddFile,
        MoveFolder,
        RemoveFile,
        RemoveFolder
    }

    /// <summary>
    /// The failures of one backup run, combined with |. NoErrors (0) is what BackupFiles sends
    /// when nothing failed.
    /// </summary>
    [Flags]
    public enum BackupError
    {
        NoErrors = 0,
        GenericError = 1,
        MoveFileError = 2,
        Cancelled = 4
    }

    public delegate void BackupDelegate(int percentDone, bool done, BackupError errors);

    public delegate void ProgressDelegate(int percentDone, bool done, string extraStatus, Exception ex);

    /// <summary>
    /// The numbers are stored in project files (FileFolderInfo tag 81), so they must not change.
    /// </summary>
    public enum FileFolderType
    {
        File = 0,
        Folder = 1,
        PredefinedFolder = 2,
        Root = PredefinedFolder
    }

    /// <summary>
    /// The numbers are the key verifier's results. Express (no valid key) must stay the lowest,
    /// since every better key type is compared as greater than Express.
    /// </summary>
    public enum ProductKeyType
    {
        Express = 0,
        Trial = 1,
        Beta = 2
    }

    /// <summary>
    /// The upload menu's choice of files. Everything is the update files and the server file.
    /// </summary>
    public enum UploadFiles
    {
        Everything,
        JustUpdate,
        JustServer
    }

    /// <summary>
    /// ClientSite and UpdateSite name the site lists given to the project; Server, Update and
    /// Upload name the list the sites context menu was opened on.
    /// </summary>
    public enum SiteType
    {
        ClientSite,
        UpdateSite,
        Server,
        Update,
        Upload
    }

    /// <summary>
    /// The kind of an undo/redo step on the files tree. LastModOnNode is a flag bit of its own,
    /// OR'd onto Move or FileEdit, so it never equals one of the plain values.
    /// </summary>
    public enum NodeTypeOfChange
    {
        Add,
        Remove,
        Rename,
        Move,
        FileEdit,
        InfoChange,
        LastModOnNode = 8
    }
}
