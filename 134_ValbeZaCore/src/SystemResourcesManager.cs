using System;
using System.Windows.Forms;
using ValbeZa.Core.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    /// <summary>
    /// The process's resource use as the resource check found it, with the warning to show for it.
    /// </summary>
    internal sealed class SystemResourcesProcessInfo
    {
        public long UsedMemory { get; set; }

        public string WarningMessage { get; set; }
    }

    /// <summary>
    /// Checks the memory the program uses on the core's timer and raises a warning past the limit.
    /// </summary>
    internal static class SystemResourcesManager
    {
        /// <summary>
        /// The used memory, in bytes, past which a warning is raised: what a 32-bit process can address
        /// less a margin, and a larger limit for a 64-bit one.
        /// </summary>
        internal static long MemoryWarningLimit = IntPtr.Size == 4 ? 1500L << 20 : 6L << 30;

        public static event Action<SystemResourcesProcessInfo> SystemResourceWarningRaised;

        internal static void CheckMemory(ICore core)
        {
            var usedMemory = core.GetUsedMemory();
            if (usedMemory < MemoryWarningLimit)
                return;

            SystemResourceWarningRaised?.Invoke(new SystemResourcesProcessInfo
            {
                UsedMemory = usedMemory,
                WarningMessage = string.Format(Resources.Str_SystemResourceWarningHandler_LowMemoryWarning_Message_Format, usedMemory >> 20)
            });
        }
    }

    /// <summary>
    /// The core's message box: with the error prompts off (-s) the message goes to the log instead.
    /// </summary>
    internal static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var core = Core.Singleton;
            if (core != null && core.CommandLineArgs.NoErrors)
            {
                core.Log?.Info(InfoLogLevel.Warning, caption, "{0}", text);
                return DialogResult.OK;
            }
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
