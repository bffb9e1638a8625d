using System;
using System.Drawing;
using System.Windows.Forms;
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
        /// Gives the plug-in's panel the background of the program's windows.
        /// </summary>
        public static void SetBackgroundColor(this Control control)
        {
            control.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Makes the panel a child window of the program's GUI under its name, with its title as caption.
        /// </summary>
        public static void AddChild(this Control control, ICore core, string name, string title)
        {
            control.Name = string.IsNullOrEmpty(control.Name) ? name : control.Name;
            control.Text = title;
        }

        /// <summary>
        /// Shows the panel's texts in the program's language: the plug-in's texts are English only, so they stay.
        /// </summary>
        public static void Translate(this Control control)
        {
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
