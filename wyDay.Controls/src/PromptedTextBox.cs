using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A TextBox that shows PromptText greyed while it is empty and does not have the focus. The
    /// prompt is only drawn, never put in Text, so Text stays empty and TextChanged is not raised.
    /// </summary>
    public class PromptedTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private string m_PromptText;

        public string PromptText
        {
            get { return m_PromptText; }
            set
            {
                m_PromptText = value;
                Invalidate();
            }
        }

        // Getting or losing the focus and emptying the box change whether the prompt shows, so
        // each one repaints the whole box.
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The box paints itself first (natively on Windows, in managed code on Mono, where
            // OnPaint is never called for a TextBox), then the prompt is drawn over it.
            if (m.Msg == WM_PAINT && !Focused && TextLength == 0 && !string.IsNullOrEmpty(m_PromptText))
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, m_PromptText, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2),
                        SystemColors.GrayText, BackColor,
                        TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
