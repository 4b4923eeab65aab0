/*
 * Each SendMessage overload passes the message to user32 on Windows NT. On any other platform it
 * finds the managed control for the handle and handles four messages with Windows Forms calls
 * instead: WM_SETREDRAW, EM_SETSEL, EM_REPLACESEL and WM_SETTEXT. It returns zero for every other
 * message and for an unknown handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// Window messages the controls send. On Windows they go to user32; where user32 does not
    /// exist (Mono on Linux) the few messages used here are done with managed Windows Forms.
    /// </summary>
    internal static class NativeMethods
    {
        public const int WM_SETREDRAW = 0x000B;
        public const int WM_SETTEXT = 0x000C, EM_SETSEL = 0x00B1, EM_REPLACESEL = 0x00C2;

        /// <summary>
        /// Worked out once; any platform other than Win32NT takes the managed path.
        /// </summary>
        static readonly bool isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Both imports point at the same user32 function; one passes lParam as an int and the
        /// other as a string.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessageInt(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessageStr(IntPtr hWnd, int msg, int wParam, string lParam);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (isWindows)
                return SendMessageInt(hWnd, msg, wParam, lParam);

            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return IntPtr.Zero;

            // Redraw off suspends layout; redraw on resumes it and repaints the control and its
            // children.
            if (msg == WM_SETREDRAW)
            {
                if (wParam == 0)
                    control.SuspendLayout();
                else
                {
                    control.ResumeLayout();
                    control.Invalidate(true);
                }
            }
            else if (msg == EM_SETSEL && control is TextBoxBase)
            {
                TextBoxBase box = (TextBoxBase)control;
                // Example: with a text length of 10, wParam 3 and lParam -1 select 3 to 10; an
                // lParam of 20 is clamped to 10; an lParam of 1 becomes 3, an empty selection.
                int start = Math.Max(0, Math.Min(wParam, box.TextLength));
                int end = lParam < 0 ? box.TextLength : Math.Max(start, Math.Min(lParam, box.TextLength));
                box.Select(start, end - start);
            }

            return IntPtr.Zero;
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, string lParam)
        {
            if (isWindows)
                return SendMessageStr(hWnd, msg, wParam, lParam);

            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return IntPtr.Zero;

            // Replaces the current selection with the string, or inserts it at the caret when
            // nothing is selected.
            if (msg == EM_REPLACESEL && control is TextBoxBase)
                ((TextBoxBase)control).SelectedText = lParam;
            else if (msg == WM_SETTEXT)
                control.Text = lParam;

            return IntPtr.Zero;
        }
    }
}
