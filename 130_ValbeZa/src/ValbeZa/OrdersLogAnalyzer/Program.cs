using System;
using System.Windows.Forms;

namespace ValbeZa.OrdersLogAnalyzer
{
    /// <summary>
    /// Starts the analyzer window.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This call must come before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new MainWindow());
        }
    }
}
