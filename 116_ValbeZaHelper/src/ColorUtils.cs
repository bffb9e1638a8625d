using System;
using System.Drawing;
using System.Linq;

namespace ValbeZa.Helper
{
    public static class ColorUtils
    {
        /// <summary>
        /// Mean of each channel, alpha included; no colours give Color.Empty.
        /// </summary>
        public static Color CalculateAverage(params Color[] colors)
        {
            if (colors == null || colors.Length == 0)
                return Color.Empty;

            return Color.FromArgb(
                (int)Math.Round(colors.Average(c => c.A)),
                (int)Math.Round(colors.Average(c => c.R)),
                (int)Math.Round(colors.Average(c => c.G)),
                (int)Math.Round(colors.Average(c => c.B)));
        }

        /// <summary>
        /// amount 1 gives color, 0 gives backColor.
        /// </summary>
        public static Color Blend(Color color, Color backColor, double amount)
        {
            return Color.FromArgb(
                Mix(color.A, backColor.A, amount),
                Mix(color.R, backColor.R, amount),
                Mix(color.G, backColor.G, amount),
                Mix(color.B, backColor.B, amount));
        }

        private static int Mix(byte value, byte backValue, double amount)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(255, value * amount + backValue * (1 - amount))));
        }
    }
}
