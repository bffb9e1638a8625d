using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;

using DRASALIA;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// VerticalLine Drawing file
    /// </summary>
    [Serializable]
    public class VerticalLineWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Properties

        /// <summary>
        /// The line's label; ShowMarker is kept for the workspace's form (the vertical line has no marker).
        /// </summary>
        public bool ShowMarker { get; set; }
        public string Label { get; set; }

        #endregion

        #region CONSTRUCTOR

        public VerticalLineWorkspaceItem() { }

        public VerticalLineWorkspaceItem(ChartVerticalLine verticalLine, PanelDescriptor panelDescriptor) : base(verticalLine, panelDescriptor)
        {
            Label = verticalLine.Label;
        }

        /// <summary>
        /// Creates Drawing Class in Chart
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The line stands at the time of its one point.
            return new ChartVerticalLine(this.Points[0].Time) { Label = Label ?? string.Empty };
        }

        #endregion
    }
}
