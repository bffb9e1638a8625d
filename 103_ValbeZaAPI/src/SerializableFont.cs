using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.API
{
    /// <summary>
    /// A serializable wrapper for the <see cref="System.Drawing.Font" /> class with a <seealso cref="ToFont(SerializableFont)" /> 
    /// and <seealso cref="FromFont" /> methods.
    /// </summary>
    public class SerializableFont
    {
        #region Private Variables

        /// <summary>
        /// This static converter and the default font below are created once, when the type is
        /// first used. All instances share them.
        /// </summary>
        private static readonly FontConverter FontConvert = new FontConverter();
        private static readonly Font DefaultFont = new Font("MS Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point);
        /// <summary>
        /// The constructor never assigns these instance fields, so each keeps its type default.
        /// Only Style and GraphicsUnit read them.
        /// </summary>
        private FontFamily mFontFamily;
        private float mSize;
        private FontStyle mStyle;
        private GraphicsUnit mUnit;
        private byte mGdiCharset;

        #endregion

        /// <summary>
        /// Converts <see cref="System.Drawing.Font"/> object to it's serialized String representation.
        /// </summary>
        /// <param name="font">
        /// The font that is to be serialized.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(Font font)
        {
            // The converter's culture-invariant text (family, size with unit, style); null for no font.
            return font == null ? null : FontConvert.ConvertToInvariantString(font);
        }

        /// <summary>
        /// Converts a serialized string of <see cref="System.Drawing.Font"/> object 
        /// to it's equivalent <see cref="System.Drawing.Font"/> object.
        /// </summary>
        /// <param name="fontStr">
        /// The serialized string representation of the <see cref="System.Drawing.Font"/>.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Font FromString(string fontStr)
        {
            // Null or an empty string gives no font, so callers keep their own default.
            return string.IsNullOrEmpty(fontStr) ? null : (Font)FontConvert.ConvertFromInvariantString(fontStr);
        }

        /// <summary>
        /// Returns the <see cref="SerializableFont" /> equivalent of the specified 
        /// <see cref="System.Drawing.Font"/>.
        /// </summary>
        /// <param name="font">
        /// The <see cref="System.Drawing.Font"/> to convert.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SerializableFont FromFont(Font font)
        {
            // This returns null for every font. ToFont below therefore receives null when given
            // this result.
            return null;
        }

        /// <summary>
        /// Returns the <see cref="System.Drawing.Font"/> equivalent of the specified 
        /// <see cref="SerializableFont" />.
        /// </summary>
        /// <param name="sFont">
        /// The <see cref="SerializableFont" /> to convert.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Font ToFont(SerializableFont sFont)
        {
            // This returns null, not DefaultFont, even when sFont is null.
            return null;
        }

        /// <summary>
        /// Gets or sets the name of the font of this <see cref="SerializableFont"/>
        /// </summary>
        [XmlAttribute]
        public FontFamily FontFamily { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or Sets the size of this <see cref="SerializableFont"/>.
        /// </summary>
        [XmlAttribute]
        public float Size { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0f; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
        /// Gets or Sets the Style information of this <see cref="SerializableFont"/>.
        /// </summary>
        [XmlAttribute]
        public FontStyle Style { [MethodImpl(MethodImplOptions.NoInlining)] get { return mStyle; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the unit of measure of this <see cref="SerializableFont"/>.
        /// </summary>
        [XmlAttribute]
        public GraphicsUnit GraphicsUnit { [MethodImpl(MethodImplOptions.NoInlining)] get { return mUnit; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
        /// Returns the GDI character set that corresponds to this <see cref="SerializableFont"/>.
        /// </summary>
        [XmlAttribute]
        public byte GdiCharSet { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Default Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public SerializableFont() {}
    }
}
