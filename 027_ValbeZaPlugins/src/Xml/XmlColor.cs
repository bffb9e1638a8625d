using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

namespace ValbeZa.Plugins.Xml
{
    /// <summary>
    /// This class adds functionality to the fundamental Color class.
    /// </summary>
    [Serializable]
    public class XmlColor
    {
        private Color _XmlColor;

        public XmlColor() { }

        public XmlColor(Color color) { _XmlColor = color; }

        public XmlColor(string colorStr) { SetColorValue(colorStr); }

        // this overload is to enable both Deserialization (string) and SetColorValue assignment from color code
        private void SetColorValue(string a) { _XmlColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(a); }

		public static implicit operator Color(XmlColor x) { return x._XmlColor; }

		/// <summary>
		/// Invariant conversion keeps the stored text the same on every culture.
		/// </summary>
		public static implicit operator string(XmlColor x) { return x == null ? null : TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(x._XmlColor); }

		/// <summary>
		/// The default Color maps to null, so an unset colour is left out rather than serialized.
		/// </summary>
		public static implicit operator XmlColor(Color c) { return c.Equals(default(Color)) ? null : new XmlColor { _XmlColor = c }; }

		/// <summary>
		/// Null or empty text gives a null XmlColor instead of a parse attempt.
		/// </summary>
		public static implicit operator XmlColor(string c) { return string.IsNullOrEmpty(c) ? null : new XmlColor(c); }

        /// <summary>
        /// Gets and sets the string value for the serialised Color value.
        /// </summary>
        [XmlAttribute]
        public string Value { get { return this; } set { SetColorValue(value); } }
    }
}
