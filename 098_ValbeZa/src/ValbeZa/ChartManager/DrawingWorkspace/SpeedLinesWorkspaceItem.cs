/*
 * Restores saved speed lines. CreateDrawing converts each stored DrawingPoint to a ProjectionPoint
 * on the target chart and passes them, in order, to a new ChartSpeedLines.
 */
namespace ValbeZa.ChartManager.DrawingWorkspace
{
    #region Using Declarations

    using System;

    using DRASALIA;

    using Newtonsoft.Json;

    #endregion Using Declarations

    #region Classes

    #region Draw-Items

    [Serializable]
    public class SpeedLinesWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTORS

        public SpeedLinesWorkspaceItem()
        {
        }

        public SpeedLinesWorkspaceItem(ChartSpeedLines speedlines, PanelDescriptor panelDescriptor) : base(speedlines, panelDescriptor)
        {
        }

        #endregion

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // Points must not be null here, since ConvertAll is called on it directly. The
            // projection depends on the chart passed in.
            var speedlines = new ChartSpeedLines(this.Points.ConvertAll(new Converter<DrawingPoint, ProjectionPoint>(p => p.ToProjectionPoint(chart))).ToArray());
            return speedlines;
        }
    }

    #endregion Draw-Items

    #endregion Classes
}
