using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

namespace ValbeZa.Plugins.Xml
{
    /// <summary>
    /// This class adds functionality to the fundamental Font class.
    /// </summary>
    [Serializable]
    public class XmlFont
    {
        private Font _XmlFont;

        public XmlFont() { }

        public XmlFont(Font font) { _XmlFont = font; }

        public XmlFont(string fontStr) { SetFontValue(fontStr); }

        // this overload is to enable both Deserialization (string) and SetFontValue assignment from font text
        private void SetFontValue(string a) { _XmlFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(a); }

		public static implicit operator Font(XmlFont x) { return x._XmlFont; }

		/// <summary>
		/// Invariant conversion keeps the stored font text the same on every culture.
		/// </summary>
		public static implicit operator string(XmlFont x) { return x == null ? null : TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(x._XmlFont); }

		/// <summary>
		/// A null Font maps to a null wrapper, so the attribute is left out.
		/// </summary>
		public static implicit operator XmlFont(Font f) { return f == null ? null : new XmlFont { _XmlFont = f }; }

		public static implicit operator XmlFont(string c) { return string.IsNullOrEmpty(c) ? null : new XmlFont(c); }

        /// <summary>
        /// Gets and sets the string value for the serialised Font value.
        /// </summary>
        [XmlAttribute]
        public string Value { get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_XmlFont); } set { SetFontValue(value); } }

        /// <summary>
        /// Fonts compare equal when their hashes and family names match. The hash uses style, point size and unit
        /// only, so the family name is compared separately.
        /// </summary>
        public override bool Equals(object obj)
        {
            XmlFont f = obj as XmlFont;
            return f != null && GetHashCode() == f.GetHashCode() && _XmlFont.Name == f._XmlFont.Name;
        }

        public override int GetHashCode()
        {
			int s = 17 ^ _XmlFont.Style.GetHashCode() ^ _XmlFont.SizeInPoints.GetHashCode();
			// The World unit is left out of the hash, so a World font hashes like one made only
			// from style and size.
			return  _XmlFont.Unit != GraphicsUnit.World ? s ^ _XmlFont.Unit.GetHashCode() : s;
		}
    }
}
