/*
 * Restores a saved trend line. CreateDrawing converts each stored DrawingPoint to a
 * ProjectionPoint on the target chart and builds a ChartTrendLine from them, and the base
 * DrawObject then applies the saved style and adds the line.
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
    public class TrendLineWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region CONSTRUCTORS

        public TrendLineWorkspaceItem()
        {
        }

        public TrendLineWorkspaceItem(ChartTrendLine trendline, PanelDescriptor panelDescriptor) : base(trendline, panelDescriptor)
        {
        }

        #endregion

        #region METHODS

        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The points keep their stored order. A null Points list throws before any line is
            // built.
            var trendline = new ChartTrendLine(this.Points.ConvertAll(new Converter<DrawingPoint, ProjectionPoint>(p => p.ToProjectionPoint(chart))).ToArray());
            return trendline;
        }

        #endregion
    }

    #endregion Draw-Items

    #endregion Classes
}
