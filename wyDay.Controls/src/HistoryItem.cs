/*
 * Draws a clickable button that shows a title, a wrapped description or a two-row
 * "Modified:/File:" listing, and an optional image, then sets its own height to fit that content.
 * UpdateButtonSize computes all text and image rectangles and the height. OnPaint fills the
 * background, shifts those rectangles while the button is pressed, and draws text and image into
 * them. The shouldUpdateText flag starts false, so property setters do no layout until the first
 * paint runs UpdateButtonSize; after that, each setter lays the content out again at once. Mouse,
 * key and focus overrides keep hover, focus and press flags, which DrawBackground turns into one
 * of three gradient styles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public class HistoryItem : Button
    {
        /// <summary>
        /// Sets the fonts, builds the gradient brushes for the current size and turns on user
        /// painting. Opaque skips the background erase because DrawBackground paints the client
        /// area itself, and double buffering avoids flicker.
        /// </summary>
        public HistoryItem()
        {
            Font = SystemFonts.MessageBoxFont;
            // The title font uses the message box font's family at 12 points; it is created here
            // and disposed in Dispose.
            titleFont = new Font(Font.FontFamily, 12f, GraphicsUnit.Point);
            RefreshGradient();
            SetStyle(ControlStyles.UserPaint
                       | ControlStyles.Opaque
                       | ControlStyles.ResizeRedraw
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Rebuilds the three background brushes over a band inset 1 pixel on each side of the
        /// control. Each brush is defined on a 1-pixel-wide strip at 90 degrees, so the colour runs
        /// top to bottom over the band's height and repeats across its width. The old brushes are
        /// disposed first. Example: a 300 by 60 control gets a band of (1,1,298,58).
        /// </summary>
        private void RefreshGradient()
        {
            rectBackGrad = new Rectangle(1, 1, Width - 2, Height - 2);
            DisposeGradients();
            hoverBackGradient = new LinearGradientBrush(new Rectangle(rectBackGrad.X, rectBackGrad.Y, 1, rectBackGrad.Height), Color.FromArgb(247, 252, 255), Color.FromArgb(234, 247, 255), 90f);
            selHoverBackGrad = new LinearGradientBrush(new Rectangle(rectBackGrad.X, rectBackGrad.Y, 1, rectBackGrad.Height), Color.FromArgb(233, 247, 254), Color.FromArgb(197, 233, 251), 90f);
            selNoHoverBackGrad = new LinearGradientBrush(new Rectangle(rectBackGrad.X, rectBackGrad.Y, 1, rectBackGrad.Height), Color.FromArgb(249, 249, 249), Color.FromArgb(230, 230, 230), 90f);
        }

        private void DisposeGradients()
        {
            // RefreshGradient always creates the three brushes together, so checking one shows
            // whether any exist yet; on the first call none do.
            if (hoverBackGradient == null)
                return;

            hoverBackGradient.Dispose();
            selHoverBackGrad.Dispose();
            selNoHoverBackGrad.Dispose();
        }

        /// <summary>
        /// After a resize, layout runs only once the first paint has enabled it and only when
        /// UpdateButtonSize is not itself setting Height, since it clears the flag around that
        /// change. The brushes are rebuilt in every case to match the new size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (shouldUpdateText)
                UpdateButtonSize();

            RefreshGradient();
        }

        /// <summary>
        /// Packs two heights into a Point: X holds the control's Height and Y the height of the
        /// gradient band, which RefreshGradient sets to Height minus 2.
        /// </summary>
        public Point HeightAndGradientHeight
        {
            get { return new Point(Height, rectBackGrad.Height); }
        }

        public string TitleText
        {
            get
            {
                return m_TitleText;
            }
            set
            {
                m_TitleText = value;

                if (shouldUpdateText)
                    UpdateButtonSize();

                Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;

                if (shouldUpdateText)
                    UpdateButtonSize();

                Invalidate();
            }
        }

        /// <summary>
        /// When true, the description area shows "Modified:" and "File:" rows built from
        /// DateModified and FileName instead of Text.
        /// </summary>
        [DefaultValue(false)]
        public bool ItemizedDescription
        {
            get
            {
                return m_ItemizedDescription;
            }

            set
            {
                m_ItemizedDescription = value;

                if (shouldUpdateText)
                    UpdateButtonSize();
            }
        }

        public string DateModified
        {
            get
            {
                return m_DateModified;
            }

            set
            {
                m_DateModified = value;

                if (shouldUpdateText)
                    UpdateButtonSize();
            }
        }

        public string FileName
        {
            get
            {
                return m_Filename;
            }

            set
            {
                m_Filename = value;

                if (shouldUpdateText)
                    UpdateButtonSize();
            }
        }

        /// <summary>
        /// Gets whether the Font indicator should be serialized.
        /// </summary>
        private bool ShouldSerializeFont()
        {
            return Font.Equals(new Font(SystemFonts.MessageBoxFont.FontFamily, 8.25f)) == false;
        }

        /// <summary>
        /// Resets the font to the default.
        /// </summary>
        public override void ResetFont()
        {
            Font = SystemFonts.MessageBoxFont;
        }

        public Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;

                if (shouldUpdateText)
                    UpdateButtonSize();
            }
        }

        /// <summary>
        /// Runs the deferred first layout if it has not happened yet, then draws in a fixed order.
        /// The background comes first, then the press offset is applied to the layout rectangles,
        /// then text and image go on top, and the focus rectangle is drawn last so it lies above
        /// everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!shouldUpdateText)
                UpdateButtonSize();

            // Setup.
            pe.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            pe.Graphics.InterpolationMode = InterpolationMode.Low;

            DrawBackground(pe.Graphics);
            // This must run before DrawText and DrawImage, since it moves the rectangles they draw
            // into.
            OffsetTextImage();
            DrawText(pe.Graphics);
            DrawImage(pe.Graphics);

            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(pe.Graphics, new Rectangle(2, 2, Width - 4, Height - 4));
        }

        private void DrawImage(Graphics graphics)
        {
            if (Image == null)
                return;

            graphics.DrawImage(Image, imageRect, new Rectangle(0, 0, Image.Width, Image.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The title is always drawn in the fixed dark blue title colour with the 12-point font.
        /// The rest uses Font, with the "Modified:" and "File:" labels in gray and their values in
        /// ForeColor.
        /// </summary>
        private void DrawText(Graphics g)
        {
            TextRenderer.DrawText(g, TitleText, titleFont, titleRect, m_TitleColor, textFlags);

            if (m_ItemizedDescription == false)
            {
                TextRenderer.DrawText(g, Text, Font, descripRect, ForeColor, textFlags);
                return;
            }

            TextRenderer.DrawText(g, m_Modified, Font, m_ModifiedRect, Color.Gray, textFlags);
            TextRenderer.DrawText(g, m_DateModified, Font, m_DateModifiedRect, ForeColor, textFlags);
            TextRenderer.DrawText(g, m_File, Font, m_FileRect, Color.Gray, textFlags);
            TextRenderer.DrawText(g, m_Filename, Font, m_FilenameRect, ForeColor, textFlags);
        }

        /// <summary>
        /// Moves every layout rectangle 1 pixel right and down while the button is pressed and back
        /// when it is released, so the content appears to sink. isTextOffset records that the shift
        /// is applied, so repeated paints while pressed never shift twice. Example: a title at
        /// (20,9) paints at (21,10) while pressed and returns to (20,9) after release.
        /// </summary>
        private void OffsetTextImage()
        {
            if (isPressed && !isTextOffset)
            {
                OffsetRectangle(ref titleRect, 1);
                OffsetRectangle(ref descripRect, 1);
                OffsetRectangle(ref m_ModifiedRect, 1);
                OffsetRectangle(ref m_DateModifiedRect, 1);
                OffsetRectangle(ref m_FileRect, 1);
                OffsetRectangle(ref m_FilenameRect, 1);
                OffsetRectangle(ref imageRect, 1);

                isTextOffset = true;
            }
            else if (!isPressed && isTextOffset)
            {
                OffsetRectangle(ref titleRect, -1);
                OffsetRectangle(ref descripRect, -1);
                OffsetRectangle(ref m_ModifiedRect, -1);
                OffsetRectangle(ref m_DateModifiedRect, -1);
                OffsetRectangle(ref m_FileRect, -1);
                OffsetRectangle(ref m_FilenameRect, -1);
                OffsetRectangle(ref imageRect, -1);

                isTextOffset = false;
            }
        }

        private void OffsetRectangle(ref Rectangle rect, int offset)
        {
            rect.X += offset;
            rect.Y += offset;
        }

        /// <summary>
        /// Lays the content out from the top left. The image sits at (8,14), and text starts 20
        /// pixels plus the image width from the left edge, or at 20 with no image. The title starts
        /// 9 pixels down and is measured wrapped to the remaining width; a proposed height of 1
        /// lets word breaking grow the height as needed. The description or itemized rows stack
        /// beneath it, and the control's height becomes 14 plus the lowest bottom of text or image.
        /// </summary>
        public void UpdateButtonSize()
        {
            if (Image != null)
            {
                imageRect = new Rectangle(SidePadding, TopBotPad, Image.Width, Image.Height);
                textIndent = 20 + Image.Width;
            }
            else
            {
                imageRect = new Rectangle();
                textIndent = 20;
            }

            titleRect = new Rectangle(new Point(textIndent, 9), TextRenderer.MeasureText(m_TitleText, titleFont, new Size(Width - textIndent, 1), textFlags));

            if (m_ItemizedDescription == false)
            {
                descripRect = new Rectangle(new Point(titleRect.Left, titleRect.Bottom), TextRenderer.MeasureText(Text, Font, new Size(Width - textIndent, 1), textFlags));
            }
            else
            {
                // There are two itemized rows. The "Modified: " label starts below the title with
                // the date to its right, and the "File: " label starts below the "Modified: "
                // label with the file name to its right. Each value is measured against the width
                // left after its label.
                m_ModifiedRect = new Rectangle(new Point(titleRect.Left, titleRect.Bottom), TextRenderer.MeasureText(m_Modified, Font, new Size(Width - textIndent, 1), textFlags));
                m_FileRect = new Rectangle(new Point(titleRect.Left, m_ModifiedRect.Bottom), TextRenderer.MeasureText(m_File, Font, new Size(Width - textIndent, 1), textFlags));
                m_DateModifiedRect = new Rectangle(new Point(m_ModifiedRect.Right, titleRect.Bottom), TextRenderer.MeasureText(m_DateModified, Font, new Size(Width - m_ModifiedRect.Right, 1), textFlags));
                m_FilenameRect = new Rectangle(new Point(m_FileRect.Right, m_ModifiedRect.Bottom), TextRenderer.MeasureText(m_Filename, Font, new Size(Width - m_FileRect.Right, 1), textFlags));
            }

            int contentBottom = 0;

            if (ItemizedDescription)
                contentBottom = Math.Max(m_FileRect.Bottom, m_FilenameRect.Bottom);
            else
                contentBottom = descripRect.Bottom;

            // Example: a 32-pixel image at y 14 has a bottom of 46; if the text ends at 40, the
            // image wins and Height becomes 14 + 46 = 60.
            if (imageRect.Bottom > contentBottom)
                contentBottom = imageRect.Bottom;

            // Clearing the flag keeps OnSizeChanged, which the Height change raises, from calling
            // back into UpdateButtonSize; OnSizeChanged still rebuilds the gradient brushes.
            shouldUpdateText = false;
            Height = TopBotPad + contentBottom;
            shouldUpdateText = true;

            if (rectBackGrad.Height != Height - 4)
                RefreshGradient();

            // The rectangles were just rebuilt without the press shift, so the flag is cleared and
            // the next paint applies the shift afresh if the button is still pressed.
            isTextOffset = false;
        }

        /// <summary>
        /// With the pointer over the button, the band is clipped out, so the back colour fills only
        /// the 1-pixel border and the gradient covers the rest. Hovered and focused or pressed,
        /// focused or pressed without hover, and hover alone each get their own gradient and
        /// outline colour. With none of these, only the plain back colour is drawn.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            if (isHovered)
                g.ExcludeClip(rectBackGrad);

            using (SolidBrush backBrush = new SolidBrush(BackColor))
                g.FillRectangle(backBrush, ClientRectangle);
            g.ResetClip();

            if (isHovered && (isFocused || isPressed))
            {
                g.FillRectangle(selHoverBackGrad, rectBackGrad);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Draws two rounded outlines: a semi-transparent white inner line just inside the
                // edges, and a coloured outer line whose path starts 1 pixel outside the left
                // edge.
                using (GraphicsPath inner = RoundRect(0, 1, (Width - 1), Height - 2, 3, 1), outer = RoundRect(-1, 0, Width + 1, Height, 3, 1))
                {
                    g.DrawPath(innerPen, inner);
                    g.DrawPath(selHoverOuterPen, outer);
                }
            }
            else if (!isHovered && (isFocused || isPressed))
            {
                g.FillRectangle(selNoHoverBackGrad, rectBackGrad);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath inner = RoundRect(0, 1, (Width - 1), Height - 2, 3, 1), outer = RoundRect(-1, 0, Width + 1, Height, 3, 1))
                {
                    g.DrawPath(innerPen, inner);
                    g.DrawPath(selNoHoverOuterPen, outer);
                }
            }
            else if (isHovered)
            {
                g.FillRectangle(hoverBackGradient, rectBackGrad);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath inner = RoundRect(0, 1, (Width - 1), Height - 2, 3, 1), outer = RoundRect(-1, 0, Width + 1, Height, 3, 1))
                {
                    g.DrawPath(innerPen, inner);
                    g.DrawPath(hoverOuterPen, outer);
                }
            }
        }

        /// <summary>
        /// Builds a closed rounded rectangle from four quarter arcs, one per corner, each with a
        /// diameter of 2 times radius. lw pulls the right arcs and the bottom arcs inward by that
        /// many pixels and the left arcs to the right. Example: x 0, y 1, width 99, height 58,
        /// radius 3 and lw 1 put the top-left arc box at (1,1) and the top-right one at (92,1),
        /// each 6 pixels wide.
        /// </summary>
        public static GraphicsPath RoundRect(int x, int y, int width, int height, int radius, int lw)
        {
            GraphicsPath roundRect = new GraphicsPath();
            int diameter = radius * 2;
            roundRect.AddArc(x + lw, y, diameter, diameter, 180, 90);
            roundRect.AddArc(x + width - diameter - lw, y, diameter, diameter, 270, 90);
            roundRect.AddArc(x + width - diameter - lw, y + height - diameter - lw, diameter, diameter, 0, 90);
            roundRect.AddArc(x + lw, y + height - diameter - lw, diameter, diameter, 90, 90);
            roundRect.CloseFigure();
            return roundRect;
        }

        /// <summary>
        /// A click ends any press, so the key and mouse flags are cleared before Click handlers
        /// run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Reset state.
            isKeyDown = isMouseDown = false;
            base.OnClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            isFocused = true;
            base.OnEnter(e);
        }

        /// <summary>
        /// Losing focus clears focus and press state, so the button is not left drawn as selected
        /// or pressed.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Reset state.
            isFocused = isKeyDown = isMouseDown = false;
            Invalidate();
        }

        /// <summary>
        /// Only the space key marks the button as pressed, matching the space-up check in OnKeyUp
        /// that releases it.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            if (kevent.KeyCode == Keys.Space)
            {
                isKeyDown = true;
                Invalidate();
            }

            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (isKeyDown && kevent.KeyCode == Keys.Space)
            {
                isKeyDown = false;
                Invalidate();
            }

            base.OnKeyUp(kevent);
        }

        /// <summary>
        /// Only the left button starts a press; further button-downs while already pressed are
        /// ignored.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!isMouseDown)
            {
                if (e.Button == MouseButtons.Left)
                {
                    isMouseDown = true;
                    Invalidate();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (isMouseDown)
            {
                isMouseDown = false;
                Invalidate();
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Only moves with a mouse button held are tracked. The hover flag then follows whether the
        /// pointer is inside the client area, so dragging off a pressed button makes isPressed
        /// false and the content springs back until the pointer returns.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);

            if (mevent.Button == MouseButtons.None)
                return;

            if (ClientRectangle.Contains(mevent.X, mevent.Y) == false)
            {
                if (isHovered)
                {
                    isHovered = false;
                    Invalidate();
                }
            }
            else if (!isHovered)
            {
                isHovered = true;
                Invalidate();
            }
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

        /// <summary>
        /// The gradient brushes, the four pens and the title font are created by this control and
        /// are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                DisposeGradients();
                innerPen.Dispose();
                hoverOuterPen.Dispose();
                selHoverOuterPen.Dispose();
                selNoHoverOuterPen.Dispose();
                titleFont.Dispose();
            }

            base.Dispose(disposing);
        }

        private const string m_Modified = "Modified: ";
        private const string m_File = "File: ";

        private const int TopBotPad = 14;
        private const int SidePadding = 8;

        private bool isHovered;
        private bool isFocused;
        private bool isKeyDown;
        private bool isMouseDown;

        /// <summary>
        /// The button counts as pressed while the space key is held, or while the left mouse button
        /// is held with the pointer over the button.
        /// </summary>
        private bool isPressed
        {
            get
            {
                return (isKeyDown || (isMouseDown && isHovered));
            }
        }

        private bool isTextOffset;

        private Color m_TitleColor = Color.FromArgb(0, 51, 153);
        private string m_TitleText;
        /// <summary>
        /// NoPrefix draws ampersands literally, WordBreak wraps long text inside the measured
        /// width, and NoPadding drops the extra margins.
        /// </summary>
        private TextFormatFlags textFlags = TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;

        private Font titleFont;

        private Rectangle titleRect;
        private Rectangle rectBackGrad;

        private LinearGradientBrush hoverBackGradient;
        private LinearGradientBrush selHoverBackGrad;
        private LinearGradientBrush selNoHoverBackGrad;

        private Pen innerPen = new Pen(Color.FromArgb(100, 255, 255, 255));
        private Pen hoverOuterPen = new Pen(Color.FromArgb(218, 242, 252));
        private Pen selHoverOuterPen = new Pen(Color.FromArgb(183, 231, 252));
        private Pen selNoHoverOuterPen = new Pen(Color.FromArgb(218, 218, 218));

        private Rectangle descripRect;
        private Rectangle imageRect = new Rectangle();

        private bool m_ItemizedDescription;

        private Rectangle m_DateModifiedRect;
        private Rectangle m_ModifiedRect;
        private Rectangle m_FilenameRect;
        private Rectangle m_FileRect;

        private string m_DateModified;
        private string m_Filename;

        private Image m_Image;
        private int textIndent = 20;

        /// <summary>
        /// False until the first layout. While it is false, setters and resizes skip
        /// UpdateButtonSize and OnPaint performs it instead.
        /// </summary>
        private bool shouldUpdateText;

        // Designer support
        private System.ComponentModel.IContainer components;
    }
}
