using System;
using System.ComponentModel;

namespace ValbeZa.Controls.__Resources
{
    /// <summary>
    /// Events of the whole program that controls listen to.
    /// </summary>
    public static class __Events_Global
    {
        /// <summary>
        /// The program's closing and start-up, for controls that keep their items across runs: the main window
        /// raises them when it closes and after it has restored the workspace.
        /// </summary>
        public static class PersistItemsOnExit
        {
            public static event CancelEventHandler ValbeZaProcessClosing;
            public static event EventHandler RestoreItemsOnStartup;

            public static void RaiseValbeZaProcessClosing(CancelEventArgs e)
            {
                ValbeZaProcessClosing?.Invoke(null, e);
            }

            public static void RaiseRestoreItemsOnStartup()
            {
                RestoreItemsOnStartup?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
