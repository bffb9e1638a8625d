using System;
using System.Linq;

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
        /// The toolbar's drop-down of the given name (Tools is the core's OtherMenu); it is put on the main menu with
        /// its first item.
        /// </summary>
        public static MainMenuToolBarMenu FindMenuItem(int menuId, string path)
        {
            var core = Core.Instance;
            if (menuId != Menus.Toolbar.Id || core == null)
                return null;
            return path == MenuPaths.Tools ? core.ToolBarManager.OtherMenu : new MainMenuToolBarMenu(core, path);
        }

        /// <summary>
        /// Adds an item with the text to the drop-down; a click calls the handler.
        /// </summary>
        public static T Click<T>(this MainMenuToolBarMenu menu, IPlugin plugin, EventHandler handler, string text) where T : class, IToolbarItem
        {
            return menu.Add(text, item => handler(item, EventArgs.Empty)) as T;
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
