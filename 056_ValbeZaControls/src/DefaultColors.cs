using System.Drawing;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Colours shared by the grids and the chart for values and lines drawn in the default scheme.
    /// </summary>
    public static class DefaultColors
    {
        public static readonly Color Red = Color.FromArgb(220, 20, 60);
    }
}
