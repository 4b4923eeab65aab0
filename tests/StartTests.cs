using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using norleVo.Designer;
using wyDay.Controls;
using Xunit;

// Settings and the trial date live in ApplicationData, which Mono takes from XDG_CONFIG_HOME: each
// test points it at a fresh temp folder.
public class StartTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public StartTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Directory.Delete(dir, true);
    }

    static T Field<T>(frmMain main, string name)
    {
        return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
    }

    [Fact]
    public void StartsOnStartPageAndNewProjectOpensGeneralInformation()
    {
        // as Program.Main starts it
        Application.EnableVisualStyles();
        using (frmMain main = new frmMain(new string[0]))
        {
            main.Show();
            Application.DoEvents();

            TabStrip projects = Field<TabStrip>(main, "ProjectsTabStrip");
            Assert.Single(projects.Tabs);
            Assert.Equal("Start Page", projects.Tabs[0].Text);
            Assert.True(Field<Control>(main, "pageStart").Visible);

            // no product key: the Professional trial runs
            Assert.EndsWith("(Trial)", main.Text);

            // File > New Project
            Field<MenuItem>(main, "mnuNewProject").PerformClick();
            Application.DoEvents();

            Assert.Equal(2, projects.Tabs.Count);
            Assert.Equal(1, projects.SelectedIndex);
            Assert.Equal("Untitled project", projects.Tabs[1].Text);
            Assert.True(Field<Control>(main, "pageDesigner").Visible);
            Assert.True(Field<IupToolbox>(main, "designerToolbox").Visible);
            Assert.Equal("General Information", Field<TitleLabel>(main, "lblUpdateDesignerTitle").Text);
            Assert.True(Field<Control>(main, "panGeneralInfo").Visible);
        }
    }

    [Fact]
    public void AnExpiredTrialStartsTheExpressDesigner()
    {
        // a first run 31 days ago, stored as the designer stores it
        Settings settings = new Settings();
        settings.LoadSettings(true);
        MethodInfo encrypt = typeof(Trial).GetMethod("EncryptDate", BindingFlags.NonPublic | BindingFlags.Static);
        typeof(Settings).GetField("TrialEncryptedDate", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(settings, encrypt.Invoke(null, new object[] { DateTime.UtcNow.Date.AddDays(-31) }));
        settings.SaveSettings();

        using (frmMain main = new frmMain(new string[0]))
        {
            Assert.Equal("norleVo Express Designer", main.Text);
            Assert.False(Field<MenuItem>(main, "mnuAddNewVersion").Enabled);
        }
    }
}
