using System;

namespace wyDay.Controls
{
    /// <summary>
    /// What the user chose in a ReplaceDialog. Keeping both files renames the new one, so the
    /// designer reads KeepBoth as Rename.
    /// </summary>
    public enum ReplaceResult { None, Undefined, Cancel, Replace, DontReplace, KeepBoth, Skip, SkipAll, Always, Rename = KeepBoth }

    /// <summary>
    /// The kind of conflict a ReplaceDialog asks about. The designer names them by what clashes:
    /// an added file (All), a moved file (File) or a folder (Folder), which is merged.
    /// </summary>
    public enum ReplaceType { AddFile, Move, MergeFolder, All = AddFile, File = Move, Folder = MergeFolder }

    public enum TabsStripButtonType { TabButton, ScrollButton, NewTabButton }

    public delegate void TabChangeHandler(object sender, TabEventArgs e);
}
