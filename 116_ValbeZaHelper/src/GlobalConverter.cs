/*
 * Turns colors, fonts and price-alert states into strings, and colors and fonts back. The color
 * text written by ColorToString is read back by ColorFromString. Font text goes through XmlHelper
 * in both directions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;

using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class GlobalConverter
    {
        public static Color ColorFromString(String color)
        {
            // Strings of up to 7 characters, such as "#ff0000" or a color name, go to
            // ColorTranslator. Longer ones are read as "#RRGGBBAA", with alpha last: "#ff000080"
            // gives A=128, R=255.
            if (color.Length <= 7)
                return ColorTranslator.FromHtml(color);
            return Color.FromArgb(
                int.Parse(color.Substring(7, 2), System.Globalization.NumberStyles.HexNumber),
                int.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber),
                int.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber),
                int.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber));
        }

        public static String ColorToString(Color color)
        {
            // Lowercase hex, with alpha appended only when the color is not fully opaque.
            if (color.A != 255)
                return String.Format("#{0:x2}{1:x2}{2:x2}{3:x2}", color.R, color.G, color.B, color.A);
            return
                String.Format("#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B);
        }

        public static Font FontFromString(String value)
        {
            return XmlHelper.ParseFont(value);
        }

        public static String FontToString(Font font)
        {
            var writer = new StringWriter();
            // Disposing the XmlWriter flushes its buffered output into writer before ToString
            // reads it.
            using (var xmlWriter = XmlWriter.Create(writer))
            {
                XmlHelper.WriteFont(xmlWriter, font);
            }
            return writer.ToString();
        }

        public static String AlertState2String(PriceAlertState state)
        {
            // Activated maps to TRIGGERED, Canceled to DISABLE, and any other state to ENABLE.
            switch (state)
            {
                case (PriceAlertState.Activated):
                    return Factory.IndicatorHelper.CheckBoxStates.States.TRIGGERED;
                case (PriceAlertState.Canceled):
                    return Factory.IndicatorHelper.CheckBoxStates.States.DISABLE;
                default:
                    return Factory.IndicatorHelper.CheckBoxStates.States.ENABLE;
            }
        }
    }
}
