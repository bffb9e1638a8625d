using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Adds a plug-in's items to the main window's menus; the item runs the named handler of the
    /// calling plug-in.
    /// </summary>
    internal static class Hlp
    {
        public static readonly Hlp.Control HlpControl = new Hlp.Control();

        internal sealed class Control
        {
            /// <summary>
            /// The menu is there once the main window is built; before that the item is added when
            /// the GUI starts loading.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddMenuItem(string text, string handlerName, CliXMentu menu)
            {
                var core = CoreInstanse.Current;
                var pluginType = new StackFrame(1).GetMethod().DeclaringType;
                var plugin = core.Plugins.FirstOrDefault(p => p.GetType() == pluginType);
                var handler = pluginType.GetMethod(handlerName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                new MainMenuToolBarMenu(core, menu.ToString()).Add(text, item => handler.Invoke(plugin, null));
            }
        }
    }
}
