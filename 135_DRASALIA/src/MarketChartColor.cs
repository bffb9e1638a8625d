using System.Drawing;

namespace DRASALIA
{
    /// <summary>
    /// Colours the market chart paints with by itself.
    /// </summary>
    public static class MarketChartColor
    {
        public static readonly Color Empty = Color.Empty;
        public static readonly Color SessionBreak = Color.FromArgb(60, Color.SteelBlue);
    }

    /// <summary>
    /// A pen of the chart's own colours, handed to the GDI+ calls as a Pen.
    /// </summary>
    public class MarketChartPen
    {
        readonly Pen pen;

        public MarketChartPen(Color color, float width)
        {
            pen = new Pen(color, width);
        }

        public static implicit operator Pen(MarketChartPen p) => p.pen;
    }

    /// <summary>
    /// A rectangle filled from a top to a bottom colour.
    /// </summary>
    public class GradientCanvasPath
    {
        public RectangleF Bounds;
        public Color TopColor;
        public Color BottomColor;

        public GradientCanvasPath(RectangleF bounds, Color topColor, Color bottomColor)
        {
            Bounds = bounds;
            TopColor = topColor;
            BottomColor = bottomColor;
        }
    }

    /// <summary>
    /// Where a date label stands on the time axis: its x and the row it is written on.
    /// </summary>
    public struct Colonist
    {
        public float X;
        public float Y;

        public Colonist(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
