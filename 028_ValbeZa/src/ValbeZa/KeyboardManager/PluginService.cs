using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The commands that can take a hot key: the actions registered with the keyboard manager's
    /// categories (SetKeyAction) and those bound to a key, each under its category as module name.
    /// </summary>
    internal static class PluginService
    {
        public static CommandItem[] CommandItems
        {
            get
            {
                var manager = CoreInstanse.Current?.KeyboardManager as KeyboardManager.KeyboardManager;
                if (manager == null)
                    return new CommandItem[0];

                // A key set on an action that has no default makes that action a command too.
                return manager.Categories
                    .SelectMany(c => c.DefaultCommands.Select(d => new CommandItem(d.Value, d.Key.Action, d.Key.Description)
                    {
                        ModuleName = c.Category,
                        HotKey = d.Value.ToString()
                    }).Concat(c.Actions.Where(a => c.DefaultCommands.Keys.All(d => d.Action != a.Value.Action)).GroupBy(a => a.Value.Action, (action, keys) => keys.First()).Select(a => new CommandItem(a.Key, a.Value.Action, a.Value.Description)
                    {
                        ModuleName = c.Category,
                        HotKey = a.Key.ToString()
                    })))
                    .ToArray();
            }
        }

        public static IEnumerable<CommandItem> Commands
        {
            get { return CommandItems; }
        }
    }
}
