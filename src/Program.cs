/*
 * Entry point: sets up visual styles and text rendering, then runs MainApplication's message loop
 * until that form closes.
 */
using System;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Forms;

namespace IxroRix.MuSor.Framework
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
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainApplication());
        }
    }
}
