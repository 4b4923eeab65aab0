using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using norleVo.Common;
using norleVo.Designer;
using wyDay.Controls;
using Xunit;

// The window jobs of the designer, each driven through frmMain's own handlers on a new project.
// Settings and languages go to ApplicationData, which Mono takes from XDG_CONFIG_HOME.
public class WindowTests : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    readonly string dir = Path.Combine(Path.GetTempPath(), "win" + Guid.NewGuid().ToString("N"));
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly frmMain form;

    /// <summary>
    /// The config directory is redirected before frmMain is built, so the settings and languages it
    /// loads and saves live under dir and never touch the user's own.
    /// </summary>
    public WindowTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        form = new frmMain(new string[0]);
        form.Show();
        // Every test starts from a fresh project opened through the form's own handler, so the
        // current project is never null.
        Call("NewProject", null, EventArgs.Empty);
    }

    public void Dispose()
    {
        // formIsClosing is set before Dispose, and the config directory is deleted only after the
        // form is gone, because the form was created with its settings pointed there.
        Set("formIsClosing", true);
        form.Dispose();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Finds the first method with this name and the same number of arguments, public or not. A
    /// null argument therefore never has to pick an overload by type.
    /// </summary>
    object Call(string name, params object[] args)
    {
        foreach (MethodInfo m in typeof(frmMain).GetMethods(Any))
            if (m.Name == name && m.GetParameters().Length == args.Length)
                return m.Invoke(form, args);
        throw new MissingMethodException(name);
    }

    // Runs a click handler; any message box it shows is answered Yes, so none is left open
    void Click(string handler)
    {
        Answering(DialogResult.Yes, () => Call(handler, null, EventArgs.Empty));
    }

    /// <summary>
    /// The timer ticks on the UI thread while a modal box runs its own message loop. Each tick sets
    /// DialogResult on every open form other than the main one, which closes it with the given
    /// answer.
    /// </summary>
    void Answering(DialogResult answer, Action action)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            // The collection is copied first because closing a form removes it from OpenForms
            // while the loop runs.
            foreach (Form f in new ArrayList(Application.OpenForms))
                if (f != form)
                    f.DialogResult = answer;
        };
        timer.Start();
        action();
        // If action showed no box, the timer is stopped here without having done anything.
        timer.Stop();
    }

    T Get<T>(string name)
    {
        return (T)typeof(frmMain).GetField(name, Any).GetValue(form);
    }

    void Set(string name, object value)
    {
        typeof(frmMain).GetField(name, Any).SetValue(form, value);
    }

    object Current(string name)
    {
        return typeof(frmMain).GetProperty(name, Any).GetValue(form, null);
    }

    /// <summary>
    /// Selects the toolbox page by group and item. Group 1, item 2 is the registry page, as the
    /// double-click test checks.
    /// </summary>
    void Show(int group, int item)
    {
        Get<IupToolbox>("designerToolbox").Select(group, item);
    }

    [Fact]
    public void Theme_is_added_edited_and_removed()
    {
        Show(0, 1);
        var themes = Get<ComboBox>("cmbThemes");
        // A new theme goes in right after the built-in ones, so its index in both the list and
        // settings is builtin.
        int builtin = themes.Items.Count;

        // a theme with no indent is not made
        Click("btnNewTheme_Click");
        Get<TextBox>("txtHeaderTextIndent").Text = "";
        Click("btnAddApplyTheme_Click");
        Assert.Equal(builtin, themes.Items.Count);
        Click("btnDiscardTheme_Click");

        Click("btnNewTheme_Click");
        Get<TextBox>("txtThemeName").Text = "Mine";
        Get<TextBox>("txtSideImg").Text = Path.Combine(dir, "side.png");
        Click("btnAddApplyTheme_Click");
        Assert.Equal(new object[] { builtin + 1, builtin, "Mine", "Mine" },
            new object[] { themes.Items.Count, themes.SelectedIndex, themes.Text, ((Project)Current("CurrentProject")).ClientTheme });

        Click("btnEditTheme_Click");
        Assert.Equal("Mine", Get<TextBox>("txtThemeName").Text);
        Get<TextBox>("txtThemeName").Text = "Ours";
        Get<ComboBox>("cmbHeaderAlign").SelectedItem = "Right";
        Click("btnAddApplyTheme_Click");
        Settings settings = Get<Settings>("settings");
        Assert.Equal(new object[] { "Ours", "Ours", ImageAlign.Right, Path.Combine(dir, "side.png"), builtin + 1 },
            new object[] { themes.Text, settings[builtin].Name, settings[builtin].Align, settings[builtin].SideFilename, settings.ImageThemes.Count });

        Click("btnRemoveTheme_Click");
        // Removing the only user theme selects the last built-in one, builtin - 1.
        Assert.Equal(new object[] { builtin, builtin, builtin - 1 },
            new object[] { themes.Items.Count, settings.ImageThemes.Count, themes.SelectedIndex });
    }

    [Fact]
    public void Language_is_added_and_removed()
    {
        Show(0, 2);
        var langs = Get<ComboBox>("cmbLanguage");
        int count = langs.Items.Count;

        Click("btnNewLanguage_Click");
        Get<TextBox>("txtLangEngName").Text = "Klingon";
        Get<TextBox>("txtLangNativeName").Text = "tlhIngan";
        Get<TextBox>("txtLangNextT").Text = "ghoS";
        Click("btnApplyLangTemp_Click");
        // Under Mono, ApplicationData resolves inside XDG_CONFIG_HOME, which is dir here.
        string file = Path.Combine(dir, "norleVo", "Languages", "Klingon.xml");
        Assert.True(File.Exists(file));
        Assert.Equal(new object[] { count + 1, count, "Klingon" },
            new object[] { langs.Items.Count, langs.SelectedIndex, ((Project)Current("CurrentProject")).Language });
        Assert.Contains("ghoS", File.ReadAllText(file));

        Click("btnRemoveLanguage_Click");
        Assert.False(File.Exists(file));
        Assert.Equal(count, langs.Items.Count);
    }

    [Fact]
    public void Version_tab_is_added()
    {
        Show(1, 0);
        var project = (Project)Current("CurrentProject");
        string first = project.Revisions[0].Version;

        Click("RevisionsTabStrip_NewTabClick");

        Assert.Equal(2, project.Revisions.Count);
        // The new tab's version comes from VerisonPlusPlus of the first revision, not from any
        // field typed by the user.
        Assert.Equal(UpdateEngine.VerisonPlusPlus(first), project.Revisions[1].Version);
        Assert.Equal(new[] { first, project.Revisions[1].Version },
            new[] { Get<TabStrip>("RevisionsTabStrip").Tabs[0].Text, Get<TabStrip>("RevisionsTabStrip").Tabs[1].Text });
    }

    [Fact]
    public void Registry_change_is_added_from_the_fields()
    {
        Show(1, 2);
        Get<ComboBox>("comboRegBaseKey").SelectedIndex = (int)RegBasekeys.HKEY_LOCAL_MACHINE;
        Get<ComboBox>("comboRegAction").SelectedIndex = (int)RegOperations.CreateValue;
        // Index 4 is expected to come out as RegistryValueKind.DWord, and the data "42" as the
        // number 42.
        Get<ComboBox>("comboRegValueType").SelectedIndex = 4;
        Get<TextBox>("txtRegSubKey").Text = @"SOFTWARE\Acme";
        Get<TextBox>("txtRegValueName").Text = "Count";
        Get<TextBox>("txtRegValueData").Text = "42";

        Click("btnAddRegMod_Click");

        TreeNode node = Get<TreeView>("treeRegistry").SelectedNode;
        var rc = (RegChange)node.Tag;
        Assert.Equal(new object[] { RegBasekeys.HKEY_LOCAL_MACHINE, RegOperations.CreateValue, RegistryValueKind.DWord, @"SOFTWARE\Acme", "Count", 42 },
            new object[] { rc.RegBasekey, rc.RegOperation, rc.RegValueKind, rc.SubKey, rc.ValueName, rc.ValueData });
        Assert.Equal("Acme", node.Parent.Text);
        // After an add the value name box is emptied, ready for the next value.
        Assert.Equal("", Get<TextBox>("txtRegValueName").Text);

        // an edit left by clicking another value is applied to the value edited
        Get<TextBox>("txtRegValueName").Text = "Other";
        Get<TextBox>("txtRegValueData").Text = "7";
        Click("btnAddRegMod_Click");
        TreeNode other = Get<TreeView>("treeRegistry").SelectedNode, key = node.Parent;
        Get<TreeView>("treeRegistry").SelectedNode = node;
        Click("btnEditRegMod_Click");
        Get<TextBox>("txtRegValueName").Text = "Total";
        // Selecting another node with the edit still pending must apply "Total" to node, not to
        // other.
        Get<TreeView>("treeRegistry").SelectedNode = other;
        Assert.Equal(new[] { "Other=7", "Total=42" },
            key.Nodes.Cast<TreeNode>().Select(n => ((RegChange)n.Tag).ValueName + "=" + ((RegChange)n.Tag).ValueData).OrderBy(v => v));
    }

    [Fact]
    public void Files_are_added_renamed_and_removed()
    {
        Show(1, 1);
        string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt");
        File.WriteAllText(a, "a");
        File.WriteAllText(b, "b");
        var tree = Get<TreeView>("treeFiles");
        TreeNode root = tree.Nodes[0];

        // AddFiles takes the parent node, the paths in order, and a list that collects undo
        // information.
        Call("AddFiles", root, new List<string> { a, b }, new List<UndoRedoInfo>());
        Assert.Equal(new[] { "a.txt", "b.txt" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
        Assert.Equal(a, ((FileFolderInfo)root.Nodes[0].Tag).CompletePath);

        // path edits of two nodes are two undo steps
        var project = (Project)Current("CurrentProject");
        int steps = project.UndoStack.Count;
        tree.SelectedNode = root.Nodes[0];
        Get<TextBox>("txtFandF_LocalPath").Text = b;
        tree.SelectedNode = root.Nodes[1];
        Get<TextBox>("txtFandF_LocalPath").Text = a;
        Assert.Equal(steps + 2, project.UndoStack.Count);

        // Rename from the tree's menu: the label edit box takes the new name
        TreeNode node = root.Nodes[0];
        tree.SelectedNode = node;
        Click("renameMenuItem_Click");
        // The label editor is a TextBox child of the tree; EndEdit(false) commits its text instead
        // of cancelling.
        tree.Controls.OfType<TextBox>().Single().Text = "z.txt";
        node.EndEdit(false);
        // The renamed node is re-sorted, so z.txt now follows b.txt.
        Assert.Equal(new[] { "b.txt", "z.txt" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
        Assert.Equal("z.txt", ((FileFolderInfo)node.Tag).Name);

        tree.SelectedNode = node;
        Click("btnRemoveFileFolder_Click");
        Assert.Equal("b.txt", Assert.Single(root.Nodes.Cast<TreeNode>()).Text);
        Assert.True(((Project)Current("CurrentProject")).IsDirty);

        // Delete on a predefined root leaves all seven roots
        tree.SelectedNode = root;
        Call("treeFiles_KeyDown", tree, new KeyEventArgs(Keys.Delete));
        Assert.Equal(7, tree.Nodes.Count);

        // with no node selected, the filename box can be left and a folder goes to the first root
        tree.SelectedNode = null;
        Call("txtFandF_Filename_Leave", null, EventArgs.Empty);
        project.Filename = Path.Combine(dir, "p.wyp");
        // The folder dialog is answered OK. The folder added is expected to carry dir's name.
        Answering(DialogResult.OK, () => Call("btnAddFolder_Click", null, EventArgs.Empty));
        Assert.Equal(Path.GetFileName(dir), root.Nodes[0].Text);
    }

    [Fact]
    public void A_failed_backup_gives_the_buttons_back()
    {
        Set("backupFiles", new BackupFiles(form, null, (Project)Current("CurrentProject")));
        form.AsyncButtonsEnabled = false;
        // Full progress with an error flag must still re-enable the buttons that were disabled for
        // the async job.
        Call("BackupProgress", 100, true, BackupError.MoveFileError);
        Assert.True(form.AsyncButtonsEnabled);
    }

    [Fact]
    public void A_project_tab_stays_when_its_build_is_not_stopped()
    {
        Set("asyncProject", Current("CurrentProject"));
        Set("asyncStepOn", AsyncStepOn.BuildingUpdate);
        var tabs = Get<TabStrip>("ProjectsTabStrip");
        // Tab 1 is the project's tab. Answering No to stopping the build must cancel the close, so
        // both the tab and the project remain.
        Answering(DialogResult.No, () => tabs.CloseTab(1));
        Assert.Equal(2, tabs.Tabs.Count);
        Assert.Single(Get<List<Project>>("Projects"));
        // Reset so the build in progress does not carry over into Dispose.
        Set("asyncStepOn", AsyncStepOn.Idle);
    }

    [Fact]
    public void A_failed_build_shows_its_status_bar_inside_the_window()
    {
        ((Project)Current("CurrentProject")).Filename = Path.Combine(dir, "p.wyp");
        Click("BuildClient");

        var panel = Get<StatusPanel>("statusPanel");
        Assert.True(panel.Visible);
        Assert.True(form.ClientRectangle.Contains(panel.Bounds), panel.Bounds + " outside " + form.ClientRectangle);
    }

    [Fact]
    public void Double_click_on_an_error_goes_to_its_page()
    {
        var errors = Get<ErrorPopup>("errorContainer");
        var txtRegSubKey = Get<TextBox>("txtRegSubKey");
        errors.AddItem(new ErrorItem("Registry key missing", 1, 2, txtRegSubKey));
        Call("btnStatusDetails_Click", Get<Button>("btnStatusDetails"), EventArgs.Empty);
        var list = (ListView)errors.Controls[0];
        list.Items[0].Selected = true;

        // OnDoubleClick is protected, so it is raised through reflection on the list the popup
        // shows.
        typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(list, new object[] { EventArgs.Empty });

        var toolbox = Get<IupToolbox>("designerToolbox");
        // The error item's 1 and 2 are the toolbox group and item it leads back to.
        Assert.Equal(new[] { 1, 2 }, new[] { toolbox.SelectedGroupIndex, toolbox.SelectedItemIndex });
        Assert.Same(Get<FocusContainer>("panRegistry"), Get<FocusContainer>("CurrentPanel"));
        Assert.True(txtRegSubKey.Focused);
    }
}
