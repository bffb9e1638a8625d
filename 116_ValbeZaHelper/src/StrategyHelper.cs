using System.Drawing;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Helpers for what strategies and their shared data show.
    /// </summary>
    public static class StrategyHelper
    {
        /// <summary>
        /// The colour a symbol is written in over the back colour: black over a light colour, white over a dark one;
        /// with no back colour (empty or transparent) the theme's text colour, black on the white theme.
        /// </summary>
        public static Color CheckColorBrightness(Color backColor, bool isWhiteTheme)
        {
            if (backColor.A == 0)
                return isWhiteTheme ? Color.Black : Color.White;
            return backColor.IsDark() ? Color.White : Color.Black;
        }
    }
}
