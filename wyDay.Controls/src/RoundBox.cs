using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A light box with rounded corners: its Text in bold at the top, wrapped to the width, and
    /// its child controls below. Each time the Text changes the box takes the size that holds all
    /// its children with a 10 pixel margin.
    /// </summary>
    public class RoundBox : Control
    {
        private const int BoxPadding = 10;
        private const int Radius = 5;

        private Font boldFont;
        private Pen borderPen = new Pen(Color.FromArgb(204, 204, 204));

        public RoundBox()
        {
            boldFont = new Font(Font, FontStyle.Bold);

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The callers set the Text just before they show and place the box, so this is where
            // it fits around its children.
            int right = 0, bottom = 0;

            foreach (Control c in Controls)
            {
                right = Math.Max(right, c.Right);
                bottom = Math.Max(bottom, c.Bottom);
            }

            Size = new Size(right + BoxPadding, bottom + BoxPadding);

            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            boldFont = new Font(Font, FontStyle.Bold);
            base.OnFontChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The corners outside the rounded border take the parent's colour.
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);

            using (GraphicsPath border = HistoryItem.RoundRect(0, 0, Width - 1, Height - 1, Radius, 0))
            using (SolidBrush backBrush = new SolidBrush(BackColor))
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(backBrush, border);
                e.Graphics.DrawPath(borderPen, border);
                e.Graphics.SmoothingMode = SmoothingMode.None;
            }

            TextRenderer.DrawText(e.Graphics, Text, boldFont, new Rectangle(BoxPadding, 8, Width - 2 * BoxPadding, Height - 16), ForeColor,
                TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                boldFont.Dispose();
                borderPen.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
