using System;
using System.Windows.Forms;
using SOLBELOR.ClientApp.Forms;

namespace SOLBELOR.ClientApp
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main window on a single-threaded apartment (its file dialogs
        /// need one). The program ends when the main window closes, after its processes stop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The window's thread calls the web service synchronously; under Mono a WinForms
            // synchronization context there can take the reply's completion and never run it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SolbelorParent parent = new SolbelorParent();
            // The window signs in from its Shown handlers and may be closed before they return.
            // Under Mono, Shown comes before the message loop starts, and the quit message of a
            // closed main window gets lost (Application.DoEvents, which a Shown handler calls,
            // takes it away), so the window is shown from the running loop and the loop is ended
            // once it is idle after the window has gone.
            EventHandler show = null;
            show = delegate
            {
                Application.Idle -= show;
                parent.Show();
            };
            parent.Disposed += delegate { Application.Idle += delegate { Application.ExitThread(); }; };
            Application.Idle += show;
            Application.Run(new ApplicationContext());
        }
    }
}
