/*
 * Turns on visual styles, builds a Locanto session with fresh default settings and runs its
 * settings form as the main window.
 */
namespace Obsalin
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            AppSession session = new AppSession("locanto", "Locanto", new AppSettings());
            Application.Run(new FrmLocantoInSetting(session));
        }
    }
}
