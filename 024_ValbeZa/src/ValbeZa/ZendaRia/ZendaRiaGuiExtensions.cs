using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// Calls of the plug-in into the GUI manager: run on the GUI thread, show the connection status.
    /// </summary>
    internal static class ZendaRiaGuiExtensions
    {
        /// <summary>
        /// Runs the action on the GUI thread; nothing runs while the program has no GUI.
        /// </summary>
        public static void InvokeOnGui(this ICore core, Action<IGuiManager> action)
        {
            var gui = core?.GuiManager;
            if (gui == null)
                return;
            if (gui.InvokeRequired)
                gui.BeginInvoke(() => action(gui));
            else
                action(gui);
        }

        /// <summary>
        /// Shows the plug-in's connection status in the status bar's ZendaRia panel.
        /// </summary>
        public static void SetConnectionStatus(this IGuiManager gui, IPlugin plugin, ZendaRiaConnectionStatus status)
        {
            gui.StatusBarManager?.ZendaRiaStatusBarPanel?.UpdateConnectionStatus(status);
        }
    }
}
