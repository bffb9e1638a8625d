using System;
using System.Collections.Generic;
using System.Linq;
using DRASALIA;
using ValbeZa.ChartManager.DrawingWorkspace;

namespace DrawingItemConverters
{
    /// <summary>
    /// Maps chart drawings to the workspace items that save them, with their anchor points, and back.
    /// </summary>
    internal static class DrawingConverter
    {
        /// <summary>
        /// Each drawing kind with its item, the more derived kinds first (a ray is a trend line, a Fibonacci
        /// retracement a rectangle).
        /// </summary>
        private static readonly Type[][] Kinds =
        {
            new[] { typeof(ChartRay), typeof(RayWorkspaceItem) },
            new[] { typeof(ChartArrowLine), typeof(ArrowLineWorkspaceItem) },
            new[] { typeof(ChartMirrorTrendLine), typeof(MirrorTrendLineWorkspaceItem) },
            new[] { typeof(ChartTrendLine), typeof(TrendLineWorkspaceItem) },
            new[] { typeof(ChartHorizontalLine), typeof(HorizontalLineWorkspaceItem) },
            new[] { typeof(ChartVerticalLine), typeof(VerticalLineWorkspaceItem) },
            new[] { typeof(ChartFreeHand), typeof(FreeHandWorkspaceItem) },
            new[] { typeof(ChartElliottWave), typeof(ElliottWaveWorkspaceItem) },
            new[] { typeof(ChartEllipse), typeof(EllipseWorkspaceItem) },
            new[] { typeof(ChartArc), typeof(ArcWorkspaceItem) },
            new[] { typeof(ChartFibonacciRetracements), typeof(FibonacciRetracementsWorkspaceItem) },
            new[] { typeof(ChartFibonacciTimeZones), typeof(FibonacciTimeZonesWorkspaceItem) },
            new[] { typeof(ChartRectangle), typeof(RectangleWorkspaceItem) },
            new[] { typeof(ChartFibonacciProjections), typeof(FibonacciProjectionsWorkspaceItem) },
            new[] { typeof(ChartFibonacciFan), typeof(FibonacciFanWorkspaceItem) },
            new[] { typeof(ChartFibonacciArcs), typeof(FibonacciArcsWorkspaceItem) },
            new[] { typeof(ChartGannFanUp), typeof(GannFanUpWorkspaceItem) },
            new[] { typeof(ChartGannFanDown), typeof(GannFanDownWorkspaceItem) },
            new[] { typeof(ChartGannFan), typeof(GannFanWorkspaceItem) },
            new[] { typeof(ChartSpeedLines), typeof(SpeedLinesWorkspaceItem) },
            new[] { typeof(ChartTrendChannel), typeof(TrendChannelWorkspaceItem) },
            new[] { typeof(ChartTriangle), typeof(TriangleWorkspaceItem) },
            new[] { typeof(ChartTironeLevels), typeof(TironeLevelsWorkspaceItem) },
            new[] { typeof(ChartRuler), typeof(RulerWorkspaceItem) },
            new[] { typeof(ChartLabel), typeof(LabelWorkspaceItem) },
            new[] { typeof(ChartErrorChannel), typeof(ErrorChannelWorkspaceItem) },
            new[] { typeof(ChartAndrewsPitchfork), typeof(AndrewsPitchforkWorkspaceItem) },
            new[] { typeof(ChartQuadrantLines), typeof(QuadrantLinesWorkspaceItem) },
            new[] { typeof(ChartRaffRegression), typeof(RaffRegressionWorkspaceItem) },
            new[] { typeof(ChartDot), typeof(DotWorkspaceItem) },
            new[] { typeof(ChartSquare), typeof(SquareWorkspaceItem) },
            new[] { typeof(ChartDiamond), typeof(DiamondWorkspaceItem) },
            new[] { typeof(ChartArrowUp), typeof(ArrowUpWorkspaceItem) },
            new[] { typeof(ChartArrowDown), typeof(ArrowDownWorkspaceItem) },
            new[] { typeof(ChartArrowLeft), typeof(ArrowLeftWorkspaceItem) },
            new[] { typeof(ChartArrowRight), typeof(ArrowRightWorkspaceItem) },
        };

        /// <summary>
        /// The workspace item of a drawing, or null for a kind that has none.
        /// </summary>
        public static BaseDrawingWorkspaceItem CreateWorkspaceItem(IChartDrawing cd, PanelDescriptor panel)
        {
            var kind = Kinds.FirstOrDefault(k => k[0] == cd.GetType());
            if (kind == null)
                return null;
            var item = (BaseDrawingWorkspaceItem)Activator.CreateInstance(kind[1], cd, panel);
            item.Id = cd.Id;
            item.Points = GetPoints(cd);
            return item;
        }

        /// <summary>
        /// A new drawing of the item's kind at the item's points, or null for an item of no kind or without points.
        /// </summary>
        public static IChartDrawing CreateDrawing(BaseDrawingWorkspaceItem item)
        {
            var kind = Kinds.FirstOrDefault(k => k[1] == item.GetType());
            if (kind == null || item.Points == null || item.Points.Count == 0)
                return null;
            var drawing = (IChartDrawing)Activator.CreateInstance(kind[0], false);
            SetPoints(drawing, item.Points);
            return drawing;
        }

        /// <summary>
        /// The drawing's anchors: its one point, its two points, or its three.
        /// </summary>
        public static List<DrawingPoint> GetPoints(IChartDrawing cd)
        {
            switch (cd)
            {
                case ChartFreeHand stroke:
                    return stroke.Points.Select(p => new DrawingPoint(p.Time, p.Price)).ToList();
                case ChartElliottWave wave:
                    return wave.Points.Select(p => new DrawingPoint(p.Time, p.Price)).ToList();
                case ChartDrawingOne one:
                    return new List<DrawingPoint> { new DrawingPoint(one.X, one.Y) };
                case Chart3PDrawing three:
                    return new List<DrawingPoint> { new DrawingPoint(three.X1, three.Y1), new DrawingPoint(three.X2, three.Y2), new DrawingPoint(three.X3, three.Y3) };
                case ChartDrawing two:
                    return new List<DrawingPoint> { new DrawingPoint(two.X1, two.Y1), new DrawingPoint(two.X2, two.Y2) };
            }
            return null;
        }

        public static void SetPoints(IChartDrawing cd, IList<DrawingPoint> points)
        {
            if (points == null || points.Count == 0)
                return;
            switch (cd)
            {
                case ChartElliottWave wave:
                    wave.Points = points.Select(p => new ProjectionPoint(p.Time, p.Price)).ToList();
                    break;
                case ChartDrawingOne one:
                    one.X = points[0].Time;
                    one.Y = points[0].Price;
                    break;
                case ChartDrawing two when points.Count > 1:
                    two.X1 = points[0].Time;
                    two.Y1 = points[0].Price;
                    two.X2 = points[1].Time;
                    two.Y2 = points[1].Price;
                    if (two is Chart3PDrawing three && points.Count > 2)
                    {
                        three.X3 = points[2].Time;
                        three.Y3 = points[2].Price;
                    }
                    break;
            }
        }
    }
}
