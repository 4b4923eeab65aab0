/*
 * Draws the image at the left edge, vertically centred, and the text after it, swapping in an
 * underlined copy of the font while the mouse is over the control. FitSize works the size out
 * again each time the text, font or image changes, so the control's size always follows its
 * content. Focus changes only repaint, because the focus rectangle depends on Focused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A link: its Text, after an optional Image, underlined while the mouse is over it. It sizes
    /// itself to the image and the text, and raises Click when clicked or when Enter or Space is
    /// pressed on it.
    /// </summary>
    public class LinkLabel2 : Control
    {
        /// <summary>
        /// Measuring and drawing both use these flags, so the measured size matches what is drawn;
        /// NoPrefix keeps an ampersand as a plain character.
        /// </summary>
        private const TextFormatFlags textFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
        private const int ImageSpace = 6;

        private Image m_Image;
        private Font hoverFont;
        private bool isHovered;

        public LinkLabel2()
        {
            // Built from the current Font; OnFontChanged builds it again whenever the font
            // changes.
            hoverFont = new Font(Font, FontStyle.Underline);
            Cursor = Cursors.Hand;

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer
                       | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                FitSize();
                Invalidate();
            }
        }

        private int TextLeft
        {
            // With no image the text starts 1 pixel in; with a 16-pixel-wide image it starts at 16
            // + 6 = 22.
            get { return m_Image == null ? 1 : m_Image.Width + ImageSpace; }
        }

        private void FitSize()
        {
            Size text = TextRenderer.MeasureText(Text, Font, Size.Empty, textFlags);

            // Example: a 16x16 image and text measuring 50x13 give a width of 22 + 50 + 1 = 73 and
            // a height of max(16, 13) + 1 = 17.
            Size = new Size(TextLeft + text.Width + 1,
                            Math.Max(m_Image == null ? 0 : m_Image.Height, text.Height) + 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            FitSize();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            hoverFont = new Font(Font, FontStyle.Underline);
            FitSize();
            base.OnFontChanged(e);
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

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // OnClick raises Click just as a mouse click does, and the key still goes on to the
            // base handler.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                OnClick(EventArgs.Empty);

            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_Image != null)
                e.Graphics.DrawImage(m_Image, 0, (Height - m_Image.Height) / 2, m_Image.Width, m_Image.Height);

            Rectangle textRect = new Rectangle(TextLeft, 0, Width - TextLeft, Height);

            TextRenderer.DrawText(e.Graphics, Text, isHovered ? hoverFont : Font, textRect, ForeColor,
                textFlags | TextFormatFlags.VerticalCenter);

            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, textRect);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The control owns hoverFont, so only it disposes that font.
            if (disposing)
                hoverFont.Dispose();

            base.Dispose(disposing);
        }
    }
}
