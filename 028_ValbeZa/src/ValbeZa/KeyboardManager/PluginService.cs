using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The commands that can take a hot key: the actions registered with the keyboard manager's
    /// categories (SetKeyAction), each under its category as module name.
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

                return manager.Categories
                    .SelectMany(c => c.DefaultCommands.Select(d => new CommandItem(d.Value, d.Key.Action, d.Key.Description)
                    {
                        ModuleName = c.Category,
                        HotKey = d.Value.ToString()
                    }))
                    .ToArray();
            }
        }

        public static IEnumerable<CommandItem> Commands
        {
            get { return CommandItems; }
        }
    }
}
