/*
 * Workspace state saved for the position manager, tied to the trading GUI plugin id and written to
 * XML with every flag as an attribute. All flags default to true except IsFilterExpanded, which is
 * false. A fresh state therefore shows the summary footer and all five filter kinds.
 * PositionManagerWorkspaceItem accepts this state in its constructor.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Xml.Serialization;

namespace ValbeZa.TradingGui
{
    public partial class PositionManagerWorkspaceItemState : WorkspaceItemState
    {
        #region Properties

        public override Guid PluginId => TradingGui.PluginGuid;

        [XmlAttribute]
        public bool IsFilterExpanded { get; set; } = false;

        [XmlAttribute]
        public bool DisplaySummaryAsFooter { get; set; } = true;

        [XmlAttribute]
        public bool DisplaySymbolFilter { get; set; } = true;

        [XmlAttribute]
        public bool DisplayAccountFilter { get; set; } = true;

        [XmlAttribute]
        public bool DisplayCustomFilter { get; set; } = true;

        [XmlAttribute]
        public bool DisplayDirectionFilter { get; set; } = true;

        [XmlAttribute]
        public bool DisplayStatusdFilter { get; set; } = true;

        [XmlAttribute]
        public bool DisplayExecutionTypeFilter { get; set; } = true;

        #endregion
    }
}
