using System;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The menus a plug-in can add to; the toolbar is the main window's menu strip.
    /// </summary>
    public static class Menus
    {
        public static readonly MenuDescriptor Toolbar = new MenuDescriptor(0);
    }

    public sealed class MenuDescriptor
    {
        public MenuDescriptor(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }

    /// <summary>
    /// Names of the toolbar's drop-downs.
    /// </summary>
    public static class MenuPaths
    {
        public const string Packages = "Packages";
        public const string Tools = "Tools";
    }

    public static class MenuUtility
    {
        /// <summary>
        /// The toolbar's drop-down of the given name; null where the main window has none.
        /// </summary>
        public static IToolbarItem FindMenuItem(int menuId, string path)
        {
            if (menuId != Menus.Toolbar.Id)
                return null;
            var strip = Core.Instance?.GuiManager?.MainWindow?.MainMenuStrip;
            return strip?.Items.OfType<IToolbarItem>().FirstOrDefault(i => i.Name == path);
        }

        /// <summary>
        /// Adds a sub-item with the text to the drop-down; a click calls the handler.
        /// </summary>
        public static T Click<T>(this IToolbarItem parent, IPlugin plugin, EventHandler handler, string text) where T : class, IToolbarItem
        {
            var item = plugin.Core.ToolbarManager.CreateToolbarItem(parent, parent.SubItems.Count(), text);
            item.Click += (sender, args) => handler(sender, EventArgs.Empty);
            return item as T;
        }
    }

    /// <summary>
    /// Opens a plug-in's window by its registered name.
    /// </summary>
    public static class PluginRegistry
    {
        private static readonly System.Collections.Generic.Dictionary<string, Action> Loaders = new System.Collections.Generic.Dictionary<string, Action>();

        public static void Register(string name, Action load)
        {
            lock (Loaders)
                Loaders[name] = load;
        }

        public static void LoadPlugin(string name)
        {
            Action load;
            lock (Loaders)
                Loaders.TryGetValue(name, out load);
            load?.Invoke();
        }
    }

    public static class EnumerableWhereNotExtensions
    {
        public static System.Collections.Generic.IEnumerable<T> WhereNot<T>(this System.Collections.Generic.IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Where(x => !predicate(x));
        }
    }
}
