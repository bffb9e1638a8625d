using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Controls.Splitter;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// The charts of a group (instrument and time frame of each) and how they are laid out.
    /// </summary>
    [Serializable]
    public class ListOfChartsWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId
        {
            get { return GuiManager.PluginId; }
        }

        [XmlAttribute]
        public SplitTypes SplitType { get; set; }

        public List<ChartState> Charts { get; set; } = new List<ChartState>();

        /// <summary>
        /// One chart: what its history request asks for.
        /// </summary>
        public class ChartState
        {
            [XmlAttribute]
            public string Symbol { get; set; }

            [XmlAttribute]
            public DatafeedHistoryPeriodicity Periodicity { get; set; }

            [XmlAttribute]
            public int PeriodicityValue { get; set; }

            [XmlAttribute]
            public int BarsCount { get; set; }
        }
    }
}
