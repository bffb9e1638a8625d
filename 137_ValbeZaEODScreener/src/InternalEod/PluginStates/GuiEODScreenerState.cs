using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    /// <summary>
    /// The screener plug-in's part of the workspace: the open end-of-day screener's state, restored at
    /// the next start.
    /// </summary>
    public class GuiEODScreenerState : BaseWorkspaceItemState
    {
        [XmlIgnore]
        public override Guid PluginId => ScreenerManager.PluginId;

        [XmlElement]
        public EndOfDayScreenerWorkspaceItemState Screener { get; set; }
    }
}
