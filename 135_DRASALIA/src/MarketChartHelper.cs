/*
 * Chart extensions that choose a pen or colour for drawing; both go through one private lookup,
 * which succeeds and gives the requested colour, or gray when none is requested.
 */
using System.Drawing;
using Font = System.Drawing.Font;
using Pen = System.Drawing.Pen;

namespace DRASALIA
{
    internal static class MarketChartHelper
    {
        internal static Pen GetPenForDrawing(this MarketChart chart, Pen current, out bool isNew)
        {
            if (current == null)
            {
                isNew = false;
                return null;
            }

            // With no colour requested the lookup gives gray, and isNew takes the lookup's result,
            // which is true even when current is returned unchanged below.
            isNew = TryGetDrawingColor(chart, new Color?(), out Color color, out bool flag);

            if (color == current.Color)
                return current;

            // A different colour gives a new pen that copies width, dashes, caps, alignment, joins
            // and compound array from the current one.
            return new Pen(color, current.Width)
            {
                DashPattern = current.DashPattern,
                DashStyle = current.DashStyle,
                DashOffset = current.DashOffset,
                DashCap = current.DashCap,
                Alignment = current.Alignment,
                StartCap = current.StartCap,
                EndCap = current.EndCap,
                MiterLimit = current.MiterLimit,
                LineJoin = current.LineJoin,
                CompoundArray = current.CompoundArray
            };
        }

        internal static Color GetColorForDrawing(this MarketChart chart, Color current)
        {
            if (TryGetDrawingColor(chart, new Color?(current), out Color color, out bool isNew))
                return color;

            return current;
        }

        private static bool TryGetDrawingColor(MarketChart chart, Color? requested, out Color color, out bool isNew)
        {
            color = requested ?? Color.Gray;
            isNew = false;
            return true;
        }
    }
}
