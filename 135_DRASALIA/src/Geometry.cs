/*
 * Converts between screen pixels and chart values, and tests whether a mouse point hits a shape. X
 * maps to a date through the master data chart's bar times and the projection's column scale,
 * continuing at one column per BarLengthX outside the bars. Y maps to a price through the panel's
 * AbsoluteTop and its linear or logarithmic scale. The hit tests share Deviation as their pixel
 * tolerance, and the validity checks reject unusable times, prices and far-off coordinates.
 */
using System;
using System.Drawing;

using DRASALIA;

namespace DRASALIA
{
    public static class Geometry
    {
        // Отклонение от ожидаемой точки
        internal const int Deviation = 3;
        // Минимальный размер для рисования объекта
        internal const int DrawingMinSize = 3;

        // Методы для перевода координат X,Y в цену, дату и обратно
        public static int GetXByDate(MarketChart m, DateTime time)
        {
            // Math.Round rounds midpoints to even, so 12.5 gives 12 and 13.5 gives 14.
            return (int)Math.Round(GetDoubleXByDate(m, time));
        }

        /// <summary>
        /// The x of the bar at the date; a date between two bars lies between them, and a date
        /// after the last bar continues at one column per bar period.
        /// </summary>
        public static double GetDoubleXByDate(MarketChart m, DateTime time)
        {
            DataChart dc = m.MasterDataChart;
            // With no bars, every date maps to column 0.
            if (dc == null || dc.Count == 0)
                return m.Projection.CoordForValue(0);
            double col;
            DateTime last = dc.GetDate(dc.Count - 1);
            // Past the last bar, time is spread at BarLengthX ms per column: last bar 10:09, time
            // 10:12 and BarLengthX 60000 give column Count - 1 + 3. Math.Max keeps the divisor at
            // least 1.
            if (time > last)
                col = dc.Count - 1 + (time - last).TotalMilliseconds / Math.Max(1, dc.BarLengthX);
            else if (time < dc.GetDate(0))
                col = -(dc.GetDate(0) - time).TotalMilliseconds / Math.Max(1, dc.BarLengthX);
            else
            {
                // The binary search keeps GetDate(lo) <= time and stops when hi - lo is at most 1;
                // with a single bar, lo and hi are both 0.
                int lo = 0, hi = dc.Count - 1;
                while (hi - lo > 1)
                {
                    int mid = (lo + hi) / 2;
                    if (dc.GetDate(mid) <= time) lo = mid; else hi = mid;
                }
                DateTime a = dc.GetDate(lo), b = dc.GetDate(hi);
                // Between bars a and b the column is interpolated: a at 10:00 in column 3, b at
                // 10:05, and time 10:02 give 3.4. A time equal to b, or a single bar, gives hi;
                // equal dates for a and b give lo.
                col = time >= b ? hi : lo + (b > a ? (time - a).TotalMilliseconds / (b - a).TotalMilliseconds : 0);
            }
            return m.Projection.CoordForValue((float)col);
        }

        public static DateTime GetDateByX(MarketChart m, double x)
        {
            DataChart dc = m.MasterDataChart;
            // An empty chart gives DateTime.MinValue.
            if (dc == null || dc.Count == 0)
                return DateTime.MinValue;
            // This is the inverse of GetDoubleXByDate: the projection gives a fractional column,
            // and Floor picks the bar at or left of it.
            double col = m.Projection.ValueForCoord(x);
            int c = (int)Math.Floor(col);
            // From the last bar on, time continues at BarLengthX ms per column. Below column 0,
            // col is negative, so the result lies before the first bar.
            if (c >= dc.Count - 1)
                return dc.GetDate(dc.Count - 1).AddMilliseconds((col - (dc.Count - 1)) * dc.BarLengthX);
            if (c < 0)
                return dc.GetDate(0).AddMilliseconds(col * dc.BarLengthX);
            DateTime a = dc.GetDate(c), b = dc.GetDate(c + 1);
            // Inside the bars, time is interpolated by ticks: column 3.4 between 10:00 and 10:05
            // gives 10:02.
            return a.AddTicks((long)((b - a).Ticks * (col - c)));
        }

        public static int GetYByPrice(ChartPanel panel, double price)
        {
            return (int)Math.Round(GetDoubleYByPrice(panel, price));
        }

        public static double GetDoubleYByPrice(ChartPanel panel, double price)
        {
            // The panel's row offset comes from its linear or logarithmic method, chosen by
            // ScaleMode, and is shifted by AbsoluteTop.
            return panel.AbsoluteTop + (panel.ScaleMode == ChartPanel.PanelScaleMode.Linear ? panel.RowPelLinear(price, false) : panel.RowPelLogarithmic(price, false));
        }

        public static double GetPriceByY(ChartPanel panel, double y)
        {
            // A panel one pixel high or less would divide by zero or by a negative span, so Max is
            // returned.
            if (panel.AbsoluteHeight <= 1)
                return panel.Max;
            // A linear map from AbsoluteTop (Max) to AbsoluteTop + AbsoluteHeight - 1 (Min): top
            // 100, height 201, Max 50, Min 30 and y 200 give 40.
            return panel.Max - (y - panel.AbsoluteTop) * (panel.Max - panel.Min) / (panel.AbsoluteHeight - 1);
        }

        public static string StringGescription(this Rectangle r)
        {
            // For example, "L: 5 T:6 W:7 H:8".
            return "L: " + r.Left + " T:" + r.Top + " W:" + r.Width + " H:" + r.Height;
        }

        public static bool IsCloselySet(int value, int baseValue, int allowedDeviation = Deviation)
        {
            // Inclusive on both sides: base 10 with deviation 3 accepts 7 through 13.
            return (baseValue - allowedDeviation <= value) && (baseValue + allowedDeviation >= value);
        }
        public static bool IsCloselySet(double value, double baseValue, int allowedDeviation = Deviation)
        {
            return (baseValue - allowedDeviation <= value) && (baseValue + allowedDeviation >= value);
        }
        public static bool IsBetween(double value, double baseValue1, double baseValue2, int allowedDeviation = Deviation)
        {
            // The lower bound is strict and the upper one inclusive, and baseValue1 is taken as
            // the lower: with 10, 20 and deviation 3, 7 fails and 23 passes.
            return (baseValue1 - allowedDeviation < value) && (baseValue2 + allowedDeviation >= value);
        }


        public static bool IsPointNearPoint(int x, double y, int x1, double y1, int allowedDeviation = Deviation)
        {
            // The point must be strictly inside a circle of radius allowedDeviation: a point
            // exactly 3 px away with deviation 3 gives 9/9 = 1, which is not below 1.
            return 1 > Math.Pow(x1 - x, 2) / Math.Pow(allowedDeviation, 2) + Math.Pow(y1 - y, 2) / Math.Pow(allowedDeviation, 2);
        }
        public static bool IsPointNearPoint(this Point p1, int x, double y, int allowedDeviation = Deviation)
        {
            return 1 > Math.Pow(p1.X - x, 2) / Math.Pow(allowedDeviation, 2) + Math.Pow(p1.Y - y, 2) / Math.Pow(allowedDeviation, 2);
        }
        public static bool IsPointNearPoint(this Point p1, Point p2, int allowedDeviation = Deviation)
        {
            return 1 > Math.Pow(p1.X - p2.X, 2) / Math.Pow(allowedDeviation, 2) + Math.Pow(p1.Y - p2.Y, 2) / Math.Pow(allowedDeviation, 2);
        }
        public static bool IsPointNearPoint(this PointF p1, PointF p2, int allowedDeviation = Deviation)
        {
            // The same strict test, done in float arithmetic.
            return 1 > (p1.X - p2.X) * (p1.X - p2.X) / (allowedDeviation * allowedDeviation) + (p1.Y - p2.Y) * (p1.Y - p2.Y) / (allowedDeviation * allowedDeviation);
        }

        /// <summary>
        /// Near when the point is within Deviation pixels of the segment.
        /// </summary>
        public static bool IsPointNearLine(int x, double y, int x1, double y1, int x2, double y2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double len = dx * dx + dy * dy;
            // t is the point's projection on the segment, clamped to 0..1 so the ends are measured
            // as points; a zero-length segment measures to its single point.
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - x1) * dx + (y - y1) * dy) / len));
            double px = x1 + t * dx - x, py = y1 + t * dy - y;
            // The test is inclusive: segment (0,0)-(10,0) is near (5,3) and (13,0), but not
            // (14,0).
            return px * px + py * py <= Deviation * Deviation;
        }

        public static bool IsPointNearLine(this DrawingLine l, int x, double y)
        {
            return IsPointNearLine(x, y, l.X1, l.Y1, l.X2, l.Y2);
        }

        public static bool IsPointNearLine(this DrawingLine l, Point p)
        {
            return l.IsPointNearLine(p.X, p.Y);
        }

        /// <summary>
        /// Near the line, or inside its text's rectangle.
        /// </summary>
        public static bool IsPointNearLine(this LineWithText l, Point p)
        {
            // A null line never matches. The text rectangle goes through the RectangleF overload,
            // so an empty text rectangle never matches.
            return l != null && (l.Line.IsPointNearLine(p) || l.TextRectangle.IsPointInsideRectangle(p));
        }
        public static bool IsPointNearLine(this LineWithText l, int x, int y)
        {
            return l.IsPointNearLine(new Point(x, y));
        }


        public static bool IsPointNearCircle(int x, double y, int xc, double yc, double r)
        {
            // This is a ring test: the distance from the centre must be within Deviation of r, so
            // with r 10 a point 12 px out matches and the centre does not.
            return Math.Abs(Math.Sqrt((x - xc) * (double)(x - xc) + (y - yc) * (y - yc)) - r) <= Deviation;
        }

        /// <summary>
        /// Inside the rectangle of the two corners, in either order, its border included.
        /// </summary>
        public static bool IsPointInsideRectangle(int x, double y, int x1, double y1, int x2, double y2)
        {
            // The cast to double selects the all-double overload; with an int first argument, the
            // call would resolve back to this same method.
            return IsPointInsideRectangle((double)x, y, x1, y1, x2, y2);
        }
        public static bool IsPointInsideRectangle(this Rectangle r, int x, double y)
        {
            // Right and Bottom are tested inclusively, so a rectangle 10 wide starting at x 0
            // accepts x 10.
            return IsPointInsideRectangle(x, y, r.Left, r.Top, r.Right, r.Bottom);
        }
        public static bool IsPointInsideRectangle(this RectangleF r, int x, double y)
        {
            return IsPointInsideRectangle(x, y, r);
        }
        private static bool IsPointInsideRectangle(this RectangleF r, Point p)
        {
            return IsPointInsideRectangle(p.X, p.Y, r);
        }

        public static bool IsPointInsideRectangle(double x, double y, double x1, double y1, double x2, double y2)
        {
            // Min and Max make the order of the corners irrelevant.
            return Math.Min(x1, x2) <= x && x <= Math.Max(x1, x2) && Math.Min(y1, y2) <= y && y <= Math.Max(y1, y2);
        }
        /// <summary>
        /// An empty rectangle holds no point.
        /// </summary>
        public static bool IsPointInsideRectangle(double x, double y, RectangleF r)
        {
            return !r.IsEmpty && IsPointInsideRectangle(x, y, r.Left, r.Top, r.Right, r.Bottom);
        }


        /// <summary>
        /// Inside the triangle or on its border: the point is on the same side of all three sides.
        /// </summary>
        public static bool IsPointInsideTriangle(int x, double y, int x1, double y1, int x2, double y2, int x3, double y3)
        {
            // Each d is the side of one edge the point lies on: triangle (0,0), (10,0), (0,10) and
            // point (2,2) give 20, 60 and 20. The point is inside when no two signs disagree, so
            // either winding works, and a zero, meaning on an edge, counts as inside.
            double d1 = (x - x2) * (y1 - y2) - (x1 - x2) * (y - y2);
            double d2 = (x - x3) * (y2 - y3) - (x2 - x3) * (y - y3);
            double d3 = (x - x1) * (y3 - y1) - (x3 - x1) * (y - y1);
            bool negative = d1 < 0 || d2 < 0 || d3 < 0, positive = d1 > 0 || d2 > 0 || d3 > 0;
            return !(negative && positive);
        }




        public static bool IsValidBounds(ChartPanel panel, IChartDrawing drawing)
        {
            return true;
        }


        public static int RoundX2Chart(int x, MarketChart m)
        {
            return 0;
        }
        public static double RoundX2Chart(double x, MarketChart m)
        {
            return 0;
        }
        public static int RoundY2Chart(int y, MarketChart m)
        {
            return 0;
        }
        public static double RoundY2Chart(double y, MarketChart m)
        {
            return 0;
        }

        public static void Swap<T>(ref T y1, ref T y2)
        {
            T _y;

            _y = y1;
            y1 = y2;
            y2 = _y;
        }

        public static bool IsValidPoint(DateTime time, double price)
        {
            // Rejects the two DateTime extremes and infinite or NaN prices; the MinValue that
            // GetDateByX returns for an empty chart fails here.
            bool result = time != DateTime.MinValue &&
                          time != DateTime.MaxValue &&
                          !Double.IsInfinity(price) &&
                          !Double.IsNaN(price);
            return result;
        }

        public static bool IsValid(this ProjectionPoint point)
        {
            return IsValidPoint(point.Time, point.Price);
        }
        static public double Round(double value, double step, int digits)
        {
            return 0;
        }

        public static bool IsValidCoordinate(float position)
        {
            // An open range: -50000 and 100000 themselves are rejected.
            return position < 100000 && position > -50000;
        }
    }
}
