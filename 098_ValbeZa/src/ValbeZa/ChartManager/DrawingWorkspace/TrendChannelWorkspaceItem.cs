using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;

using DRASALIA;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// TrendChannel Drawing file
    /// </summary>
    [Serializable]
    public class TrendChannelWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Parameterless constructor for XML deserialization.
        /// </summary>
        public TrendChannelWorkspaceItem() { }

        public TrendChannelWorkspaceItem(ChartTrendChannel trendchannel, PanelDescriptor panelDescriptor) : base(trendchannel, panelDescriptor) { }

        /// <summary>
        /// Creates Drawing Class in Chart
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The channel at its stored points.
            return base.CreateDrawing(chart);
        }

        #endregion
    }
}
