using System.Drawing;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.TradingGui.Charting;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Pens and fills of chart drawings in the forms the drawing workspace items keep: an XmlPen, a fill colour.
    /// </summary>
    public static class XmlConvertHelper
    {
        public static XmlPen ConvertToXmlPen(Pen pen)
        {
            return pen == null ? null : new XmlPen(pen);
        }

        public static Pen ConvertToPen(XmlPen pen)
        {
            return pen?.CreatePen();
        }

        /// <summary>
        /// A solid fill's colour; no fill (or another brush) is an empty string.
        /// </summary>
        public static string ConvertFromBrush(Brush brush)
        {
            return (brush as SolidBrush)?.Color.ToRossElement() ?? string.Empty;
        }

        public static Brush ConvertToBrush(string fill)
        {
            var color = fill.ToColor();
            return color.IsEmpty ? null : new SolidBrush(color);
        }
    }
}
