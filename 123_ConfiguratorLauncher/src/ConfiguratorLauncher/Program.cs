/*
 * Starts the Windows Forms app: sets visual styles and text rendering, then runs the message loop
 * until the main window closes.
 */
using System;
using System.Windows.Forms;

namespace ConfiguratorLauncher {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ValbeZa.Configurator.MainWnd());
        }
    }
}
