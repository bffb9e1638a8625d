/*
 * Workspace state saved for the orders log control. It is written to XML with its two flags as
 * attributes and the grid layout as a nested element.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Xml.Serialization;

namespace ValbeZa.TradingGui
{
    public class OrdersLogWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId => TradingGui.PluginGuid;

        [XmlAttribute] public bool IsFilterExpanded { get; set; } = false;

        [XmlAttribute] public bool IsDefaultCaption { get; set; } = true;

        public DGVState DgvState { get; set; }

    }
}
