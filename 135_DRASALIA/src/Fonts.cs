using System.Drawing;

namespace DRASALIA
{
    /// <summary>
    /// Fonts of the chart's labels and text objects.
    /// </summary>
    public static class Fonts
    {
        public static readonly Font ChartFont = new Font(Definitions.DefaultFontAmbient, 8.25f);
        public static readonly Font ChartLabelsFont = new Font(Definitions.DefaultFontAmbient, 7.5f);
    }

    public static class Definitions
    {
        public static readonly FontFamily DefaultFontAmbient = FontFamily.GenericSansSerif;
    }
}
