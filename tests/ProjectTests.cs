/*
 * Tests the designer's Project model: saving and reopening a project file, file icons, registry
 * edits, undo and redo of edits, moves, versions and sites, building updates and the client file,
 * tree label editing and file backups. Each instance creates a temp folder, a small-icon system
 * image list, a Vista tree view for registry nodes, and a form. The constructor forces the form's
 * handle into existence; the form is passed to UpdateBuilder and BackupFiles. Dispose frees the
 * form and removes the folder. TwoVersions builds the shared two-version project, and Describe
 * flattens a project to text so a saved copy and a reopened copy can be compared. WaitFor and
 * RunBackup pump messages while builds and backups run on other threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using norleVo.Common;
using norleVo.Designer;
using norleVo.Designer.Icons;
using wyDay.Controls;
using Xunit;
using VTreeView = norleVo.VistaApi.TreeView;

public class ProjectTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "prj" + Guid.NewGuid().ToString("N"));
    readonly SystemImageList images = new SystemImageList(SystemImageListSize.SmallIcons);
    /// <summary>
    /// Passed to every Project. The registry tests read value nodes straight from its Nodes.
    /// </summary>
    readonly VTreeView registryTV = new VTreeView();
    readonly Form form = new Form();

    public ProjectTests()
    {
        Directory.CreateDirectory(dir);
        // Reading Handle creates the window handle, so the form can be used before it is ever
        // shown.
        Assert.NotEqual(IntPtr.Zero, form.Handle);
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(dir, true);
    }

    string MakeFile(string name, string text)
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// Returns the tree node that was added, which tests use as a parent or to check its icon.
    /// </summary>
    static TreeNode AddFile(Revision rev, TreeNode parent, string name, string path)
    {
        return rev.AddFileObjectInfo(parent, new FileFolderInfo(name, FileFolderType.File) { CompletePath = path });
    }

    // Pumps the form's messages until done() holds.
    static void WaitFor(Func<bool> done)
    {
        // Returns quietly on timeout. The assertions that follow are what catch a build or backup
        // that never reported.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    // Two versions: 1.0 with base\app.txt ("one"), 1.1 with a changed base\app.txt ("two") and a new readme.
    Project TwoVersions()
    {
        var p = new Project(images, registryTV, '*') { ProductName = "Prod", Filename = Path.Combine(dir, "p.wyp"),
            DeltaCompressionEnabled = false, CompressServerFiles = false };
        // The build test shows that FilesFolders[0] goes to base\ in the update zip,
        // FilesFolders[2] to comappdata\, and FilesFolders[5] to comstartmenu\.
        AddFile(p.Revisions[0], p.Revisions[0].FilesFolders[0], "app.txt", MakeFile(@"v1\app.txt", "one"));
        // Appends revision 1, which is then filled with the changed app.txt and a new readme.
        p.AddVersion("1.1");
        AddFile(p.Revisions[1], p.Revisions[1].FilesFolders[0], "app.txt", MakeFile(@"v2\app.txt", "two"));
        AddFile(p.Revisions[1], p.Revisions[1].FilesFolders[2], "readme.txt", MakeFile(@"v2\readme.txt", "hi"));
        // %upd_filename% is replaced with each update's file name, as the server file assertions
        // in the build test show.
        p.AddSite("http://example.com/%upd_filename%", SiteType.UpdateSite, new TreeView());
        return p;
    }

    static RegChange PathValue(string data)
    {
        // %product% in the subkey is replaced with ProductName, which turns SOFTWARE\%product%
        // into SOFTWARE\Prod in the built update.
        return new RegChange { RegBasekey = RegBasekeys.HKEY_CURRENT_USER, RegOperation = RegOperations.CreateValue,
            RegValueKind = RegistryValueKind.String, SubKey = @"SOFTWARE\%product%", ValueName = "Path", ValueData = data };
    }

    // Everything a project file holds, as text.
    static string Describe(Project p)
    {
        var sb = new StringBuilder();
        sb.AppendLine(string.Join("|", p.ProductName, p.CompanyName, p.UpdateFilename, p.ZipCompressionLevel, p.CreateCatchAllUpdate, p.BackupFiles, p.NoUpdateToLatestLinkURL));
        // Site nodes are written as Text=Tag. The tag keeps the raw URL, while the text may be
        // expanded or have its password masked.
        sb.AppendLine(string.Join("|", p.ClientServerSites) + "|" + string.Join("|", p.UpdateSiteMirrors.Concat(p.ServerSiteMirrors).Concat(p.UploadSites).Select(n => n.Text + "=" + n.Tag)));
        foreach (Revision rev in p.Revisions)
        {
            sb.AppendLine(rev.RevisionIndex + " " + rev.Version + " " + rev.Changes);
            foreach (TreeNode root in rev.FilesFolders)
                DescribeNodes(sb, root, "");
            foreach (TreeNode key in rev.RegistryChanges)
                DescribeNodes(sb, key, "");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Recurses with two more spaces of indent per tree level. A node's Tag may be a
    /// FileFolderInfo, a RegChange, or neither, and only the matching details are added.
    /// </summary>
    static void DescribeNodes(StringBuilder sb, TreeNode node, string indent)
    {
        var info = node.Tag as FileFolderInfo;
        var reg = node.Tag as RegChange;
        sb.AppendLine(indent + node.Text + (info == null ? "" : " " + info.Type + " " + info.CompletePath + " " + info.ShortcutInfo?.Path)
            + (reg == null ? "" : " " + reg.RegBasekey + " " + reg.SubKey + " " + reg.ValueData));
        foreach (TreeNode child in node.Nodes)
            DescribeNodes(sb, child, indent + "  ");
    }

    [Fact]
    public void A_saved_project_opens_with_the_same_content()
    {
        Project p = TwoVersions();
        p.CompanyName = "Co";
        p.ZipCompressionLevel = 3;
        p.BackupFiles = true;
        p.NoUpdateToLatestLinkURL = "http://example.com/upgrade";
        p.Revisions[1].Changes = "Fixed things";

        Revision rev = p.Revisions[1];
        // A folder node under FilesFolders[1], so nesting inside a folder also has to survive the
        // round trip.
        TreeNode bin = rev.AddFileObjectInfo(rev.FilesFolders[1], new FileFolderInfo("bin", FileFolderType.Folder));
        AddFile(rev, bin, "lib.dll", MakeFile(@"v2\lib.dll", "lib"));
        rev.AddFileObjectInfo(rev.FilesFolders[5], new FileFolderInfo("App.lnk", FileFolderType.File)
            { ShortcutInfo = new ShortcutInfo { Path = @"%basedir%\app.txt", WorkingDirectory = "%basedir%" } });
        rev.AddRegistryMod(PathValue("x"), null, true);
        // A DWord value whose ValueData is the integer 5, not a string.
        rev.AddRegistryMod(new RegChange { RegBasekey = RegBasekeys.HKEY_LOCAL_MACHINE, RegOperation = RegOperations.CreateValue,
            RegValueKind = RegistryValueKind.DWord, SubKey = @"SOFTWARE\Co", ValueName = "Count", ValueData = 5 }, null, true);
        p.AddSite("http://example.com/%srv_filename%", SiteType.ClientSite, new TreeView());
        // The password sits in the URL. The reopened tag keeps it, while the shown text masks it
        // as "**".
        p.AddSite(new Org.Mentalis.Network.Url("ftp://user:pw@example.com/up"), new TreeView());
        p.UpdateLocalFilenames.Add(Path.Combine(dir, "server.wys"));

        // Saving clears IsDirty, and reopening needs the file on disk.
        p.SaveProject();
        Assert.False(p.IsDirty);

        // The constructor that takes a file name loads the project from that file.
        var opened = new Project(images, registryTV, '*', p.Filename);

        Assert.Equal(Describe(p), Describe(opened));
        // Four spaces put "Prod" two levels below a registry root, so the tree shows the %product%
        // part of the subkey as the product name.
        Assert.Contains("    Prod" + Environment.NewLine, Describe(opened));
        Assert.Contains("ftp://user:**@example.com/up=ftp://user:pw@example.com/up", Describe(opened));
        // The reopened project selects its last revision.
        Assert.Same(opened.Revisions[1], opened.CurrentRevision);
        Assert.Equal(p.UpdateLocalFilenames, opened.UpdateLocalFilenames);
    }

    [Fact]
    public void Files_get_the_icon_of_their_type()
    {
        Project p = TwoVersions();
        Revision rev = p.Revisions[1];
        // This path points at no file. The assertions show the icon follows the file type: both
        // .txt nodes share an index, while the .dll gets another.
        TreeNode dll = AddFile(rev, rev.FilesFolders[0], "lib.dll", "lib.dll");

        Assert.Equal(rev.FilesFolders[0].Nodes[0].ImageIndex, rev.FilesFolders[2].Nodes[0].ImageIndex);
        Assert.NotEqual(rev.FilesFolders[0].Nodes[0].ImageIndex, dll.ImageIndex);
    }

    [Fact]
    public void An_edited_registry_value_can_be_removed_and_the_steps_undone()
    {
        var p = new Project(images, registryTV, '*') { ProductName = "Prod" };
        Revision rev = p.CurrentRevision;
        rev.AddRegistryMod(PathValue("x"), null, true);

        // applying an edit of the selected value: the new data replaces it, and stays selected
        rev.AddRegistryMod(PathValue("y"), registryTV.SelectedNode, true);
        // Removes the edited value, which also takes its now empty parent keys out of the tree.
        rev.RemoveRegistryMod(registryTV.SelectedNode);
        Assert.Empty(registryTV.Nodes);

        // The first undo restores the removed value and the second undoes the edit, which brings
        // back the data "x".
        p.ExecuteUndo();
        p.ExecuteUndo();
        // Four levels down: root key, SOFTWARE, Prod, then the value node, whose text reads "name:
        // data".
        Assert.Equal("Path: x", registryTV.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Text);
        Assert.Single(rev.RegistryChanges);
    }

    [Fact]
    public void Opening_a_file_that_is_not_a_project_throws()
    {
        Assert.ThrowsAny<Exception>(() => new Project(images, registryTV, '*', MakeFile("x.wyp", "not a project")));
    }

    [Fact]
    public void An_edit_and_a_file_move_undo_and_redo()
    {
        var p = new Project(images, registryTV, '*');
        var box = new TextBox();
        // The box pushes its text into ProductName, so restoring the box's text during undo
        // changes the project.
        box.TextChanged += (s, e) => p.ProductName = box.Text;

        // an edit, recorded the way the designer does (the text before it goes in Data); a
        // rolled back one leaves the project clean
        p.AddUndo(new UndoRedoInfo(0, 0, null, !p.IsDirty, box, p.ProductName, 0));
        // Drops the last entry without applying it. Since the project was clean, it stays clean
        // and nothing is left to undo.
        p.RollbackLastUndo();
        Assert.False(p.IsDirty || p.CanUndo);
        p.AddUndo(new UndoRedoInfo(0, 0, null, !p.IsDirty, box, p.ProductName, 0));
        // Fires TextChanged, which sets ProductName and marks the project dirty.
        box.Text = "New name";
        Assert.True(p.IsDirty);

        p.ExecuteUndo();
        // Undo restores the text recorded in the entry, which was empty before the edit.
        Assert.Equal("", p.ProductName);
        Assert.False(p.IsDirty);
        Assert.True(p.CanRedo);
        p.ExecuteRedo();
        Assert.Equal("New name", p.ProductName);
        Assert.True(p.IsDirty);

        // once saved, only the saved state is clean
        p.Filename = Path.Combine(dir, "e.wyp");
        // Saving makes the redone state the clean one, so undo now leaves the project dirty and
        // redo cleans it again.
        p.SaveProject();
        p.ExecuteUndo();
        Assert.True(p.IsDirty);
        p.ExecuteRedo();
        Assert.False(p.IsDirty);

        Revision rev = p.CurrentRevision;
        TreeNode from = rev.AddFileObjectInfo(rev.FilesFolders[0], new FileFolderInfo("a", FileFolderType.Folder));
        TreeNode to = rev.AddFileObjectInfo(rev.FilesFolders[0], new FileFolderInfo("b", FileFolderType.Folder));
        TreeNode file = AddFile(rev, from, "f.txt", "f.txt");

        // The entry must be added before the move, because it records the file node and its
        // current parent.
        p.AddUndo(new UndoRedoInfo(1, 1, rev, !p.IsDirty, null, file, file.Parent) { TypeOfChange = NodeTypeOfChange.Move | NodeTypeOfChange.LastModOnNode });
        // The node is moved by hand, as a drag in the designer would move it.
        file.Remove();
        to.Nodes.Add(file);

        // Undo puts the node back under its old parent and selects it.
        p.ExecuteUndo();
        Assert.Same(from, file.Parent);
        Assert.Same(file, rev.SelectedFilesFolder);
        p.ExecuteRedo();
        Assert.Same(to, file.Parent);
        Assert.True(p.IsDirty);
        // The redo just made used up the only redo entry.
        Assert.False(p.CanRedo);
    }

    [Fact]
    public void Versions_move_with_their_tabs_and_the_move_undoes()
    {
        var p = new Project(images, registryTV, '*') { RevisionTabStrip = new TabStrip() };
        // The strip starts empty, so the tab for the first revision is added here. AddVersion adds
        // the tabs for later versions and selects the newest.
        p.RevisionTabStrip.Add("1.0", null, false);
        p.AddVersion("2.0");
        p.AddVersion("3.0");
        Assert.Same(p.Revisions[2], p.CurrentRevision);
        Assert.Equal(2, p.RevisionTabStrip.SelectedIndex);

        // version 3.0 renamed to 1.5 sorts between 1.0 and 2.0
        p.Revisions[2].Version = p.RevisionTabStrip.Tabs[2].Text = "1.5";
        p.MoveVersion(2, 1);

        Assert.Equal(new[] { "1.0", "1.5", "2.0" }, p.Revisions.Select(r => r.Version));
        // After the move, each RevisionIndex is renumbered to match its position.
        Assert.Equal(new[] { 0, 1, 2 }, p.Revisions.Select(r => r.RevisionIndex));
        Assert.Equal(new[] { "1.0", "1.5", "2.0" }, p.RevisionTabStrip.Tabs.Select(t => t.Text));
        Assert.True(p.VersionDataDirty);

        p.ExecuteUndo();
        // Undo restores the tab order and puts 1.5 back at RevisionIndex 2.
        Assert.Equal(new[] { "1.0", "2.0", "1.5" }, p.RevisionTabStrip.Tabs.Select(t => t.Text));
        Assert.Equal(2, p.Revisions.Single(r => r.Version == "1.5").RevisionIndex);

        // undoing the added version removes it and its tab
        p.ExecuteUndo();
        Assert.Equal(new[] { "1.0", "2.0" }, p.Revisions.Select(r => r.Version));
        Assert.Equal(2, p.RevisionTabStrip.Tabs.Count);
    }

    [Fact]
    public void Sites_move_rename_and_remove_in_the_list_and_the_project()
    {
        var p = new Project(images, registryTV, '*');
        var list = new TreeView();
        p.AddSite("http://a/", SiteType.ClientSite, list);
        p.AddSite("http://b/", SiteType.ClientSite, list);

        p.MoveSite(list.Nodes[1], 0, SiteType.ClientSite, list);
        // %srv_filename% expands to server.wys in the node text. Client sites are kept in
        // ServerSiteMirrors.
        p.RenameSite(list.Nodes[1], "http://c/%srv_filename%", SiteType.ClientSite, list);
        Assert.Equal(new[] { "http://b/", "http://c/server.wys" }, p.ServerSiteMirrors.Select(n => n.Text));

        p.RemoveSite(list.Nodes[0], SiteType.ClientSite, list);
        // After removal, the list and the project hold the same nodes in the same order.
        Assert.Equal(p.ServerSiteMirrors, list.Nodes.Cast<TreeNode>());
    }

    [Fact]
    public void BuildUpdate_makes_an_update_per_version_and_the_server_file()
    {
        Project p = TwoVersions();
        // %version% is replaced with the newest version, and the folder is resolved against the
        // project file's folder.
        p.UpdatesOutputDir = @"Updates\%version%";
        Revision rev = p.Revisions[1];
        // same.txt has the same content in 1.0 and 1.1, so only the catch-all update should carry
        // it.
        AddFile(p.Revisions[0], p.Revisions[0].FilesFolders[0], "same.txt", MakeFile(@"v1\same.txt", "same"));
        AddFile(rev, rev.FilesFolders[0], "same.txt", MakeFile(@"v2\same.txt", "same"));
        rev.AddFileObjectInfo(rev.FilesFolders[5], new FileFolderInfo("App.lnk", FileFolderType.File) { ShortcutInfo = new ShortcutInfo() });
        rev.AddRegistryMod(PathValue("x"), null, false);
        var reports = new List<object[]>();
        var builder = new UpdateBuilder(form, new ProgressDelegate((a, b, c, d) => reports.Add(new object[] { a, b, c, d })));

        // BuildUpdate returns true once its checks pass and the build has started. The result then
        // has to be awaited.
        Assert.True(p.BuildUpdate(0, 1, builder));
        WaitFor(() => reports.Any(r => (bool)r[1]));
        Assert.Null(reports.Last()[3]);

        string updates = Path.Combine(dir, @"Updates\1.1");
        // The list holds one update for each older version, then updateall.wyu, then the server
        // file last.
        Assert.Equal(new[] { Path.Combine(updates, "update1.0.wyu"), Path.Combine(updates, "updateall.wyu"), Path.Combine(updates, "server.wys") },
            p.UpdateLocalFilenames);
        Assert.Equal("1.1", p.UpdateLocalFilenamesVersion);
        // the update from 1.0 leaves out the file that did not change
        Assert.Equal(new[] { @"base\app.txt", @"comappdata\readme.txt", "updtdetails.udt" }, Entries(p.UpdateLocalFilenames[0]));
        Assert.Equal(new[] { @"base\app.txt", @"base\same.txt", @"comappdata\readme.txt", "updtdetails.udt" }, Entries(p.UpdateLocalFilenames[1]));
        // UpdatesDetails[0] is the update from 1.0. Its shortcut is placed under comstartmenu\.
        Assert.Equal(@"comstartmenu\App.lnk", builder.UpdatesDetails[0].ShortcutInfos.Single().RelativeOuputPath);
        Assert.Equal(@"SOFTWARE\Prod", builder.UpdatesDetails[0].RegistryModifications.Single().SubKey);
        string server = Encoding.UTF8.GetString(File.ReadAllBytes(p.UpdateLocalFilenames[2]));
        Assert.StartsWith("IUSDFV2", server);
        Assert.Contains("http://example.com/update1.0.wyu", server);
        Assert.Contains("http://example.com/updateall.wyu", server);
    }

    [Fact]
    public void BuildUpdate_gives_each_update_the_patch_it_shares()
    {
        // Unlike TwoVersions, delta compression is not turned off here, so changed files can go in
        // as patches.
        var p = new Project(images, registryTV, '*') { ProductName = "Prod", Filename = Path.Combine(dir, "p.wyp") };
        // A shared 5000-character prefix with a different ending keeps the patch small and
        // applicable.
        string oldApp = MakeFile("app0.txt", new string('a', 5000) + "old");
        AddFile(p.Revisions[0], p.Revisions[0].FilesFolders[0], "app.txt", oldApp);
        foreach (string v in new[] { "1.1", "1.2", "1.3" })
            p.AddVersion(v);
        // Versions 1.1 and 1.2 only add small files, so every older version still has the old
        // app.txt.
        AddFile(p.Revisions[1], p.Revisions[1].FilesFolders[0], "b.txt", MakeFile(@"v1\b.txt", "b"));
        AddFile(p.Revisions[2], p.Revisions[2].FilesFolders[0], "c.txt", MakeFile(@"v2\c.txt", "c"));
        string newApp = MakeFile("app3.txt", new string('a', 5000) + "new");
        AddFile(p.Revisions[3], p.Revisions[3].FilesFolders[0], "app.txt", newApp);
        var reports = new List<object[]>();

        // the new app.txt is open elsewhere for reading while it is built
        using (File.Open(newApp, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            // Builds updates from each of 1.0, 1.1 and 1.2 to 1.3, plus the catch-all.
            Assert.True(p.BuildUpdate(0, 3, new UpdateBuilder(form, new ProgressDelegate((a, b, c, d) => reports.Add(new object[] { a, b, c, d })))));
            WaitFor(() => reports.Any(r => (bool)r[1]));
        }
        Assert.Null(reports.Last()[3]);

        // the patch in the updates from 1.0, 1.1 and 1.2 turns the old app.txt into the new one
        for (int u = 0; u < 3; u++)
        {
            string patch = Path.Combine(dir, "patch" + u), result = Path.Combine(dir, "result" + u);
            using (var zip = new ZipFile(p.UpdateLocalFilenames[u]))
            using (var file = File.Create(patch))
                zip.GetInputStream(zip.Cast<ZipEntry>().Single(e => e.Name.StartsWith("patches"))).CopyTo(file);
            // Applies each patch with xdelta3 against the old app.txt, so xdelta3 must be on the
            // PATH.
            System.Diagnostics.Process.Start("xdelta3", "-d -s \"" + oldApp + "\" \"" + patch + "\" \"" + result + "\"").WaitForExit();
            Assert.Equal(File.ReadAllText(newApp), File.ReadAllText(result));
        }
    }

    [Fact]
    public void BuildUpdate_refuses_a_missing_file()
    {
        Project p = TwoVersions();
        // Deleting a file the project still lists makes BuildUpdate refuse before any build
        // starts.
        File.Delete(Path.Combine(dir, @"v2\readme.txt"));

        Assert.False(p.BuildUpdate(0, 1, new UpdateBuilder(form, null)));
        ErrorItem error = Assert.Single(p.ErrorItems);
        // The error points at revision index 1, with the missing file's tree node as its extra
        // data.
        Assert.Equal(1, error.Revision);
        Assert.Equal("readme.txt", ((TreeNode)error.ExtraData).Text);
    }

    static List<string> Entries(string zipFile)
    {
        // Zip entry names use '/', which is turned into '\' so they compare with the expected
        // paths.
        using (var zip = new ZipFile(zipFile))
            return zip.Cast<ZipEntry>().Select(e => e.Name.Replace('/', '\\')).ToList();
    }

    [Fact]
    public void BuildClient_writes_the_client_file()
    {
        Project p = TwoVersions();
        var theme = new ClientTheme { TopFilename = MakeFile("top.png", "top"), SideFilename = MakeFile("side.png", "side") };

        // Returns the output folder, which is Client beside the project file.
        string output = p.BuildClient(theme, null, false);

        Assert.Equal(Path.Combine(dir, "Client"), output);
        string client = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(output, "client.wyc")));
        Assert.StartsWith("IUCDFV2", client);
        Assert.Contains("1.1", client);
        Assert.Contains(Project.DefaultWyDayCSSite, client);
    }

    [Fact]
    public void A_label_is_edited_from_LabelEditText_and_a_bad_file_name_refused()
    {
        // Label editing must be on and the tree placed on the form, or BeginEdit has no editor to
        // open.
        var tv = new VTreeView { LabelEdit = true, Parent = form };
        TreeNode node = tv.Nodes.Add("http://example.com/update.wyu");
        node.Tag = "http://example.com/%upd_filename%";
        var labels = new List<string>();
        // Puts the raw template in the editor instead of the expanded text shown on the node.
        tv.BeforeLabelEdit += (s, e) => tv.LabelEditText = (string)e.Node.Tag;
        tv.AfterLabelEdit += (s, e) => labels.Add(e.Label);
        form.Show();

        node.BeginEdit();
        // The editor is a TextBox child control of the tree.
        TextBox edit = tv.Controls.OfType<TextBox>().Single();
        Assert.Equal("http://example.com/%upd_filename%", edit.Text);
        // EndEdit(false) commits the edit, so AfterLabelEdit receives the template text.
        node.EndEdit(false);
        Assert.Equal(new[] { "http://example.com/%upd_filename%" }, labels);

        // a files tree refuses names Windows cannot hold
        tv.FileNodeValidation = true;
        node.BeginEdit();
        // A colon cannot appear in a Windows file name.
        edit.Text = "a:b";
        node.EndEdit(false);
        // No second label reaches AfterLabelEdit, so the bad name was refused.
        Assert.Single(labels);
    }

    // Queues the backup of version 1.0's app.txt, and of a file that is not there when failing.
    List<object[]> RunBackup(Project p, bool failing, out BackupFiles backup)
    {
        // The first node under base\ in version 1.0 is app.txt, added by TwoVersions.
        var info = (FileFolderInfo)p.Revisions[0].FilesFolders[0].Nodes[0].Tag;
        if (failing)
            info.CompletePath = Path.Combine(dir, "gone.txt");
        info.BackupCompletePath = Path.Combine(dir, @"Backup\1.0\base\app.txt");
        // The item is queued on the revision. The backup constructor takes it from there.
        p.Revisions[0].BackupQue.Add(new BackupInfo(info.CompletePath, info.BackupCompletePath, BackupAction.AddFile, info));
        p.SaveProject();

        var reports = new List<object[]>();
        // Building BackupFiles empties the revision's queue, as the assertion below checks.
        backup = new BackupFiles(form, new BackupDelegate((a, b, c) => reports.Add(new object[] { a, b, c })), p);
        Assert.Empty(p.Revisions[0].BackupQue);

        new Thread(backup.RunBackup).Start();
        // Waits for the first report only. The tests then expect that single final report.
        WaitFor(() => reports.Count > 0);
        return reports;
    }

    [Fact]
    public void BackupFiles_runs_the_queued_backup_and_reports()
    {
        Project p = TwoVersions();
        BackupFiles backup;

        Assert.Equal(new object[] { 100, true, BackupError.NoErrors }, RunBackup(p, false, out backup).Single());
        Assert.Equal("one", File.ReadAllText(Path.Combine(dir, @"Backup\1.0\base\app.txt")));

        // The project was saved inside RunBackup, so a clean finalize leaves it clean.
        backup.FinalizeBackup();
        Assert.False(p.IsDirty);

        // a version folder that cannot move onto one already there is reported too
        string from = Path.GetDirectoryName(MakeFile(@"Backup\1.1\a.txt", "a")), to = Path.GetDirectoryName(MakeFile(@"Backup\2.0\b.txt", "b"));
        p.Revisions[1].BackupQue.Add(new BackupInfo(from, to, BackupAction.MoveFolder, p.Revisions[1]));
        Assert.Equal(new object[] { 100, true, BackupError.MoveFileError }, RunBackup(p, false, out backup).Single());
        Assert.StartsWith("Folder failed to backup 1.1", Assert.Single(backup.ErrorItems).Message);
    }

    [Fact]
    public void A_failed_backup_is_reported_and_its_path_dropped()
    {
        Project p = TwoVersions();
        BackupFiles backup;

        // The source file does not exist, so the copy fails with a generic error.
        Assert.Equal(new object[] { 100, true, BackupError.GenericError }, RunBackup(p, true, out backup).Single());
        Assert.Single(backup.ErrorItems);

        // the info no longer points at a backup that failed, which leaves the project changed
        backup.FinalizeBackup();
        Assert.Null(((FileFolderInfo)p.Revisions[0].FilesFolders[0].Nodes[0].Tag).BackupCompletePath);
        Assert.True(p.IsDirty);
    }
}
