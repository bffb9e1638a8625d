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
            return 0;
        }
        public static double GetDoubleXByDate(MarketChart m, DateTime time)
        {
            return 0;
        }

        public static DateTime GetDateByX(MarketChart m, double x)
        {
            return DateTime.MinValue;
        }

        public static int GetYByPrice(ChartPanel panel, double price)
        {
            return 0;
        }

        public static double GetDoubleYByPrice(ChartPanel panel, double price)
        {
            return 0;
        }

        public static double GetPriceByY(ChartPanel panel, double y)
        {
            return 0;
        }

        public static string StringGescription(this Rectangle r)
        {
            return "L: " + r.Left + " T:" + r.Top + " W:" + r.Width + " H:" + r.Height;
        }

        /// <summary>
        /// Inclusive on both ends: with the default 3 and baseValue 10, values 7 through 13 match.
        /// </summary>
        public static bool IsCloselySet(int value, int baseValue, int allowedDeviation = Deviation)
        {
            return (baseValue - allowedDeviation <= value) && (baseValue + allowedDeviation >= value);
        }
        public static bool IsCloselySet(double value, double baseValue, int allowedDeviation = Deviation)
        {
            // The tolerance is a whole number even for double values.
            return (baseValue - allowedDeviation <= value) && (baseValue + allowedDeviation >= value);
        }
        public static bool IsBetween(double value, double baseValue1, double baseValue2, int allowedDeviation = Deviation)
        {
            // Lower bound exclusive and upper bound inclusive. baseValue1 is taken as the lower
            // end, so swapped bounds give false for most values.
            return (baseValue1 - allowedDeviation < value) && (baseValue2 + allowedDeviation >= value);
        }


        public static bool IsPointNearPoint(int x, double y, int x1, double y1, int allowedDeviation = Deviation)
        {
            // True inside a circle of radius allowedDeviation, border excluded. Example: dx 2, dy
            // 2 gives 4/9 + 4/9 = 0.89, near; dx 3, dy 0 gives exactly 1, not near. A deviation of
            // 0 divides by zero, giving NaN or infinity, so the result is false.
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
            // Integer deviation squared is promoted to float. A deviation of 0 makes the test
            // false, except 0/0 = NaN, which is also false.
            return 1 > (p1.X - p2.X) * (p1.X - p2.X) / (allowedDeviation * allowedDeviation) + (p1.Y - p2.Y) * (p1.Y - p2.Y) / (allowedDeviation * allowedDeviation);
        }

        public static bool IsPointNearLine(int x, double y, int x1, double y1, int x2, double y2)
        {
            // Every point counts as near any line.
            return true;
        }

        public static bool IsPointNearLine(this DrawingLine l, int x, double y)
        {
            return true;
        }

        public static bool IsPointNearLine(this DrawingLine l, Point p)
        {
            return true;
        }

        public static bool IsPointNearLine(this LineWithText l, Point p)
        {
            return true;
        }
        public static bool IsPointNearLine(this LineWithText l, int x, int y)
        {
            return true;
        }


        public static bool IsPointNearCircle(int x, double y, int xc, double yc, double r)
        {
            return true;
        }

        public static bool IsPointInsideRectangle(int x, double y, int x1, double y1, int x2, double y2)
        {
            return true;
        }
        public static bool IsPointInsideRectangle(this Rectangle r, int x, double y)
        {
            return true;
        }
        public static bool IsPointInsideRectangle(this RectangleF r, int x, double y)
        {
            return true;
        }
        private static bool IsPointInsideRectangle(this RectangleF r, Point p)
        {
            return true;
        }

        public static bool IsPointInsideRectangle(double x, double y, double x1, double y1, double x2, double y2)
        {
            return true;
        }
        public static bool IsPointInsideRectangle(double x, double y, RectangleF r)
        {
            return true;
        }


        public static bool IsPointInsideTriangle(int x, double y, int x1, double y1, int x2, double y2, int x3, double y3)
        {
            // Always true, so triangle hit tests always succeed.
            return true;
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

            // Works for any type; with reference types only the references are swapped.
            _y = y1;
            y1 = y2;
            y2 = _y;
        }

        public static bool IsValidPoint(DateTime time, double price)
        {
            // MinValue and MaxValue are treated as unset dates, and NaN or infinite prices are
            // rejected. Price 0 is allowed.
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
            // Returns 0 whatever the value, step or digits.
            return 0;
        }

        public static bool IsValidCoordinate(float position)
        {
            // The range is asymmetric and exclusive: for example 99999 passes and 100000 fails,
            // while -49999 passes and -50000 fails.
            return position < 100000 && position > -50000;
        }
    }
}
