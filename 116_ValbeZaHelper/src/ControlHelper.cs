using System;
using System.Drawing;

namespace ValbeZa.Helper
{
    public static class ControlHelper
    {
        private const int DefaultDelta = 30;

        public static Color DarkerColor(Color color)
        {
            return DarkerColor(color, DefaultDelta);
        }

        /// <summary>
        /// Takes delta off each channel (clamped at 0); alpha stays.
        /// </summary>
        public static Color DarkerColor(Color color, int delta)
        {
            return LighterColor(color, -delta);
        }

        public static Color LighterColor(Color color)
        {
            return LighterColor(color, DefaultDelta);
        }

        /// <summary>
        /// Adds delta to each channel (clamped at 255); alpha stays.
        /// </summary>
        public static Color LighterColor(Color color, int delta)
        {
            return Color.FromArgb(color.A, Clamp(color.R + delta), Clamp(color.G + delta), Clamp(color.B + delta));
        }

        private static int Clamp(int value)
        {
            return Math.Max(0, Math.Min(255, value));
        }
    }
}
