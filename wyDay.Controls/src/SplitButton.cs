using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A Button with a drop-down part on its right. A press on that part opens SplitMenu under the
    /// button instead of clicking; a press anywhere else clicks as usual.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SplitWidth = 18;

        private ContextMenu m_SplitMenu;

        // True when the last mouse press opened the menu, so the Click it ends in is skipped.
        private bool skipClick;

        public SplitButton()
        {
            // keeps the text (and the AutoSize width) clear of the drop-down part
            Padding = new Padding(0, 0, SplitWidth, 0);
        }

        public ContextMenu SplitMenu
        {
            get { return m_SplitMenu; }
            set { m_SplitMenu = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            skipClick = m_SplitMenu != null && e.Button == MouseButtons.Left && e.X >= Width - SplitWidth;

            if (skipClick)
                m_SplitMenu.Show(this, new Point(0, Height));

            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (skipClick)
                skipClick = false;
            else
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            int splitLeft = Width - SplitWidth;

            // the divider between the two parts, then a down arrow 7 pixels wide centred in the right part
            pevent.Graphics.DrawLine(SystemPens.ControlDark, splitLeft, 4, splitLeft, Height - 5);
            pevent.Graphics.DrawLine(SystemPens.ControlLightLight, splitLeft + 1, 4, splitLeft + 1, Height - 5);

            int x = splitLeft + (SplitWidth - 7) / 2 + 1;
            int y = Height / 2 - 2;

            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }
}
