using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Thread checks for the controls.
    /// </summary>
    internal static class ApplicationTools
    {
        /// <summary>
        /// True when the caller is not on the control's thread and must go through Invoke/BeginInvoke.
        /// </summary>
        public static bool NeedsInvoke(Control control)
        {
            return control.InvokeRequired;
        }
    }
}
