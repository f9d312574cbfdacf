using System;
using System.Windows.Forms;
using RenvaNex;

namespace DEP2GMA_Converter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The update check runs on its own thread, so
        /// the main window opens without waiting for it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MsUpdateCheckApi.UpdateCheck();
            Application.Run(new frmMain());
        }
    }
}
