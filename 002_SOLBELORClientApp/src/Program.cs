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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SolbelorParent());
        }
    }
}
