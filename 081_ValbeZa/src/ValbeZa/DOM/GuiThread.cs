using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Runs a feed's update of a DOM window on the GUI thread.
    /// </summary>
    internal static class GuiThread
    {
        /// <summary>
        /// A window with a handle takes the update on its own thread; without a handle yet (a restored window whose
        /// tab isn't shown), a feed's thread hands it to the GUI manager's thread; on the GUI thread it runs at once.
        /// </summary>
        internal static void Post(Control control, ICore core, Action action)
        {
            if (control.IsHandleCreated && control.InvokeRequired)
                control.BeginInvoke(action);
            else if (!control.IsHandleCreated && core.GuiManager != null && core.GuiManager.InvokeRequired)
                core.GuiManager.BeginInvoke(action);
            else
                action();
        }
    }
}
