namespace norleVo.Designer
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            //allow only one instance of the designer to run at a time
            Mutex appMutex = new Mutex(true, "Local\\norleVo designer");

            // The mutex is created already owned, and a zero wait on an owned mutex succeeds. It
            // fails at once if another process in this session holds it.
            if (appMutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.Run(new frmMain(args));

                appMutex.ReleaseMutex();
            }
            else
            {
                //focus the instance that is already running
                NativeMethods.FocusOtherProcess(args);
            }

            // The exit code is always 0, including when another instance was focused.
            return 0;
        }
    }
}
