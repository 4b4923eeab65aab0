using System;
using System.Reflection;
using System.Windows.Forms;
using norleVo.Designer;
using wyDay.Controls;
using Xunit;

public class StartTests
{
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
}
