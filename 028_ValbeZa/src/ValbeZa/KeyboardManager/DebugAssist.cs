using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.KeyboardManager
{
    internal static class DebugAssist
    {
        /// <summary>
        /// Runs the action; an error it throws is logged and shown to the user instead of ending the step.
        /// </summary>
        public static void NotifyUser(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                CoreInstanse.Current?.Log?.InfoException("KeyboardManager", e);
                if (!CoreInstanse.IsInUnitTest)
                    MessageBox.Show(e.Message, "KeyboardManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
