// Stand-in for the management console hosting the product's snap-in: starts the console window.
using System;
using System.Windows.Forms;

namespace PMSnapin
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // the installer's part: the install folder the admin controls read from the registry
            ServiceStubs.ServiceData.EnsureInstallPath();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SnapinForm());

            // the console's process ends with its window, and with it every thread the snap-in started
            Environment.Exit(0);
        }
    }
}
