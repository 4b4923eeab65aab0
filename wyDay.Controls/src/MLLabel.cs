using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A label that wraps its text over as many lines as its width needs and takes the height of
    /// the wrapped text. With Multiline off it keeps to one line and takes the width of the text.
    /// </summary>
    public class MLLabel : Control
    {
        private const TextFormatFlags textFlags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;

        private bool m_Multiline = true;

        public MLLabel()
        {
            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer
                       | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        [DefaultValue(true)]
        public bool Multiline
        {
            get { return m_Multiline; }
            set
            {
                m_Multiline = value;
                FitText();
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            FitText();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            FitText();
            base.OnFontChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // A new width re-wraps the text. Setting the height here raises this again, but with
            // the same width, so it stops there.
            if (m_Multiline)
                FitText();

            base.OnSizeChanged(e);
        }

        private void FitText()
        {
            if (m_Multiline)
                Height = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), textFlags | TextFormatFlags.WordBreak).Height;
            else
                Size = TextRenderer.MeasureText(Text, Font, Size.Empty, textFlags | TextFormatFlags.SingleLine);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                textFlags | (m_Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine));

            base.OnPaint(e);
        }
    }
}
