using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.TradingGui.Charting
{
    /// <summary>
    /// Colours and fonts of chart drawings as the workspace keeps them: text in the template manager's forms.
    /// </summary>
    public static class DrawingXmlExtensions
    {
        public static string ToRossElement(this Color color)
        {
            return color.IsEmpty ? string.Empty : XmlHelper.ColorXmlString(color);
        }

        public static string ToRossElement(this Font font)
        {
            return XmlHelper.FontXmlString(font);
        }

        public static Color ToColor(this string color)
        {
            return string.IsNullOrEmpty(color) ? Color.Empty : XmlHelper.XmlStringToColor(color);
        }

        public static string ToHTMLColorString(this Color color)
        {
            return ColorTranslator.ToHtml(color);
        }

        public static Font ToFont(this string font)
        {
            return XmlHelper.XmlStringToFont(font) ?? SystemFonts.DefaultFont;
        }
    }
}
