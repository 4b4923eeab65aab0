using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using norleVo.Common;
using norleVo.Designer;
using wyDay.Controls;
using Xunit;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// A real FTP server (Debian's python3-pyftpdlib) on 127.0.0.1:21, the port the designer fixes,
/// serving a temporary folder to user "user" with password "pass". Stopped and removed on Dispose.
/// </summary>
sealed class FtpServer : IDisposable
{
    public readonly string Root = Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"));
    readonly Process server;

    public FtpServer()
    {
        Directory.CreateDirectory(Root);
        var info = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -u user -P pass -d \"" + Root + "\"")
        {
            UseShellExecute = false,
            RedirectStandardError = true
        };
        server = Process.Start(info);

        // it logs ">>> starting FTP server on ..." once it listens
        var started = new ManualResetEvent(false);
        server.ErrorDataReceived += (s, e) =>
        {
            if (e.Data != null && e.Data.Contains("starting FTP server"))
                started.Set();
        };
        server.BeginErrorReadLine();

        if (!started.WaitOne(10000))
        {
            Dispose();
            throw new InvalidOperationException("The FTP server did not start on 127.0.0.1:21.");
        }
    }

    public void Dispose()
    {
        if (!server.HasExited)
            server.Kill();
        server.WaitForExit();
        Directory.Delete(Root, true);
    }
}

// The Upload Files page driven through frmMain's own handlers against the local FTP server.
// Settings go to ApplicationData, which Mono takes from XDG_CONFIG_HOME.
public class UploadTests : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    readonly string dir = Path.Combine(Path.GetTempPath(), "upl" + Guid.NewGuid().ToString("N"));
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly FtpServer ftp;
    readonly frmMain form;
    // captions of the message boxes shown, each closed at once
    readonly List<string> boxes = new List<string>();
    readonly Timer closer = new Timer { Interval = 50 };

    public UploadTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        form = new frmMain(new string[0]);
        form.Show();
        Click("NewProject");
        closer.Tick += delegate
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
                if (f != form)
                {
                    boxes.Add(f.Text);
                    f.Close();
                }
        };
        closer.Start();
        // started last: if anything above throws, no Dispose runs and the server would keep port 21
        ftp = new FtpServer();
    }

    public void Dispose()
    {
        closer.Dispose();
        typeof(frmMain).GetField("formIsClosing", Any).SetValue(form, true);
        form.Dispose();
        ftp.Dispose();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Directory.Delete(dir, true);
    }

    void Click(string handler)
    {
        Call(handler, null, EventArgs.Empty);
    }

    void Call(string name, params object[] args)
    {
        typeof(frmMain).GetMethod(name, Any).Invoke(form, args);
    }

    T Get<T>(string name)
    {
        return (T)typeof(frmMain).GetField(name, Any).GetValue(form);
    }

    Project Project
    {
        get { return (Project)typeof(frmMain).GetProperty("CurrentProject", Any).GetValue(form, null); }
    }

    // Pumps the form's messages until done() holds.
    static void WaitFor(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done(), "timed out");
    }

    // fills the new-site fields of the Upload Files page and connects to the server
    void Connect(string password)
    {
        Get<IupToolbox>("designerToolbox").Select(2, 2);
        Click("btnAddNewFTPUploadSite_Click");
        Get<TextBox>("txtFTPAddress").Text = "127.0.0.1";
        Get<TextBox>("txtFTPUsername").Text = "user";
        Get<TextBox>("txtFTPPassword").Text = password;
        Click("btnFTPConnect_Click");
    }

    [Fact]
    public void Built_update_and_server_files_are_uploaded()
    {
        Project p = Project;
        p.Filename = Path.Combine(dir, "p.wyp");
        string app = Path.Combine(dir, "app.txt");
        File.WriteAllText(app, "one");
        p.Revisions[0].AddFileObjectInfo(p.Revisions[0].FilesFolders[0], new FileFolderInfo("app.txt", FileFolderType.File) { CompletePath = app });
        Get<IupToolbox>("designerToolbox").Select(2, 1);
        p.AddSite("http://example.com/%upd_filename%", SiteType.UpdateSite, Get<TreeView>("lstUpdateSiteMirrors"));

        Click("btnBuildUpdate_Click");
        WaitFor(() => form.AsyncButtonsEnabled);
        Assert.True(p.UpdateLocalFilenames.All(File.Exists));

        Connect("pass");
        Click("btnAddFTPUploadSite_Click");
        Assert.Equal("ftp://user:****@127.0.0.1/", Assert.Single(p.UploadSites).Text);

        Click("btnUploadFiles_Click");
        WaitFor(() => form.AsyncButtonsEnabled);

        Assert.Equal("The files uploaded successfully.", Get<StatusPanel>("statusPanel").Text);
        Assert.Equal(new[] { "server.wys", "updateall.wyu" }, Directory.GetFiles(ftp.Root).Select(Path.GetFileName).OrderBy(f => f));
        foreach (string file in p.UpdateLocalFilenames)
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(ftp.Root, Path.GetFileName(file))));
    }

    // types a label into the list's edit box (Mono's ListView keeps it in item_control.edit_text_box)
    // and presses Enter, as the user does
    static void EditLabel(ListView list, string label)
    {
        object items = typeof(ListView).GetField("item_control", Any).GetValue(list);
        var box = (TextBox)items.GetType().GetField("edit_text_box", Any).GetValue(items);
        box.Text = label;
        typeof(Control).GetMethod("OnKeyDown", Any).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
    }

    [Fact]
    public void A_wrong_password_shows_the_connect_error()
    {
        Connect("wrong");

        Assert.Equal(new[] { "FTP connect error..." }, boxes);
        Assert.True(Get<TextBox>("txtFTPAddress").Visible);
        Assert.False(Get<ListView>("listFTP").Visible);
    }

    [Fact]
    public void A_folder_is_made_renamed_and_browsed_into()
    {
        Connect("pass");
        var list = Get<ListView>("listFTP");
        Assert.True(list.Visible);

        Click("btnFTPNewFolder_Click");
        EditLabel(list, "made");
        Assert.True(Directory.Exists(Path.Combine(ftp.Root, "made")));

        list.Items[list.Items.Count - 1].BeginEdit();
        EditLabel(list, "renamed");
        Assert.True(Directory.Exists(Path.Combine(ftp.Root, "renamed")));
        Assert.False(Directory.Exists(Path.Combine(ftp.Root, "made")));

        // double-click into it, up again, then into it through the directory box
        Directory.CreateDirectory(Path.Combine(ftp.Root, "renamed", "inner"));
        var directory = Get<TextBox>("txtFTPDirectory");
        list.Items[list.Items.Count - 1].Selected = true;
        Click("listFTP_DoubleClick");
        Assert.Equal("/renamed", directory.Text);
        Assert.Equal(new[] { "..", "inner" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        Click("btnFTPUp_Click");
        Assert.Equal("/", directory.Text);
        Assert.Equal(new[] { "..", "renamed" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        directory.Text = "/renamed/inner";
        Call("txtFTPDirectory_KeyUp", directory, new KeyEventArgs(Keys.Return));
        Assert.Equal(new[] { ".." }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.Empty(boxes);

        // a folder the server refuses to enter is reported
        Directory.Delete(Path.Combine(ftp.Root, "renamed"), true);
        list.Items[0].Selected = true;
        Click("listFTP_DoubleClick");
        Assert.Equal(new[] { "FTP error..." }, boxes);
    }
}
