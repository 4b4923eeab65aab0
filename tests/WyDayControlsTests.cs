/*
 * Tests for the wyDay.Controls widgets, each run on a real shown Form so that handles, layout and
 * painting take place. Show hosts a control in a 600×400 form, and each test disposes that form
 * with using. Answer runs a ReplaceDialog modally and acts on it from its own message loop, and
 * Click finds its buttons by label. Reflection and small subclasses reach protected or private
 * members: the new-tab button, mouse handlers, OnPaint and WndProc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wyDay.Controls;
using Xunit;

public class WyDayControlsTests
{
    /// <summary>
    /// The form is shown so the control gets a handle. The caller disposes the returned form, and
    /// the control is disposed with it.
    /// </summary>
    static Form Show(Control c)
    {
        var f = new Form { ClientSize = new Size(600, 400) };
        f.Controls.Add(c);
        f.Show();
        return f;
    }

    [Fact]
    public void TabStripSelectsClosesAndScrolls()
    {
        var strip = new TabStrip { Size = new Size(500, 30) };
        using (Show(strip))
        {
            strip.Add("One", null, true);
            strip.Add("Two", null, true);
            strip.Add("Three", null, true);
            Assert.Equal(0, strip.SelectedIndex);

            var seen = new List<string>();
            // Every switch is expected to raise the event twice: first with BeforeTabChange true,
            // then false.
            strip.SelectedIndexChanged += (s, e) => seen.Add(e.ItemIndex + "/" + e.PreviousItemIndex + "/" + e.BeforeTabChange);
            strip.SelectedIndex = 2;
            Assert.Equal(new[] { "2/0/True", "2/0/False" }, seen);
            Assert.False(strip.Tabs[0].Checked);

            bool cancel = true;
            // The lambda reads cancel each time it is raised, so setting cancel to false later
            // lets the next close go through.
            strip.TabClosing += (s, e) => e.Cancel = cancel;
            strip.CloseTab(2);
            Assert.Equal(3, strip.Tabs.Count);

            // closing the selected last tab selects its left neighbour, reported with previous -2
            cancel = false;
            seen.Clear();
            strip.CloseTab(2);
            Assert.Equal(new[] { "1/-2/True", "1/-2/False" }, seen);
            Assert.Equal(new[] { "One", "Two" }, strip.Tabs.Select(t => t.Text));
            Assert.Equal(1, strip.SelectedIndex);

            // no overflow: scrolling does nothing; once the tabs overflow every tab moves
            int left = strip.Tabs[0].Left;
            // At width 500 both tabs fit, so a scroll by -5 leaves the first tab where it was.
            strip.MouseScroll(-5);
            Assert.Equal(left, strip.Tabs[0].Left);
            strip.Width = 60;
            strip.MouseScroll(-5);
            // At width 60 the tabs overflow, so the first tab moves left by 5 and the second still
            // starts at the first one's Right.
            Assert.Equal(new[] { left - 5, strip.Tabs[0].Right }, strip.Tabs.Select(t => t.Left));

            // a left press and release over the new-tab button raises NewTabClick once
            int newTabClicks = 0;
            strip.NewTabClick += (s, e) => newTabClicks++;
            strip.NewTabImage = new Bitmap(10, 10);
            // btnNewTab is private, so it is read by reflection after NewTabImage is set.
            var button = (Control)typeof(TabStrip).GetField("btnNewTab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(strip);
            var press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // OnMouseEnter, OnMouseDown and OnMouseUp are protected on Control and are invoked in
            // this order. Enter gets EventArgs.Empty and the other two get the left press at
            // (5,5).
            foreach (var step in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { step == "OnMouseEnter" ? EventArgs.Empty : press });
            Assert.Equal(1, newTabClicks);
        }
    }

    [Fact]
    public void TabStripShowsThePageOfTheSelectedTab()
    {
        var strip = new TabStrip { Size = new Size(500, 30) };
        using (Form f = Show(strip))
        {
            var pages = new Dictionary<string, ContainerControl>();
            foreach (string name in new[] { "default", "A", "B", "C" })
                f.Controls.Add(pages[name] = new ContainerControl { Visible = false });
            Func<string> shown = () => string.Join(",", pages.Where(p => p.Value.Visible).Select(p => p.Key));
            strip.DefaultPage = pages["default"];

            // a first tab with no page of its own shows the default page
            strip.Add("D", null, true);
            Assert.Equal("default", shown());
            strip.Add("A", pages["A"], true);
            strip.Add("B", pages["B"], true);
            strip.SelectedIndex = 1;
            Assert.Equal("A", shown());

            // a tab inserted before the selected one: the next switch still hides A
            strip.Insert(0, "C", pages["C"], true);
            Assert.Equal(2, strip.SelectedIndex);
            strip.SelectedIndex = 3;
            Assert.Equal("B", shown());

            // the selected tab moved to the front keeps its page, and the next switch hides it
            strip.Move(3, 0);
            Assert.Equal(new[] { "B", "C", "D", "A" }, strip.Tabs.Select(t => t.Text));
            strip.SelectedIndex = 3;
            Assert.Equal("A", shown());
            strip.SelectedIndex = 0;
            Assert.Equal("B", shown());

            // closing the selected tab shows its right neighbour's page
            strip.CloseTab(0);
            Assert.Equal("C", shown());
            strip.SelectedIndex = 2;
            Assert.Equal("A", shown());
        }
    }

    [Fact]
    public void SetRedrawHoldsLayoutUntilTurnedBackOn()
    {
        var panel = new Panel { Size = new Size(200, 100) };
        using (Show(panel))
        {
            int layouts = 0;
            panel.Layout += (s, e) => layouts++;
            // While redraw is off, adding a docked child raises no Layout. Turning it back on
            // raises exactly one.
            panel.SetRedraw(false);
            panel.Controls.Add(new Panel { Dock = DockStyle.Fill });
            Assert.Equal(0, layouts);
            panel.SetRedraw(true);
            Assert.Equal(1, layouts);
        }
    }

    // Shows the dialog and, once it is up, runs act on it (which must close it).
    static ReplaceResult Answer(ReplaceDialog rd, Action<ReplaceDialog> act)
    {
        // act runs inside the dialog's message loop, so its exception is stored, the dialog is
        // closed so ShowDialog returns, and the error is rethrown afterwards.
        Exception error = null;
        // BeginInvoke delays act until the Shown handlers have finished and the modal loop is
        // pumping.
        EventHandler shown = (s, e) => rd.BeginInvoke(new Action(() =>
        {
            try { act(rd); }
            catch (Exception ex) { error = ex; rd.Close(); }
        }));
        rd.Shown += shown;
        using (var owner = new Form())
        {
            owner.Show();
            ReplaceResult result = rd.ShowDialog(owner);
            // The handler is removed because the same dialog is shown again by later calls, and
            // act must run only once per call.
            rd.Shown -= shown;
            if (error != null)
                throw error;
            return result;
        }
    }

    static void Click(ReplaceDialog rd, string text)
    {
        // Matches the first visible button by Text. HistoryItem choices are matched by TitleText
        // instead.
        rd.Controls.OfType<Button>().First(b => b.Visible && (b.Text == text || (b is HistoryItem && ((HistoryItem)b).TitleText == text))).PerformClick();
    }

    [Fact]
    public void ReplaceDialogButtonsReturnTheirResults()
    {
        // ReplaceType.All equals AddFile, which matches the "Add File" title checked below.
        var rd = new ReplaceDialog(ReplaceType.All) { RenameName = "a (2).txt", ConflictName = "a.txt" };
        Assert.Equal(ReplaceResult.Replace, Answer(rd, d => Click(d, "Add and Replace")));
        Assert.Equal("Add File", rd.Text);
        Assert.Contains(rd.Controls.OfType<HistoryItem>(), b => b.Text.Contains("\"a.txt\""));
        Assert.Contains(rd.Controls.OfType<HistoryItem>(), b => b.Text.Contains("renamed \"a (2).txt\""));
        // closed with the title bar's 'x', also when shown again after an answer
        Assert.Equal(ReplaceResult.Cancel, Answer(rd, d => d.Close()));
        Assert.Equal(ReplaceResult.DontReplace, Answer(rd, d => Click(d, "Don't add")));
        // the designer renames the file to RenameName on Rename
        Assert.Equal(ReplaceResult.Rename, Answer(rd, d => Click(d, "Add, but keep both files")));
        Assert.Equal("a (2).txt", rd.RenameName);
        Assert.Equal(ReplaceResult.Cancel, Answer(rd, d => Click(d, "Cancel")));

        // With 3 conflicts the check box counts the remaining ones: 3 - 1 = 2.
        var file = new ReplaceDialog(ReplaceType.File) { NumberOfConflicts = 3 };
        Assert.Equal(ReplaceResult.Skip, Answer(file, d => { d.chkDoForNextConflicts.Checked = true; Click(d, "&Skip"); }));
        Assert.Equal("Move File", file.Text);
        Assert.Equal("&Do this for the next 2 conflicts", file.chkDoForNextConflicts.Text);
        Assert.True(file.DoForNextConflicts);
    }

    [Fact]
    public void ReplaceDialogForFoldersAsksToMerge()
    {
        var rd = new ReplaceDialog(ReplaceType.Folder) { ConflictName = "bin" };
        // Folder equals MergeFolder. It offers Yes and No buttons and shows no HistoryItem
        // choices.
        Assert.Equal(ReplaceResult.Replace, Answer(rd, d => Click(d, "&Yes")));
        Assert.Empty(rd.Controls.OfType<HistoryItem>());
        Assert.Equal(ReplaceResult.Cancel, Answer(rd, d => Click(d, "&No")));
    }

    /// <summary>
    /// Exposes the protected OnMouseEnter and OnPaint. PixelAt paints the item into an off-screen
    /// bitmap of its size and reads one pixel.
    /// </summary>
    class TestItem : ToolBoxItem
    {
        public void Hover() { OnMouseEnter(EventArgs.Empty); }
        public Color PixelAt(int x, int y)
        {
            using (var bmp = new Bitmap(Width, Height))
            {
                using (var g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bmp.GetPixel(x, y);
            }
        }
    }

    [Fact]
    public void ToolBoxItemColoursFollowDeltaHLS()
    {
        Color back = Color.FromArgb(214, 227, 242);
        var item = new TestItem { BackColor = back, Size = new Size(150, 32) };
        using (Show(item))
        {
            // Neither hovered nor checked, the fill at (100,16) is BackColor itself.
            Assert.Equal(back.ToArgb(), item.PixelAt(100, 16).ToArgb());
            item.Hover();
            Assert.Equal(new DeltaHLS(-1, -0.0431, -0.1198).ApplyDelta(back).ToArgb(), item.PixelAt(100, 16).ToArgb());
            item.Checked = true;
            Assert.Equal(new DeltaHLS(0.4286, -0.0706, -0.1959).ApplyDelta(back).ToArgb(), item.PixelAt(100, 16).ToArgb());
            item.BackColor = Color.Red;
            // The checked shade is recomputed from the new BackColor, not from a cached colour.
            Assert.Equal(new DeltaHLS(0.4286, -0.0706, -0.1959).ApplyDelta(Color.Red).ToArgb(), item.PixelAt(100, 16).ToArgb());
        }
    }

    [Fact]
    public void HistoryItemLaysOutTitleAndText()
    {
        var item = new HistoryItem { Width = 300, TitleText = "Title", Text = "One line" };
        using (Show(item))
        {
            var flags = TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;
            // The title is measured at 12 points in the item's font family. Both texts use width
            // 280 for the 300-wide item.
            int title = TextRenderer.MeasureText("Title", new Font(item.Font.FontFamily, 12f), new Size(280, 1), flags).Height;
            int line = TextRenderer.MeasureText("One line", item.Font, new Size(280, 1), flags).Height;
            item.UpdateButtonSize();
            // 9 above the title, the description under it, 14 below
            Assert.Equal(9 + title + line + 14, item.Height);

            // once laid out, setters resize it
            item.Text = "One line\nTwo lines";
            Assert.Equal(9 + title + TextRenderer.MeasureText(item.Text, item.Font, new Size(280, 1), flags).Height + 14, item.Height);
            item.ItemizedDescription = true;
            item.DateModified = "today";
            item.FileName = "a.wyp";
            // Itemized, the date and the file name give two description lines, so the height is 9
            // + title + 2 × line + 14.
            Assert.Equal(9 + title + 2 * line + 14, item.Height);

            // an image taller than the text sets the height: 14 + 48 + 14
            item.Image = new Bitmap(48, 48);
            item.TitleText = "";
            // With an empty title, the 48-pixel image is taller than the text, so the height is 14
            // + 48 + 14 = 76.
            Assert.Equal(76, item.Height);
        }
    }

    class TestEditBox : LabelEditBox
    {
        public TestEditBox(Control owner) : base(owner) { }
        public IntPtr Char(char c)
        {
            // Sends WM_CHAR straight to WndProc and returns its Result, so the test can see
            // whether the character was taken.
            Message m = Message.Create(Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
            WndProc(ref m);
            return m.Result;
        }
    }

    [Fact]
    public void LabelEditBoxEditsTheBoxItIsAttachedTo()
    {
        var box = new TextBox { Text = "abcdef" };
        using (Show(box))
        {
            var edit = new TestEditBox(box) { FileNodeValidation = true };
            // Subclasses the TextBox's window for the test, and ReleaseHandle undoes it at the
            // end.
            edit.AssignHandle(box.Handle);
            // (1, 3) selects "bc" from "abcdef", so the second argument is an exclusive end, not a
            // length.
            edit.SelectText(1, 3);
            Assert.Equal("bc", box.SelectedText);
            edit.SetSelectedText("X");
            Assert.Equal("aXdef", box.Text);
            edit.SetText("new.txt");
            Assert.Equal("new.txt", box.Text);
            // With FileNodeValidation on, '?' is refused: the result is zero and the text is
            // unchanged.
            Assert.Equal(IntPtr.Zero, edit.Char('?'));
            Assert.Equal("new.txt", box.Text);
            edit.ReleaseHandle();
        }
    }

    [Fact]
    public void DeltaHLSWrapsHueAndClampsLightnessAndSaturation()
    {
        Color red = Color.FromArgb(255, 0, 0);
        // A zero delta gives back the same colour, including alpha 100.
        Assert.Equal(Color.FromArgb(100, 214, 227, 242), new DeltaHLS(0, 0, 0).ApplyDelta(Color.FromArgb(100, 214, 227, 242)));
        // Red has l = 0.5, raised to 0.6 with s = 1. Then q = 1 and p = 0.2, which gives 255, 51,
        // 51.
        Assert.Equal(Color.FromArgb(255, 51, 51), new DeltaHLS(0, 0.1, 0).ApplyDelta(red));
        // 840 % 360 = 120, which is green.
        Assert.Equal(Color.FromArgb(0, 255, 0), new DeltaHLS(840, 0, 0).ApplyDelta(red));
        // -300 % 360 is -300, and adding 360 gives 60, which is yellow.
        Assert.Equal(Color.FromArgb(255, 255, 0), new DeltaHLS(-300, 0, 0).ApplyDelta(red));
        Assert.Equal(Color.FromArgb(255, 255, 255), new DeltaHLS(0, 2, 0).ApplyDelta(red));
        Assert.Equal(Color.FromArgb(0, 0, 0), new DeltaHLS(0, -2, 0).ApplyDelta(red));
        // Saturation clamps to 0, so q = p = 0.5. That gives 127.5, which Math.Round makes 128.
        Assert.Equal(Color.FromArgb(128, 128, 128), new DeltaHLS(0, 0, -2).ApplyDelta(red));
        // (191,64,64) has hue 0 and l = 0.5. Saturation about 0.5 plus 2 clamps to 1, giving pure
        // red.
        Assert.Equal(red, new DeltaHLS(0, 0, 2).ApplyDelta(Color.FromArgb(191, 64, 64)));
    }
}
