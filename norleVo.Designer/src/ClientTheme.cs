/*
 * Holds one client theme's header image filenames, image alignment, text styling and divider
 * setting, and lets a second theme be merged over an existing one.
 */
using System.Windows.Forms;
using norleVo.Common;

namespace norleVo.Designer
{
    public class ClientTheme
    {
        public string Name;
        public string SideFilename;
        public string TopFilename;
        public ImageAlign Align;
        public int TextIndent;
        public string TextColor;
        public bool HideHeaderDivider;

        // used to support user themes
        // true if the theme is in the user's themes directory
        public bool UserTheme;
        public string OverridesName;

        public ClientTheme()
        {
        }

        /// <summary>
        /// Name and OverridesName are always overwritten, even with null, while UserTheme is never
        /// copied, so the receiving theme keeps its own flag.
        /// </summary>
        public void Merge(ClientTheme newTempl)
        {
            Name = newTempl.Name;
            OverridesName = newTempl.OverridesName;

            //Some themes have only text (no images)
            if (!string.IsNullOrEmpty(newTempl.SideFilename))
                SideFilename = newTempl.SideFilename;

            // The top image and its layout fields change together: if the incoming top filename is
            // null or empty, the current top image, alignment, indent, text colour and divider
            // setting all stay as they were.
            if (!string.IsNullOrEmpty(newTempl.TopFilename))
            {
                TopFilename = newTempl.TopFilename;
                Align = newTempl.Align;
                TextIndent = newTempl.TextIndent;
                TextColor = newTempl.TextColor;
                HideHeaderDivider = newTempl.HideHeaderDivider;
            }
        }
    }
}
