using System.Collections.Generic;

namespace KeyActionModels
{
    /// <summary>
    /// One category's hot keys as hotkeys.xml keeps them.
    /// </summary>
    public class ShortcutGroup
    {
        public string Category { get; set; }

        public List<DzCrZVMjxXGya8Db2eS> Commands { get; set; }
    }

    /// <summary>
    /// One command's hot key: the key's text (a Keys value), the action number and its description.
    /// </summary>
    public class DzCrZVMjxXGya8Db2eS
    {
        public string HotKey { get; set; }

        public int Action { get; set; }

        public string Description { get; set; }
    }
}
