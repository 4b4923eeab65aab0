using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using norleVo.Common;

namespace norleVo.Designer
{
    /// <summary>
    /// What a second start of the designer does: it brings the running designer forward and
    /// hands it its arguments through window messages. Those exist only on Windows; elsewhere
    /// the second start simply ends.
    /// </summary>
    internal static class NativeMethods
    {
        const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        public static void FocusOtherProcess(string[] args)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            Process current = Process.GetCurrentProcess();

            foreach (Process other in Process.GetProcessesByName(current.ProcessName))
            {
                IntPtr hWnd = other.MainWindowHandle;

                if (other.Id == current.Id || hWnd == IntPtr.Zero)
                    continue;

                if (IsIconic(hWnd))
                    ShowWindowAsync(hWnd, SW_RESTORE);

                SetForegroundWindow(hWnd);

                // the running designer opens the first argument, so nothing is sent without one
                if (args.Length > 0)
                    CopyData.Send(hWnd, "wyUpDesigner", new wyDesignerArgs(args).ToByteArray());

                break;
            }
        }

        /// <summary>
        /// The command line arguments as sent to the running designer: their count, then each
        /// argument as a length-prefixed UTF-8 string.
        /// </summary>
        public class wyDesignerArgs
        {
            public string[] args;

            public wyDesignerArgs(string[] args)
            {
                this.args = args;
            }

            public byte[] ToByteArray()
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms, Encoding.UTF8);

                writer.Write(args.Length);

                foreach (string arg in args)
                    writer.Write(arg);

                writer.Flush();
                return ms.ToArray();
            }

            public static wyDesignerArgs FromByteArray(byte[] data)
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8);

                string[] args = new string[reader.ReadInt32()];

                for (int i = 0; i < args.Length; i++)
                    args[i] = reader.ReadString();

                return new wyDesignerArgs(args);
            }
        }
    }
}
