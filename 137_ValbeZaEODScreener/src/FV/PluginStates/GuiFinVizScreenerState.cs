using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.PluginStates
{
    /// <summary>
    /// The screener plug-in's part of the workspace: the open FinViz screener's state, restored at the next
    /// start.
    /// </summary>
    public class GuiFinVizScreenerState : BaseWorkspaceItemState
    {
        [XmlIgnore]
        public override Guid PluginId => ScreenerManager.PluginId;

        [XmlElement]
        public FinVizScreenerWorkspaceItemState Screener { get; set; }
    }
}
