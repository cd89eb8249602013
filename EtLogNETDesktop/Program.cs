/*
 * Sets the UI culture from the settings before any window exists, then runs the main window's
 * message loop.
 */
using System;
using System.Windows.Forms;
using TaltaLin;

namespace EtLogNETDesktop
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Config.SetCulture();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
