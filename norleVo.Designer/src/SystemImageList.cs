using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norleVo.Designer.Icons
{
    public enum SystemImageListSize
    {
        SmallIcons
    }

    /// <summary>
    /// Keeps one icon per file type on a managed ImageList, because the shell's system image list
    /// is not available. Folders share one folder icon; every file extension gets its own entry,
    /// drawn as a plain page.
    /// </summary>
    public class SystemImageList
    {
        internal ImageList ImageList = new ImageList();

        readonly Dictionary<string, int> m_ExtensionIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        int m_FolderIndex = -1;

        public SystemImageList(SystemImageListSize size)
        {
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            ImageList.ImageSize = new Size(16, 16);
        }

        /// <summary>
        /// The icon for the file type of path (its extension; ".reg" on its own is one too).
        /// </summary>
        public int IconIndex(string path)
        {
            return IconIndex(path, false);
        }

        /// <summary>
        /// With forceLoadFromDisk, a path that is an existing folder gets the folder icon.
        /// </summary>
        public int IconIndex(string path, bool forceLoadFromDisk)
        {
            if (forceLoadFromDisk && Directory.Exists(path))
            {
                if (m_FolderIndex == -1)
                    m_FolderIndex = AddIcon(true);

                return m_FolderIndex;
            }

            // a shortcut has no path, and gets the icon of files without an extension
            string ext = Path.GetExtension(path) ?? "";

            int index;
            if (!m_ExtensionIndexes.TryGetValue(ext, out index))
            {
                index = AddIcon(false);
                m_ExtensionIndexes.Add(ext, index);
            }

            return index;
        }

        int AddIcon(bool folder)
        {
            Bitmap bmp = new Bitmap(16, 16);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (folder)
                {
                    g.FillRectangle(Brushes.Goldenrod, 1, 3, 6, 2);
                    g.FillRectangle(Brushes.Gold, 1, 5, 14, 9);
                    g.DrawRectangle(Pens.DarkGoldenrod, 1, 5, 13, 8);
                }
                else
                {
                    g.FillRectangle(Brushes.White, 3, 1, 10, 14);
                    g.DrawRectangle(Pens.Gray, 3, 1, 9, 13);
                }
            }

            ImageList.Images.Add(bmp);
            return ImageList.Images.Count - 1;
        }
    }

    public static class SystemImageListHelper
    {
        public static void SetTreeViewImageList(TreeView tv, SystemImageList list, bool forStateImages)
        {
            tv.ImageList = list.ImageList;
        }

        public static void SetListViewImageList(ListView lv, SystemImageList list, bool forStateImages)
        {
            lv.SmallImageList = list.ImageList;
        }
    }
}
