using System.Collections.Generic;
using System.Linq;
using DRASALIA;
using ValbeZa.ChartManager.DrawingWorkspace;

namespace DrawingItemConverters
{
    /// <summary>
    /// Maps chart drawings to the workspace items that save them, with their anchor points.
    /// </summary>
    internal static class DrawingConverter
    {
        /// <summary>
        /// The workspace item of a drawing, or null for a kind that has none.
        /// </summary>
        public static BaseDrawingWorkspaceItem CreateWorkspaceItem(IChartDrawing cd, PanelDescriptor panel)
        {
            BaseDrawingWorkspaceItem item;
            List<DrawingPoint> points;
            switch (cd)
            {
                case ChartTrendLine line when line.GetType() == typeof(ChartTrendLine):
                    item = new TrendLineWorkspaceItem(line, panel);
                    points = new List<DrawingPoint> { new DrawingPoint(line.X1, line.Y1), new DrawingPoint(line.X2, line.Y2) };
                    break;
                case ChartHorizontalLine line:
                    item = new HorizontalLineWorkspaceItem(line, panel);
                    points = new List<DrawingPoint> { new DrawingPoint(line.X, line.Y) };
                    break;
                case ChartVerticalLine line when line.GetType() == typeof(ChartVerticalLine):
                    item = new VerticalLineWorkspaceItem(line, panel);
                    points = new List<DrawingPoint> { new DrawingPoint(line.X, line.Y) };
                    break;
                case ChartFreeHand stroke:
                    item = new FreeHandWorkspaceItem(stroke, panel);
                    points = stroke.Points.Select(p => new DrawingPoint(p.Time, p.Price)).ToList();
                    break;
                default:
                    return null;
            }
            item.Id = cd.Id;
            item.Points = points;
            return item;
        }
    }
}
