using System;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// A TextBox that refuses the characters a Windows file name cannot hold.
    /// </summary>
    public class FilenameTextBox : TextBox
    {
        // Path.GetInvalidFileNameChars() is not used because it gives only the current system's
        // list, and the names are for Windows. Control characters are not in the list, so
        // Backspace and the clipboard keys still work.
        private static readonly char[] invalidChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Array.IndexOf(invalidChars, e.KeyChar) != -1)
                e.Handled = true;

            base.OnKeyPress(e);
        }
    }
}
