using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace norleVo.Common
{
    /// <summary>
    /// Data passed between running programs with the WM_COPYDATA window message. A message
    /// carries a channel name, a zero byte, then the data. The window whose handle is assigned
    /// raises DataReceived for the messages on its Channels; Send is the sending end. The
    /// message exists only on Windows: elsewhere no message arrives, and nothing is sent.
    /// </summary>
    public class CopyData : NativeWindow
    {
        const int WM_COPYDATA = 0x004A;

        public List<string> Channels = new List<string>();

        public event EventHandler<DataReceivedEventArgs> DataReceived;

        [StructLayout(LayoutKind.Sequential)]
        struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
                byte[] message = new byte[cds.cbData];
                Marshal.Copy(cds.lpData, message, 0, cds.cbData);

                int split = Array.IndexOf(message, (byte)0);

                if (split != -1 && Channels.Contains(Encoding.UTF8.GetString(message, 0, split)))
                {
                    byte[] data = new byte[message.Length - split - 1];
                    Array.Copy(message, split + 1, data, 0, data.Length);

                    if (DataReceived != null)
                        DataReceived(this, new DataReceivedEventArgs(data));

                    m.Result = (IntPtr)1;
                    return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Sends data on a channel to the window hWnd of another program, and returns once that
        /// window has handled it. Windows only.
        /// </summary>
        public static void Send(IntPtr hWnd, string channel, byte[] data)
        {
            byte[] name = Encoding.UTF8.GetBytes(channel);
            byte[] message = new byte[name.Length + 1 + data.Length];
            name.CopyTo(message, 0);
            data.CopyTo(message, name.Length + 1);

            GCHandle pinned = GCHandle.Alloc(message, GCHandleType.Pinned);
            try
            {
                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.cbData = message.Length;
                cds.lpData = pinned.AddrOfPinnedObject();

                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                pinned.Free();
            }
        }
    }

    public class DataReceivedEventArgs : EventArgs
    {
        public byte[] Data;

        public DataReceivedEventArgs(byte[] data)
        {
            Data = data;
        }
    }
}
