/*
 * Static drawing helpers for screen-coordinate checks and contrast colors. In the shown bodies,
 * every coordinate check returns true for any input and the bounds getters return an empty
 * Rectangle. The color and brush queries return the default Color or null.
 */
using System.Drawing;

namespace ValbeZa.Helper
{
    public static class GraphicsEx
    {
        private static Rectangle virtualScreenBounds;

        private static Rectangle VirtualScreenBounds { get { return default(Rectangle); } }

        public static bool IsScreenCoordinatesValid(params PointF[] coordinates)
        {
            return true;
        }

        private static Rectangle GetScreenBounds()
        {
            return default(Rectangle);
        }

        /// <summary>
        /// params lets a caller pass any number of points, or none at all; the int overload below
        /// takes the same form.
        /// </summary>
        public static bool IsCoordinatesSafeToDraw(params Point[] coordinates)
        {
            return true;
        }

        public static bool IsCoordinatesSafeToDraw(params int[] coordinates)
        {
            return true;
        }

        private static bool IsCoordinateSafeToDraw(int coordinate)
        {
            return true;
        }

        public static SolidBrush GetContrastBrush(System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            return null;
        }

        public static System.Drawing.Color GetContrastColor(System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            return default(System.Drawing.Color);
        }

        /// <summary>
        /// g is optional and defaults to null.
        /// </summary>
        public static System.Drawing.Color GetColorAt(System.Drawing.Point location, System.Drawing.Graphics g = null)
        {
            return default(System.Drawing.Color);
        }
    }
}
