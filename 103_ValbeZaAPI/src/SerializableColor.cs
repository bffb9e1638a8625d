using System.Drawing;
using System.Runtime.CompilerServices;

namespace ValbeZa.API
{
	/// <summary>
	/// Return a <see cref="System.Drawing.Color"/> object from it's serialized string representation or vice versa.
	/// </summary>
    public static class SerializableColor
    {
        /// <summary>
        /// Converts <see cref="System.Drawing.Color" /> object to it's serialized String representation.
        /// </summary>
        /// <param name="color">
        /// The color that is to be serialized.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(Color color)
        {
            // No colour as an empty string (read back as Color.Empty); known and opaque colours in HTML form (name or
            // #RRGGBB); others as their ARGB number.
            if (color.IsEmpty)
                return string.Empty;
            if (color.IsKnownColor || color.A == 255)
                return ColorTranslator.ToHtml(color);
            return color.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts serialized string of <see cref="System.Drawing.Color" /> to it's equivalent 
        /// <see cref="System.Drawing.Color" /> object.
        /// </summary>
        /// <param name="colorStr">
        /// The serialized string representation of the <see cref="System.Drawing.Color" /> object. Can be a System or a KnownColor value
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color FromString(string colorStr)
        {
            // Null or an empty string gives Color.Empty.
            if (string.IsNullOrEmpty(colorStr))
                return Color.Empty;
            int argb;
            if (int.TryParse(colorStr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out argb))
                return Color.FromArgb(argb);
            return ColorTranslator.FromHtml(colorStr);
        }
    }
}
