/*
 * Top-level saved state of one screener workspace item. It groups the pro flag, the filter
 * template, the per-column settings and the window layout so they serialize together as XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public class EndOfDayScreenerWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Fixed to ScreenerManager's plugin id rather than kept as stored state.
        /// </summary>
        public override System.Guid PluginId => ScreenerManager.PluginId;

        [XmlAttribute]
        public bool IsPro { get; set; } = true;

        [XmlElement]
        public EndOfDayScreenerTemplateItem Template { get; set; }

        [XmlElement]
        public List<EndOfDayScreenerColumnState> ColumnStates { get; set; }

        [XmlElement]
        public EndOfDayScreenerGuiWorkspaceItemState GuiState { get; set; }
    }
}
