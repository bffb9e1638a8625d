using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// An arrow at a bar's time and price (a trade's entry or exit, an alert): up arrows point
    /// up from below the price, down arrows down from above it.
    /// </summary>
    public class ChartSignal : ChartDrawingOne
    {
        public ChartSignalType SignalType;
        public Color Color = Color.Blue;
        public string Text;
        public int Size = 12;

        public ChartSignal()
        {
        }

        protected ChartSignal(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartSignal(DateTime x, double y, ChartSignalType type) : base(x, y)
        {
            SignalType = type;
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        public PointF[] GetArrow(ChartPanel pnl)
        {
            float x = (float)Geometry.GetDoubleXByDate(pnl.master, X), y = (float)Geometry.GetDoubleYByPrice(pnl, Y);
            if (SignalType == ChartSignalType.ArrowLeft || SignalType == ChartSignalType.ArrowRight)
            {
                // Pointing left: its tip at the point, its base to the right.
                float w = SignalType == ChartSignalType.ArrowLeft ? Size : -Size;
                return new[] { new PointF(x, y), new PointF(x + w, y - Size / 2f), new PointF(x + w, y + Size / 2f) };
            }
            float h = SignalType == ChartSignalType.ArrowUp ? Size : -Size;
            return new[] { new PointF(x, y), new PointF(x - Size / 2f, y + h), new PointF(x + Size / 2f, y + h) };
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PointF[] arrow = GetArrow(pnl);
            using (var brush = new SolidBrush(Color))
            {
                e.Graphics.FillPolygon(brush, arrow);
                if (!string.IsNullOrEmpty(Text))
                    e.Graphics.DrawString(Text, Fonts.ChartLabelsFont, brush, arrow[1].X, SignalType == ChartSignalType.ArrowUp ? arrow[1].Y + 1 : arrow[1].Y - Fonts.ChartLabelsFont.Height - 1);
            }
        }

        protected override bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            PointF[] a = GetArrow(panel);
            return x >= Math.Min(a[0].X, a[1].X) && x <= Math.Max(a[0].X, a[2].X) && y >= Math.Min(a[0].Y, a[1].Y) && y <= Math.Max(a[0].Y, a[2].Y);
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return new ProjectionRectangle(X, Y, X, Y);
        }
    }
}
