/*
 * Turns a Font into text and back, creating a fresh FontConverter on each call, so the two methods
 * share no state.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace ValbeZa.Helper
{
    #region FontXmlConverter
    public class FontXmlConverter
    {
        public static string ConvertToString(Font font)
        {
            if (new FontConverter().CanConvertTo(typeof(string)))
                return new FontConverter().ConvertToString(font);
            return string.Empty;
        }
        public static Font ConvertFromString(string fontString)
        {
            if (new FontConverter().CanConvertFrom(typeof(string)))
                return new FontConverter().ConvertFrom(fontString) as Font;
            return null;
        }
    }

    #endregion
}
