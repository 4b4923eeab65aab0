using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using wyDay.Controls;
using Xunit;

public class ToolboxHistoryTests
{
    static Form Show(Control c)
    {
        var f = new Form { ClientSize = new Size(600, 400) };
        f.Controls.Add(c);
        f.Show();
        return f;
    }

    static ProjectHistory Entry(string title, string file)
    {
        return new ProjectHistory(title) { FullPath = file, DateModified = new DateTime(2009, 5, 1) };
    }

    [Fact]
    public void HistoryListPutsNewestFirstOnceAndRemoves()
    {
        var list = new HistoryList(new Container()) { Size = new Size(269, 400) };
        using (Show(list))
        {
            var history = new List<ProjectHistory> { Entry("Old", @"C:\a.wyp") };
            list.IntitalizeHistory(history);

            list.AddHistory("B", @"C:\b.wyp", new DateTime(2009, 6, 1));
            // the same file (Windows paths ignore case) moves to the top instead of being added again
            list.AddHistory("A again", @"c:\A.wyp");
            Assert.Equal(new[] { "A again", "B" }, history.Select(h => h.Title));
            Assert.Equal(2, list.Controls.OfType<HistoryItem>().Count());

            list.RemoveHistory(@"C:\b.wyp");
            Assert.Equal(new[] { @"c:\A.wyp" }, history.Select(h => h.FullPath));
            Assert.Single(list.Controls.OfType<HistoryItem>());
        }
    }

    [Fact]
    public void HistoryClickedGivesTheClickedProject()
    {
        var list = new HistoryList(new Container()) { Size = new Size(269, 400) };
        using (Show(list))
        {
            var history = new List<ProjectHistory> { Entry("One", @"C:\1.wyp"), Entry("Two", @"C:\2.wyp") };
            list.IntitalizeHistory(history);

            ProjectHistory clicked = null;
            list.HistoryClicked += (s, p) => clicked = p;

            var items = list.Controls.OfType<HistoryItem>().OrderBy(i => i.Top).ToList();
            items[1].PerformClick();
            Assert.Same(history[1], clicked);
            // the list is laid out top to bottom in history order
            Assert.True(items[0].Bottom <= items[1].Top);
        }
    }

    static IupToolbox Toolbox()
    {
        var box = new IupToolbox(new Container()) { Dock = DockStyle.Left };
        box.AddGroup("General", "", null);
        box.AddItem(0, "Theme", "", null);
        box.AddItem(0, "Language", "", null);
        box.AddGroup("Update", "", null);
        box.AddItem(1, "Files", "", null);
        return box;
    }

    [Fact]
    public void ToolboxSelectRaisesSelectChangedWithGroupAndItem()
    {
        var box = Toolbox();
        using (Show(box))
        {
            var seen = new List<string>();
            box.SelectChanged += (s, e) => seen.Add(e.GroupNumber + "/" + e.ItemNumber + "/" + box.SelectedGroupIndex + "/" + box.SelectedItemIndex);

            box.Select(1, 1);
            box.Select(0, 2);
            // selecting what is already selected raises nothing
            box.Select(0, 2);
            Assert.Equal(new[] { "1/1/1/1", "0/2/0/2" }, seen);
            Assert.Single(box.Controls.OfType<ToolBoxItem>(), i => i.Checked);
        }
    }

    [Fact]
    public void ToolboxCollapseRaisesBeforeAndAfter()
    {
        var box = Toolbox();
        using (Show(box))
        {
            box.FitText();
            int full = box.Width;

            var seen = new List<string>();
            box.CollapseChanged += (s, e) => seen.Add(e.BeforeCollapse + "/" + box.Width);

            box.Collapsed = true;
            int narrow = box.Width;
            Assert.True(narrow < full);
            box.Collapsed = true;
            box.Collapsed = false;

            Assert.Equal(new[] { "True/" + full, "False/" + narrow, "True/" + narrow, "False/" + full }, seen);
        }
    }
}
