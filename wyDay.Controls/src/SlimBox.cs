using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A light group box: no frame, only its Text as a caption at the top left and a line from the
    /// end of the caption to the right edge. The children sit below the caption.
    /// </summary>
    public class SlimBox : Control
    {
        private const TextFormatFlags textFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;

        private Font captionFont;

        public SlimBox()
        {
            captionFont = new Font(Font, FontStyle.Bold);

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            captionFont = new Font(Font, FontStyle.Bold);
            base.OnFontChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size caption = TextRenderer.MeasureText(Text, captionFont, Size.Empty, textFlags);

            TextRenderer.DrawText(e.Graphics, Text, captionFont, Point.Empty, ForeColor, textFlags);

            // The line starts 6 pixels after the caption, level with its middle.
            int lineLeft = caption.Width == 0 ? 0 : caption.Width + 6;
            e.Graphics.DrawLine(SystemPens.ControlDark, lineLeft, caption.Height / 2, Width - 1, caption.Height / 2);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                captionFont.Dispose();

            base.Dispose(disposing);
        }
    }
}
