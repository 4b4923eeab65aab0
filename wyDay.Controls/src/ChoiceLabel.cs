using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A drop-down chooser that reads as part of a sentence: the Text, then the selected item as a
    /// link and a small arrow. A click (or Enter, Space or Down) opens a menu of the Items, and
    /// choosing one selects it. The control sizes its width to what it shows.
    /// </summary>
    public class ChoiceLabel : Control
    {
        private const TextFormatFlags textFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
        private const int ArrowWidth = 14;

        private List<string> m_Items = new List<string>();
        private int m_SelectedIndex = -1;

        private ContextMenu choiceMenu = new ContextMenu();
        private Color m_ChoiceColor = Color.FromArgb(0, 102, 204);
        private Font hoverFont;
        private bool isHovered;

        // Where the selected item starts, just after the Text.
        private int choiceLeft;

        public event EventHandler SelectedIndexChanged;

        public ChoiceLabel()
        {
            hoverFont = new Font(Font, FontStyle.Underline);
            Cursor = Cursors.Hand;

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer
                       | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The choices. Items can be added to the list directly; the control's width follows the
        /// selected item at the next change of SelectedIndex or Text.
        /// </summary>
        public List<string> Items
        {
            get { return m_Items; }
            set
            {
                m_Items = value;
                FitWidth();
            }
        }

        /// <summary>
        /// The selected item, or -1 for none. Any value is kept, even one outside Items (which then
        /// shows no item), because callers set the two related choosers before both are filled.
        /// SelectedIndexChanged is raised only when the value changes.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex == value)
                    return;

                m_SelectedIndex = value;
                FitWidth();

                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes every item and selects none, without raising SelectedIndexChanged.
        /// </summary>
        public void ClearList()
        {
            m_Items.Clear();
            m_SelectedIndex = -1;
            FitWidth();
        }

        private string SelectedText
        {
            get { return m_SelectedIndex >= 0 && m_SelectedIndex < m_Items.Count ? m_Items[m_SelectedIndex] : ""; }
        }

        private void FitWidth()
        {
            // Text and the item are measured together, because a trailing space on its own (as in
            // "to ") is not measured everywhere.
            int all = TextRenderer.MeasureText(Text + SelectedText, Font, Size.Empty, textFlags).Width;
            choiceLeft = all - TextRenderer.MeasureText(SelectedText, Font, Size.Empty, textFlags).Width;

            Width = all + ArrowWidth;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            FitWidth();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            hoverFont = new Font(Font, FontStyle.Underline);
            FitWidth();
            base.OnFontChanged(e);
        }

        private void ShowMenu()
        {
            choiceMenu.MenuItems.Clear();

            for (int i = 0; i < m_Items.Count; i++)
            {
                MenuItem item = new MenuItem(m_Items[i], choiceMenu_Click);
                item.RadioCheck = true;
                item.Checked = i == m_SelectedIndex;
                choiceMenu.MenuItems.Add(item);
            }

            // opens under the selected item
            choiceMenu.Show(this, new Point(choiceLeft, Height));
        }

        private void choiceMenu_Click(object sender, EventArgs e)
        {
            SelectedIndex = ((MenuItem)sender).Index;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                ShowMenu();

            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Down)
                ShowMenu();

            base.OnKeyDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 0, choiceLeft, Height), ForeColor,
                textFlags | TextFormatFlags.VerticalCenter);

            Rectangle choiceRect = new Rectangle(choiceLeft, 0, Width - ArrowWidth - choiceLeft, Height);

            TextRenderer.DrawText(e.Graphics, SelectedText, isHovered ? hoverFont : Font, choiceRect, m_ChoiceColor,
                textFlags | TextFormatFlags.VerticalCenter);

            // the down arrow, 7 pixels wide and 4 high, centred in its space
            int x = Width - ArrowWidth + 4;
            int y = Height / 2 - 1;

            using (SolidBrush arrowBrush = new SolidBrush(m_ChoiceColor))
            {
                e.Graphics.FillPolygon(arrowBrush, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }

            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, choiceRect);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                choiceMenu.Dispose();
                hoverFont.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
