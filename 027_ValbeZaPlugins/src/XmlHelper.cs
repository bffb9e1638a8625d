/*
 * Converts values to and from XML attribute text and writes them onto XmlNode attributes. Each
 * typed Convert2Xml has a matching Parse method, and each AppendAttributeToNode overload converts
 * through Convert2Xml before delegating to the string overload. It also reads and writes fonts as
 * small elements, and turns arbitrary text into a usable element name.
 */
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    public static class XmlHelper
    {
        /// <summary>
        /// Writes the font as a Font element with its name, size (invariant culture) and style.
        /// </summary>
        public static void WriteFont(XmlWriter writer, Font font)
        {
            // Writes a self-closing Font element, for example Name="Arial" Size="9.75"
            // Style="Bold, Italic". Style uses the FontStyle flag names, which Enum.Parse in
            // ParseFont accepts.
            writer.WriteStartElement("Font");
            writer.WriteAttributeString("Name", font.Name);
            writer.WriteAttributeString("Size", font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Style", font.Style.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a font written by WriteFont.
        /// </summary>
        public static Font ParseFont(string s)
        {
            // The whole string must be one XML document whose root has Name, Size and Style
            // attributes. Size is parsed with the invariant culture to match WriteFont.
            var element = System.Xml.Linq.XDocument.Parse(s).Root;
            return new Font((string)element.Attribute("Name"),
                            float.Parse((string)element.Attribute("Size"), System.Globalization.CultureInfo.InvariantCulture),
                            (FontStyle)System.Enum.Parse(typeof(FontStyle), (string)element.Attribute("Style")));
        }

        /// <summary>
        /// A colour as a template's XML attribute holds it (see TemplateItem.ConvertColor2String).
        /// </summary>
        public static string ColorXmlString(Color color) { return TemplateItem.ConvertColor2String(color); }
        /// <summary>
        /// Delegates to TemplateItem so template colour text is read the same way it is written.
        /// </summary>
        public static Color XmlStringToColor(string s) { return TemplateItem.ConvertColorFromString(s); }

        /// <summary>
        /// A font as a template's XML attribute holds it; no font is no attribute.
        /// </summary>
        public static string FontXmlString(Font font) { return font == null ? null : TemplateItem.ConvertFont2String(font); }
        /// <summary>
        /// Null or empty text gives no font rather than a parse attempt.
        /// </summary>
        public static Font XmlStringToFont(string s) { return string.IsNullOrEmpty(s) ? null : TemplateItem.ConvertFontFromString(s); }

        #region Convert simple types to Xml
        /// <summary>
        /// Round-trip form in the current culture, for example 1.5 becomes "1.5" under an
        /// invariant-style culture. All significant digits are kept.
        /// </summary>
        public static string Convert2Xml(double value) { return value.ToString("R"); }
        /// <summary>
        /// NumberStyles.Any accepts the form written above and the older exponent form; parsing uses the current
        /// culture as well.
        /// </summary>
        public static double ParseDouble(string s) { return double.Parse(s, System.Globalization.NumberStyles.Any); }

        /// <summary>
        /// Integer, decimal and boolean text uses default ToString and Convert, both
        /// culture-sensitive for decimal.
        /// </summary>
        public static string Convert2Xml(int value) { return value.ToString(); }
        public static int ParseInt32(string s) { return System.Convert.ToInt32(s); }

        public static string Convert2Xml(decimal value) { return value.ToString(); }
        public static decimal ParseDecimal(string s) { return System.Convert.ToDecimal(s); }

        public static string Convert2Xml(bool value) { return value.ToString(); }
        public static bool ParseBoolean(string s) { return System.Convert.ToBoolean(s); }

        public static string Convert2Xml<T>(T value)
            where T : struct, System.IConvertible, System.IFormattable, System.IComparable { return value.ToString(); }

        /// <summary>
        /// Null text falls back to the name of the enum's default value. A failed TryParse leaves
        /// value at default(T), so bad input never throws. The second argument is the ignore-case
        /// flag.
        /// </summary>
        public static T ParseEnum<T>(string s)
            where T : struct, System.IComparable, System.IFormattable, System.IConvertible
        {
            T value;
            System.Enum.TryParse(s ?? System.Enum.GetName(typeof(T), default(T)), typeof(T).GetConstructors().Length > 0, out value);
            return value;
        }

        /// <summary>
        /// ColorTranslator writes known colours by name and others as #RRGGBB, so the alpha channel
        /// is not kept.
        /// </summary>
        public static string Convert2Xml(Color value) { return ColorTranslator.ToHtml(value); }
        public static Color ParseColor(string s) { return ColorTranslator.FromHtml(s); }

        /// <summary>
        /// Writes days.hours:minutes:seconds, for example 1.02:03:04 as "1.2:3:4". Fractions of a
        /// second are not written.
        /// </summary>
        public static string Convert2Xml(System.TimeSpan value) { return string.Format("{0}.{1}:{2}:{3}", value.Days, value.Hours, value.Minutes, value.Seconds); }
        public static System.TimeSpan ParseTimeSpan(string s)
        {
            // Parts fill days, hours, minutes and seconds from the left. So "1.2:3:4" gives 1 day
            // 2:03:04, while "2:30" reads as 2 days 30 hours.
            string[] dhms = s.Split('.', ':');
            return new System.TimeSpan(
                dhms.Length > 0 ? System.Convert.ToInt32(dhms[0]) : 0,
                dhms.Length > 1 ? System.Convert.ToInt32(dhms[1]) : 0,
                dhms.Length > 2 ? System.Convert.ToInt32(dhms[2]) : 0,
                dhms.Length > 3 ? System.Convert.ToInt32(dhms[3]) : 0
             );
        }
        #endregion

        #region Setting simple properties to XmlNode
        public static void AppendAttributeToNode(XmlNode node, string attributeName, string attributeValue)
        {
            // The node must belong to a document, since the attribute is created through
            // OwnerDocument.
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(attributeName);
            attribute.Value = attributeValue;
            node.Attributes.Append(attribute);
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, double attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, int attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, decimal attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, bool attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, Color attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        public static void AppendAttributeToNode(XmlNode node, string attributeName, System.TimeSpan attributeValue)
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }

        /// <summary>
        /// Enums and other convertible structs without a dedicated overload land here and are
        /// written with ToString.
        /// </summary>
        public static void AppendAttributeToNode<T>(XmlNode node, string attributeName, T attributeValue)
            where T : struct, System.IConvertible, System.IFormattable, System.IComparable
        {
            AppendAttributeToNode(node, attributeName, Convert2Xml(attributeValue));
        }
        #endregion

        public static string EscapeXmlTagName(string name)
        {
            string escapedName = name;
            // Spaces, inside or around the name, become underscores after trimming.
            escapedName = escapedName.Trim().Replace(" ", "_");
            char[] invalidChars = new char[] { '/', '+', '*', '=', '~', '!', '@', '#', '$', '%', '&', '(', ')', '[', ']', '{', '}', ':', ';', '?', '-', ' ', '.', ',', '<', '>', '\'', '\"', '\\', '|' };
            escapedName = escapedName.Replace('^', '_');
            // A listed character is replaced only when XmlConvert rejects it as a name character.
            // So '-' and '.' are kept, while '/', '@' or '(' become '_'.
            escapedName = new string(escapedName.Select(c => invalidChars.Contains(c) && !XmlConvert.IsNCNameChar(c) ? '_' : c).ToArray());

            // The first-character tests do not depend on c, so the Any call effectively asks
            // whether the name starts with a digit, 'x' or 'X', a non-letter, or a listed
            // character. For example, "1st" becomes "_1st" and "xml" becomes "_xml". An empty or
            // all-blank name throws here on escapedName[0].
            if (invalidChars.Any(c => ('0' <= escapedName[0] && escapedName[0] <= '9') | (char.ToLower(escapedName[0]) == 'x') | !char.IsLetter(escapedName[0]) | (c == escapedName[0])))
				escapedName = "_" + escapedName;

			return escapedName;
        }
    }
}
