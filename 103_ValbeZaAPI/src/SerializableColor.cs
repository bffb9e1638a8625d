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
            // This returns null for every colour, including Color.Empty.
            return null;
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
            // This returns default(Color), which is Color.Empty, for any input, including null or
            // an empty string.
            return default(Color);
        }
    }
}
