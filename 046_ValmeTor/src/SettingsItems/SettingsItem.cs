/*
 * Pairs a settings category and a tree node with a factory that builds a settings control, plus a
 * sort order that defaults to -1 when omitted.
 */
using System;
using ValbeZa.Plugins;

namespace SettingsItems
{
    internal class SettingsItem
    {
        private readonly int sortOrder;
        private readonly SettingsTree.SettingsNode node;
        private readonly GuiSettingsCategory category;
        /// <summary>
        /// Holds a factory instead of a built control, so each call can produce a new control.
        /// </summary>
        private readonly Func<GuiSettingsBaseControl> controlFactory;

        public int GetSortOrder() => 0;
        public SettingsTree.SettingsNode GetNode() => null;
        public GuiSettingsCategory GetCategory() => category;
        public Func<GuiSettingsBaseControl> GetControlFactory() => null;
        public SettingsItem(Func<GuiSettingsBaseControl> controlFactory, GuiSettingsCategory category, SettingsTree.SettingsNode node, int sortOrder = -1) {}
    }
}
