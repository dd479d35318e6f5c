/*
 * Starts the installer: turns on visual styles and GDI+ text rendering, then runs the installer
 * form on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Installer
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SolnoTroInstaller());
        }
    }
}
