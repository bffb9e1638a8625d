using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;

using DRASALIA;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    [Serializable]
    public class HorizontalLineWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Properties
        /// <summary>
        /// Whether the line's price marker shows, and its label.
        /// </summary>
        public bool ShowMarker { get; set; }
		public string Label { get; set; }
        #endregion
        #region CONSTRUCTOR

        public HorizontalLineWorkspaceItem() { }

        public HorizontalLineWorkspaceItem(ChartHorizontalLine horizontalLine, PanelDescriptor panelDescriptor) : base(horizontalLine, panelDescriptor)
        {
            ShowMarker = horizontalLine.ShowMarker;
            Label = horizontalLine.Label;
        }

        /// <summary>
        /// Creates Drawing Class in Chart
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The line stands at the price of its one point.
            return new ChartHorizontalLine(this.Points[0].Price) { ShowMarker = ShowMarker, Label = Label };
        }

        #endregion
    }
}
