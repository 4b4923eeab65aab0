using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using wyDay.Controls;
using Xunit;

// The wyDay.Controls rules the designer relies on, on real controls in a shown Form (Xvfb).
public class ControlsTests : IDisposable
{
    readonly Form form = new Form();

    public ControlsTests()
    {
        // Showing the form gives each control a handle and puts it on screen, which InkInside's
        // screen capture needs.
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    T Add<T>(T control) where T : Control
    {
        form.Controls.Add(control);
        return control;
    }

    // Each key goes to the control as a WM_CHAR, the message a key press gives a text box.
    static void Type(Control box, string keys)
    {
        // WndProc is protected on Control, so it is reached by reflection; calling it directly
        // handles each character before the next one is sent.
        MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        foreach (char c in keys)
            wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
    }

    static void Settle()
    {
        // Fifteen rounds of 20 ms, about 300 ms, let pending paints reach the screen before a
        // capture.
        for (int i = 0; i < 15; i++)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    // The number of pixels inside the box (its border left out) that are not its background.
    static int InkInside(Control box)
    {
        Settle();
        // Shrinking by 2 pixels on each side keeps the border out of the count.
        Rectangle inner = Rectangle.Inflate(box.RectangleToScreen(box.ClientRectangle), -2, -2);

        using (Bitmap shot = new Bitmap(inner.Width, inner.Height))
        {
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(inner.Location, Point.Empty, inner.Size);

            // Every pixel is compared with BackColor, so a test must set a solid BackColor for the
            // count to mean only text.
            int ink = 0;
            for (int x = 0; x < shot.Width; x++)
                for (int y = 0; y < shot.Height; y++)
                    if (shot.GetPixel(x, y).ToArgb() != box.BackColor.ToArgb())
                        ink++;
            return ink;
        }
    }

    [Fact]
    public void NumericFilterRefusesLettersAndAMinusSignNotFirst()
    {
        NumericFilterTextBox box = Add(new NumericFilterTextBox { EnableFiltering = true });

        // Only digits and a leading minus stay; the 4 goes in and the final backspace removes it,
        // giving "-123".
        Type(box, "-1a2-b.3 4\b");

        Assert.Equal("-123", box.Text);
    }

    [Fact]
    public void NumericFilterRefusesNumbersOutsideInt32OnlyButNotOutsideAllowAll()
    {
        NumericFilterTextBox box = Add(new NumericFilterTextBox { EnableFiltering = true, Int64Numbers = IntType.Int32Only });

        // The last 0 would make 21474836470, past Int32.MaxValue (2147483647), so only that key is
        // refused.
        Type(box, "21474836470");
        Assert.Equal("2147483647", box.Text);

        box.Int64Numbers = IntType.AllowAll;
        // The same 0 is accepted once AllowAll is set.
        Type(box, "0");
        Assert.Equal("21474836470", box.Text);
    }

    [Fact]
    public void NumericFilterWithPositiveNumbersOnlyRefusesTheMinusSign()
    {
        NumericFilterTextBox box = Add(new NumericFilterTextBox { EnableFiltering = true, PositiveNumbersOnly = true });

        Type(box, "-5");

        Assert.Equal("5", box.Text);
    }

    [Fact]
    public void NumericFilterTakesAnythingWhileFilteringIsOff()
    {
        NumericFilterTextBox box = Add(new NumericFilterTextBox());

        Type(box, "a-1");

        Assert.Equal("a-1", box.Text);
    }

    [Fact]
    public void GetInt32AndGetInt64ReadTheNumberAndGiveZeroForNone()
    {
        NumericFilterTextBox box = Add(new NumericFilterTextBox { Text = "-42" });
        Assert.Equal(-42, box.GetInt32());
        Assert.Equal(-42L, box.GetInt64());

        box.Text = "9000000000";
        Assert.Equal(9000000000L, box.GetInt64());
        // 9000000000 does not fit an Int32, so GetInt32 gives 0, not a truncated value.
        Assert.Equal(0, box.GetInt32());

        box.Text = "-";
        Assert.Equal(0, box.GetInt32());
    }

    [Fact]
    public void PromptShowsWhileEmptyAndUnfocusedOnly()
    {
        TextBox other = Add(new TextBox { Top = 40 });
        // A dozen wide M's draw well over 100 non-background pixels; the 100 and 30 thresholds
        // rely on that.
        PromptedTextBox box = Add(new PromptedTextBox { Width = 200, BackColor = Color.White, PromptText = "MMMMMMMMMMMM" });
        other.Focus();

        Assert.True(InkInside(box) > 100, "prompt shown");

        // A single space counts as text: it hides the prompt and stays as Text.
        box.Text = " ";
        Assert.True(InkInside(box) < 30, "gone when there is text");
        Assert.Equal(" ", box.Text);

        box.Text = "";
        box.Focus();
        Assert.True(InkInside(box) < 30, "gone when focused");

        other.Focus();
        Assert.True(InkInside(box) > 100, "shown again");
        Assert.Equal("", box.Text);
    }

    [Fact]
    public void FilenameTextBoxRefusesCharactersAFileNameCannotHold()
    {
        FilenameTextBox box = Add(new FilenameTextBox());

        Type(box, "a\\b/c:d*e?f\"g<h>i|j.txt");

        Assert.Equal("abcdefghij.txt", box.Text);
    }

    [Fact]
    public void ChoiceLabelRaisesSelectedIndexChangedOnChangeAndClearListSelectsNoneSilently()
    {
        ChoiceLabel choice = Add(new ChoiceLabel { Text = "to " });
        int textOnlyWidth = choice.Width;
        int changes = 0;
        choice.SelectedIndexChanged += delegate { changes++; };

        choice.Items.Add("the latest version (1.1)");
        choice.Items.Add("version 1.0");
        choice.SelectedIndex = 0;
        // Setting the index it already has raises no second event.
        choice.SelectedIndex = 0;

        Assert.Equal(1, changes);
        Assert.True(choice.Width > textOnlyWidth, "sized to the selected item");

        // ClearList raises no event and shrinks the label back to its text-only width.
        choice.ClearList();

        Assert.Equal(1, changes);
        Assert.Empty(choice.Items);
        Assert.Equal(-1, choice.SelectedIndex);
        Assert.Equal(textOnlyWidth, choice.Width);
    }
}
