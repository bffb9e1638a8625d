/*
 * Makes a new Font from an existing one with its style replaced by Bold or Regular, which drops
 * italic and underline. The caller owns the new Font.
 */
using System.Drawing;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Contains <see cref="Font"/> extensions.
    /// </summary>
    public static class FontEx
    {
        public static Font ToBold(this Font font)
        {
            return new Font(font, FontStyle.Bold);
        }

        public static Font ToUnBold(this Font font)
        {
            return new Font(font, FontStyle.Regular);
        }

    }
}
