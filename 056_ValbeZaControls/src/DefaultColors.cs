using System.Drawing;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Colours shared by the grids and the chart for values and lines drawn in the default scheme.
    /// </summary>
    public static class DefaultColors
    {
        public static readonly Color Red = Color.FromArgb(220, 20, 60);
        public static readonly Color Green = Color.FromArgb(34, 139, 34);
        public static readonly Color DarkBlack = Color.FromArgb(32, 32, 32);
        public static readonly Color LightGray = Color.FromArgb(211, 211, 211);
    }
}
