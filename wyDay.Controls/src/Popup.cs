using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A drop-down window that holds one control, sized to fill it. It closes like any drop-down
    /// when the user clicks elsewhere. When Resizable, its right and bottom edges can be dragged.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private const int GripSize = 5;

        private ToolStripControlHost host;

        private bool m_Resizable;

        private bool isResizing;
        private bool resizeRight;
        private bool resizeBottom;
        private Point resizeStart;
        private Size sizeAtStart;

        public Popup(Control content)
        {
            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;
            Padding = new Padding(1);

            host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;

            // The content is kept as big as the host, so aligning it top-left changes nothing,
            // except under Mono, which can centre it against the host's old height for a moment.
            host.ControlAlign = ContentAlignment.TopLeft;

            Items.Add(host);

            // the popup starts as big as the content
            Size = new Size(content.Width + Padding.Horizontal, content.Height + Padding.Vertical);
        }

        /// <summary>
        /// Whether the right and bottom edges can be dragged to resize the popup. They are made
        /// wider to leave room to grab them.
        /// </summary>
        public bool Resizable
        {
            get { return m_Resizable; }
            set
            {
                m_Resizable = value;
                Padding = value ? new Padding(1, 1, GripSize, GripSize) : new Padding(1);
                SizeHost();
            }
        }

        /// <summary>
        /// Shows the popup just below the given control, left edges lined up.
        /// </summary>
        public void Show(Control control)
        {
            Show(control, new Point(0, control.Height));
        }

        void SizeHost()
        {
            host.Size = new Size(Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - Padding.Vertical));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SizeHost();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_Resizable && e.Button == MouseButtons.Left)
            {
                resizeRight = e.X >= Width - GripSize;
                resizeBottom = e.Y >= Height - GripSize;

                if (resizeRight || resizeBottom)
                {
                    isResizing = true;
                    resizeStart = Control.MousePosition;
                    sizeAtStart = Size;
                    Capture = true;
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isResizing)
            {
                Point now = Control.MousePosition;

                int width = resizeRight ? sizeAtStart.Width + now.X - resizeStart.X : Width;
                int height = resizeBottom ? sizeAtStart.Height + now.Y - resizeStart.Y : Height;

                // never smaller than the borders with a little content between them
                Size = new Size(Math.Max(4 * GripSize, width), Math.Max(4 * GripSize, height));
            }
            else if (m_Resizable)
            {
                bool right = e.X >= Width - GripSize;
                bool bottom = e.Y >= Height - GripSize;

                if (right && bottom)
                    Cursor = Cursors.SizeNWSE;
                else if (right)
                    Cursor = Cursors.SizeWE;
                else if (bottom)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = Cursors.Default;
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (isResizing)
            {
                isResizing = false;
                Capture = false;
            }

            base.OnMouseUp(e);
        }
    }
}
