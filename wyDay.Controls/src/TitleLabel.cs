/*
 * Draws a page header: an optional image at its own size, then the Text in a fixed dark blue on
 * one line, cut with an ellipsis when too wide. Setting Image or Text repaints it, a Font change
 * rebuilds the title font, and ResizeRedraw repaints on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// The header of a designer page: the page's Image on the left and its Text beside it in a
    /// large font, both centred vertically.
    /// </summary>
    public class TitleLabel : Control
    {
        private const int ImagePadding = 10;

        private Image m_Image;
        private Font titleFont;
        private Color m_TitleColor = Color.FromArgb(0, 51, 153);

        public TitleLabel()
        {
            // Only the family of Font is used; the title is always 14 points, whatever size Font
            // has.
            titleFont = new Font(Font.FontFamily, 14f, GraphicsUnit.Point);

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            titleFont = new Font(Font.FontFamily, 14f, GraphicsUnit.Point);
            base.OnFontChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Without an image the text starts at the 10 pixel padding.
            int textLeft = ImagePadding;

            if (m_Image != null)
            {
                // The image is drawn at its own size, never scaled.
                e.Graphics.DrawImage(m_Image, ImagePadding, (Height - m_Image.Height) / 2, m_Image.Width, m_Image.Height);
                // The text moves past the image plus a second padding: a 32 pixel wide image puts
                // it at 10 + 32 + 10 = 52.
                textLeft += m_Image.Width + ImagePadding;
            }

            TextRenderer.DrawText(e.Graphics, Text, titleFont, new Rectangle(textLeft, 0, Width - textLeft, Height), m_TitleColor,
                TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the font this control made is disposed; the Image set from outside is left
            // alone.
            if (disposing)
                titleFont.Dispose();

            base.Dispose(disposing);
        }
    }
}
