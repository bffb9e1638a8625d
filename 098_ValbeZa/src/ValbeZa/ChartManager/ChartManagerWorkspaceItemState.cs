using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart manager's part of the workspace: the instrument, time frame, drawings and indicators of each open chart.
    /// </summary>
    public class ChartManagerWorkspaceItemState : BaseWorkspaceItemState
    {
        public override Guid PluginId
        {
            get { return ChartManager.PluginId; }
        }

        [XmlArray]
        public List<OpenChart> Charts { get; set; } = new List<OpenChart>();

        /// <summary>
        /// The charts inside chart groups, for their drawings only: the groups keep and open the charts themselves.
        /// </summary>
        [XmlArray]
        public List<OpenChart> GroupCharts { get; set; } = new List<OpenChart>();

        public class OpenChart
        {
            /// <summary>
            /// The chart's id, which its own price alerts name.
            /// </summary>
            [XmlAttribute]
            public string Id { get; set; }

            [XmlAttribute]
            public string Symbol { get; set; }

            [XmlAttribute]
            public DatafeedHistoryPeriodicity Periodicity { get; set; }

            [XmlAttribute]
            public int PeriodicityValue { get; set; }

            [XmlAttribute]
            public int BarsCount { get; set; }

            /// <summary>
            /// The drawings on the chart (trend lines, horizontal and vertical lines ...), as workspace items.
            /// </summary>
            [XmlElement]
            public NewChartDrawingsForInstrumentWorkspaceItem Drawings { get; set; }

            /// <summary>
            /// The chart's indicators with their parameters, as its template keeps them (null in earlier workspaces).
            /// </summary>
            [XmlArray]
            public List<TAState> Indicators { get; set; }

            /// <summary>
            /// The trend lines drawn on the chart, two points each, as earlier workspaces kept them (read only).
            /// </summary>
            [XmlArray]
            public List<DrawingPoint> TrendLines { get; set; } = new List<DrawingPoint>();
        }
    }
}
