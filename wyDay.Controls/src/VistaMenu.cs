/*
 * Puts images on menu items by switching each item passed to SetImage to owner drawing and
 * painting it from two event handlers. SetImage records the image per item; Item_MeasureItem sizes
 * the item from the system menu font, its text and its shortcut; Item_DrawItem paints the
 * background, image, text and shortcut into the columns that measurement reserved. Both handlers
 * share the layout constants, so the measured width fits what is drawn. ContainerControl and the
 * ISupportInitialize methods take no part in painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// Puts images beside MainMenu and ContextMenu items. Each item given an image is switched to
    /// owner drawing and painted here: the image in a column on the left, then the text and the
    /// shortcut, right aligned.
    /// </summary>
    public class VistaMenu : Component, ISupportInitialize
    {
        private const int ImageSize = 16;
        private const int ImagePad = 4;
        /// <summary>
        /// The text column starts at 4 + 16 + 8 = 28 pixels, leaving an 8 pixel gap after the
        /// image.
        /// </summary>
        private const int TextLeft = ImagePad + ImageSize + 8;
        private const int ShortcutGap = 24;
        private const int RightPad = 20;

        private Dictionary<MenuItem, Image> images = new Dictionary<MenuItem, Image>();

        private ContainerControl m_ContainerControl;

        public VistaMenu(IContainer container)
        {
            // required for Windows.Forms Class Composition Designer support
            container.Add(this);
        }

        /// <summary>
        /// The form whose menus carry the images.
        /// </summary>
        public ContainerControl ContainerControl
        {
            get { return m_ContainerControl; }
            set { m_ContainerControl = value; }
        }

        /// <summary>
        /// A null image still makes the item owner drawn; Item_DrawItem then leaves the image
        /// column empty.
        /// </summary>
        public void SetImage(MenuItem item, Image image)
        {
            // the handlers are attached once, however often the image is changed
            if (!images.ContainsKey(item))
            {
                item.OwnerDraw = true;
                item.MeasureItem += Item_MeasureItem;
                item.DrawItem += Item_DrawItem;
            }

            // Every item whose handlers were attached here keeps an entry, so the lookup in
            // Item_DrawItem finds one.
            images[item] = image;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        static string ShortcutText(MenuItem item)
        {
            // With no shortcut to show, measuring adds no shortcut width and drawing renders empty
            // text.
            if (!item.ShowShortcut || item.Shortcut == Shortcut.None)
                return "";

            // Shortcut values are Keys combinations, so the Keys converter gives their display
            // text.
            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
        }

        void Item_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            Font font = SystemInformation.MenuFont;

            Size textSize = TextRenderer.MeasureText(item.Text, font, Size.Empty, TextFormatFlags.SingleLine);
            // Text 60 wide gives 28 + 60 + 20 = 108; a shortcut 40 wide adds 24 + 40, making 172.
            int width = TextLeft + textSize.Width + RightPad;

            string shortcut = ShortcutText(item);
            if (shortcut.Length > 0)
                width += ShortcutGap + TextRenderer.MeasureText(shortcut, font, Size.Empty, TextFormatFlags.SingleLine).Width;

            e.ItemWidth = width;
            // At least 22 pixels, so the 16 pixel image keeps a 3 pixel margin above and below.
            e.ItemHeight = Math.Max(ImageSize + 6, textSize.Height + 6);
        }

        void Item_DrawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            Font font = SystemInformation.MenuFont;

            // Disabled items never show the highlight, even when the menu reports them selected.
            bool selected = item.Enabled && (e.State & DrawItemState.Selected) != 0;

            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, e.Bounds);

            Image image = images[item];
            if (image != null)
            {
                int x = e.Bounds.X + ImagePad;
                int y = e.Bounds.Y + (e.Bounds.Height - ImageSize) / 2;

                if (item.Enabled)
                    e.Graphics.DrawImage(image, x, y, ImageSize, ImageSize);
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, image, x, y, SystemColors.Menu);
            }

            Color textColor = !item.Enabled ? SystemColors.GrayText
                              : selected ? SystemColors.HighlightText : SystemColors.MenuText;

            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

            // the mnemonic underline is shown only when Windows asks for it (after Alt is pressed)
            if ((e.State & DrawItemState.NoAccelerator) != 0)
                flags |= TextFormatFlags.HidePrefix;

            // Text and shortcut share this rectangle; the shortcut is right aligned in it, and the
            // ShortcutGap added when measuring keeps the two apart.
            Rectangle textRect = new Rectangle(e.Bounds.X + TextLeft, e.Bounds.Y,
                                               e.Bounds.Width - TextLeft - RightPad, e.Bounds.Height);

            TextRenderer.DrawText(e.Graphics, item.Text, font, textRect, textColor, flags);
            TextRenderer.DrawText(e.Graphics, ShortcutText(item), font, textRect, textColor, flags | TextFormatFlags.Right);
        }
    }
}
