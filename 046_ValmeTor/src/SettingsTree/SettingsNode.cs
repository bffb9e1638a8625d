/*
 * Describes one named node in a settings tree: it links to its parent, belongs to a category, and
 * keeps lists of child nodes and of SettingsItem entries, which point back to a node.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace SettingsTree
{
    internal class SettingsNode
    {
        private readonly int sortOrder;
        private readonly string name;
        private readonly SettingsNode parent;
        private readonly GuiSettingsCategory category;
        /// <summary>
        /// Items and children are separate lists, so one node can hold both settings entries and
        /// nested nodes.
        /// </summary>
        private readonly List<SettingsItems.SettingsItem> items;
        private readonly List<SettingsNode> children;

        public int GetSortOrder() => 0;
        public string Name { get { return null; } }
        public SettingsNode GetParent() => null;
        public GuiSettingsCategory GetCategory() => category;
        public List<SettingsItems.SettingsItem> GetItems() => null;
        public List<SettingsNode> GetChildren() => null;
        /// <summary>
        /// The sort order is -1 when the caller omits it.
        /// </summary>
        public SettingsNode(GuiSettingsCategory category, string name, SettingsNode parent, int sortOrder = -1) { }
    }
}
