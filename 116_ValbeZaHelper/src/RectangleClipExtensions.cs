using System.Drawing;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Cohen-Sutherland clipping of a line segment to a rectangle (the chart drawings clip their lines to the panel).
    /// </summary>
    public static class RectangleClipExtensions
    {
        private const int Inside = 0, Left = 1, Right = 2, Bottom = 4, Top = 8;

        private static int OutCode(RectangleF rect, PointF p)
        {
            int code = Inside;
            if (p.X < rect.Left) code |= Left;
            else if (p.X > rect.Right) code |= Right;
            if (p.Y < rect.Top) code |= Top;
            else if (p.Y > rect.Bottom) code |= Bottom;
            return code;
        }

        /// <summary>
        /// The part of the segment p1-p2 inside the rectangle, as clippedP1-clippedP2; false when the segment misses it.
        /// </summary>
        public static bool CohenSutherlandClipLine(this RectangleF rect, PointF p1, PointF p2, out PointF clippedP1, out PointF clippedP2)
        {
            int code1 = OutCode(rect, p1), code2 = OutCode(rect, p2);
            while (true)
            {
                clippedP1 = p1;
                clippedP2 = p2;
                if ((code1 | code2) == Inside)
                    return true;
                if ((code1 & code2) != Inside)
                    return false;
                // Move the end outside the rectangle onto the edge it lies beyond.
                int code = code1 != Inside ? code1 : code2;
                float x, y;
                if ((code & Top) != 0)
                {
                    x = p1.X + (p2.X - p1.X) * (rect.Top - p1.Y) / (p2.Y - p1.Y);
                    y = rect.Top;
                }
                else if ((code & Bottom) != 0)
                {
                    x = p1.X + (p2.X - p1.X) * (rect.Bottom - p1.Y) / (p2.Y - p1.Y);
                    y = rect.Bottom;
                }
                else if ((code & Right) != 0)
                {
                    y = p1.Y + (p2.Y - p1.Y) * (rect.Right - p1.X) / (p2.X - p1.X);
                    x = rect.Right;
                }
                else
                {
                    y = p1.Y + (p2.Y - p1.Y) * (rect.Left - p1.X) / (p2.X - p1.X);
                    x = rect.Left;
                }
                if (code == code1)
                {
                    p1 = new PointF(x, y);
                    code1 = OutCode(rect, p1);
                }
                else
                {
                    p2 = new PointF(x, y);
                    code2 = OutCode(rect, p2);
                }
            }
        }
    }
}
