using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// The status box at the bottom of the designer: its Text at the top with the controls the
    /// caller puts in it below. A new Text means new work and shows in ForeColor; Sucess() shows
    /// it in green and hides the panel a few seconds later (the callers give no Hide button then);
    /// Fail() shows it in red until the caller hides the panel.
    /// </summary>
    public class StatusPanel : Control
    {
        private const int HideDelay = 4000;

        private IContainer components = new Container();
        private Timer hideTimer;

        private Color m_TextColor = Color.Empty;
        private Color m_SuccessColor = Color.FromArgb(128, 224, 112);
        private Color m_FailColor = Color.FromArgb(255, 112, 112);

        public StatusPanel(IContainer container)
        {
            container.Add(this);

            hideTimer = new Timer(components);
            hideTimer.Interval = HideDelay;
            hideTimer.Tick += hideTimer_Tick;

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public void Sucess()
        {
            m_TextColor = m_SuccessColor;
            Invalidate();

            hideTimer.Start();
        }

        public void Fail()
        {
            hideTimer.Stop();

            m_TextColor = m_FailColor;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Every job sets its Text before it shows the panel, so a new Text ends the success
            // or failure state of the last one.
            hideTimer.Stop();

            m_TextColor = Color.Empty;
            Invalidate();

            base.OnTextChanged(e);
        }

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            hideTimer.Stop();
            Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(10, 6, Width - 20, Height - 12),
                m_TextColor.IsEmpty ? ForeColor : m_TextColor,
                TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
