using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norleVo.Common
{
    /// <summary>
    /// A small picture of one page of the update client: BackImage is the page, and a theme's
    /// image is drawn over it (the side image of the welcome page, or the top image of the
    /// header). The preview is the client's window shrunk to the control's width. With
    /// OverlayText set it is a header page: the text is drawn in the header in HeaderTextColor,
    /// and a divider line closes the header unless HideHeaderDivider is set.
    /// </summary>
    public class OverlayPreview : Control
    {
        // the client's window width and header height, in the client's own pixels
        const float ClientWidth = 500f;
        const int HeaderHeight = 57;

        // the text's distance from the header's edge or image, when no indent is given
        const int TextMargin = 14;

        Image m_BackImage;
        Image m_OverlayImage;
        string m_OverlayImageFilename;
        ImageAlign m_OverlayImageAlign = ImageAlign.Left;
        string m_OverlayText;
        int m_OverlayTextOffset = -1;
        string m_HeaderTextColor = "Black";
        bool m_HideHeaderDivider;

        public OverlayPreview(IContainer container)
        {
            container.Add(this);

            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public Image BackImage
        {
            get { return m_BackImage; }
            set
            {
                m_BackImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The theme image drawn over BackImage. A file that does not exist shows no image.
        /// </summary>
        public string OverlayImageFilename
        {
            get { return m_OverlayImageFilename; }
            set
            {
                m_OverlayImageFilename = value;

                if (m_OverlayImage != null)
                    m_OverlayImage.Dispose();
                m_OverlayImage = null;

                // a copy is kept, so the file is not locked while it is shown
                if (!string.IsNullOrEmpty(value) && File.Exists(value))
                {
                    using (Image fromFile = Image.FromFile(value))
                        m_OverlayImage = new Bitmap(fromFile);
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Left and Right put the image at its own (shrunk) size on that side; Fill stretches it
        /// over the whole width.
        /// </summary>
        public ImageAlign OverlayImageAlign
        {
            get { return m_OverlayImageAlign; }
            set
            {
                m_OverlayImageAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The header's text: its first line is the title (bold), the rest the description.
        /// Null for a page without a header.
        /// </summary>
        public string OverlayText
        {
            get { return m_OverlayText; }
            set
            {
                m_OverlayText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The text's indent from the left in the client's pixels when the image fills the
        /// header; -1 for the standard margin.
        /// </summary>
        public int OverlayTextOffset
        {
            get { return m_OverlayTextOffset; }
            set
            {
                m_OverlayTextOffset = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A colour name ("Black", "White"); an empty name is Black.
        /// </summary>
        public string HeaderTextColor
        {
            get { return m_HeaderTextColor; }
            set
            {
                m_HeaderTextColor = value;
                Invalidate();
            }
        }

        public bool HideHeaderDivider
        {
            get { return m_HideHeaderDivider; }
            set
            {
                m_HideHeaderDivider = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Back to the client's own look: no theme image, left aligned, black text at the
        /// standard margin, with the divider.
        /// </summary>
        public void Reset()
        {
            m_OverlayImageAlign = ImageAlign.Left;
            m_OverlayTextOffset = -1;
            m_HeaderTextColor = "Black";
            m_HideHeaderDivider = false;

            // this also repaints
            OverlayImageFilename = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            float scale = Width / ClientWidth;

            if (m_BackImage != null)
                g.DrawImage(m_BackImage, 0, 0, Width, Height);

            int imageWidth = 0;

            if (m_OverlayImage != null)
            {
                imageWidth = (int)(m_OverlayImage.Width * scale);
                int imageHeight = (int)(m_OverlayImage.Height * scale);

                switch (m_OverlayImageAlign)
                {
                    case ImageAlign.Left:
                        g.DrawImage(m_OverlayImage, 0, 0, imageWidth, imageHeight);
                        break;
                    case ImageAlign.Right:
                        g.DrawImage(m_OverlayImage, Width - imageWidth, 0, imageWidth, imageHeight);
                        break;
                    case ImageAlign.Fill:
                        g.DrawImage(m_OverlayImage, 0, 0, Width, imageHeight);
                        break;
                }
            }

            if (m_OverlayText == null)
                return;

            int headerBottom = (int)(HeaderHeight * scale);

            if (!m_HideHeaderDivider)
            {
                g.DrawLine(SystemPens.ControlDark, 0, headerBottom, Width, headerBottom);
                g.DrawLine(SystemPens.ControlLightLight, 0, headerBottom + 1, Width, headerBottom + 1);
            }

            // the text goes beside a left image; over a filled image it goes at the indent
            int textLeft;
            if (m_OverlayImageAlign == ImageAlign.Fill && m_OverlayTextOffset >= 0)
                textLeft = (int)(m_OverlayTextOffset * scale);
            else if (m_OverlayImageAlign == ImageAlign.Left)
                textLeft = imageWidth + (int)(TextMargin * scale);
            else
                textLeft = (int)(TextMargin * scale);

            Color textColor = string.IsNullOrEmpty(m_HeaderTextColor) ? Color.Black : Color.FromName(m_HeaderTextColor);

            string[] lines = m_OverlayText.Split(new[] { '\n' }, 2);

            using (Font titleFont = new Font(Font.FontFamily, Font.Size * scale, FontStyle.Bold))
            using (Font textFont = new Font(Font.FontFamily, Font.Size * scale))
            using (Brush textBrush = new SolidBrush(textColor))
            {
                float top = (int)(8 * scale);
                RectangleF titleRect = new RectangleF(textLeft, top, Width - textLeft, headerBottom - top);
                g.DrawString(lines[0].TrimEnd('\r'), titleFont, textBrush, titleRect);

                if (lines.Length > 1)
                {
                    top += titleFont.GetHeight(g) + 2 * scale;
                    RectangleF textRect = new RectangleF(textLeft + 6 * scale, top, Width - textLeft - 6 * scale, headerBottom - top);
                    g.DrawString(lines[1], textFont, textBrush, textRect);
                }
            }
        }
    }
}
