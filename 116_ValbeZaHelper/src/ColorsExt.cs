/*
 * Extension and static helpers for System.Drawing.Color: channel tests, a brightness measure and
 * the light/dark checks built on it, alpha changes, and hex or rgba text. The remaining members
 * pass their arguments straight to ControlHelper, GlobalHelper, ColorUtils or XmlHelper and return
 * what those give back. No member keeps state.
 */
using System;
using System.Drawing;

using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class ColorsExt
    {
        /// <summary>
        /// Checks the four channel values, so any color with all channels zero counts, whatever its
        /// name.
        /// </summary>
        public static bool IsEmpty(this Color color)
        {
            return color.A == 0
                && color.R == 0
                && color.G == 0
                && color.B == 0;
        }

        public static Color GetDarker(this Color color)
        {
            return ControlHelper.DarkerColor(color);
        }

        public static Color GetDarker(this Color color, int delta)
        {
            return ControlHelper.DarkerColor(color, delta);
        }

        public static Color GetLighter(this Color color)
        {
            return ControlHelper.LighterColor(color);
        }

        public static Color GetLighter(this Color color, int delta)
        {
            return ControlHelper.LighterColor(color, delta);
        }

        /// <summary>
        /// Weighted root of squared channels; the weights sum to 1, so the result runs from 0 to
        /// 255 and alpha is ignored. Pure red (255,0,0): sqrt(65025 × 0.299) ≈ 139.4.
        /// </summary>
        public static float GetPerceivedBrightness(this Color color)
        {
            return (float)Math.Sqrt(
                color.R * color.R * .299f +
                color.G * color.G * .587f +
                color.B * color.B * .114f);
        }

        /// <summary>
        /// With the 130 threshold, pure red at about 139.4 counts as light.
        /// </summary>
        public static bool IsLight(this Color color)
        {
            return color.GetPerceivedBrightness() > 130;
        }

        public static bool IsDark(this Color color)
        {
            // A brightness of exactly 130 is neither light nor dark.
            return color.GetPerceivedBrightness() < 130;
        }

        /// <summary>
        /// Black, white and every equal-channel color count as gray, and alpha is ignored.
        /// </summary>
        public static bool IsGray(this Color color)
        {
            return color.R == color.G && color.B == color.R;
        }

        /// <summary>
        /// Returns color unchanged when its lightness differs from main's or
        /// GlobalHelper.IsSystemBorder accepts it. Otherwise both are on the same side and the
        /// inverted color is returned.
        /// </summary>
        public static Color MakeInvertIfNeed(this Color main, Color color)
        {
            if (main.IsLight() != color.IsLight() || GlobalHelper.IsSystemBorder(color))
                return color;
            return color.Invert();
        }

        public static Color GetForegroundColor(this Color backColor)
        {
            // Uses IsLight, so a brightness of exactly 130 gets white text.
            return backColor.IsLight() ? Color.Black : Color.White;
        }

        public static Color RemoveTransparency(this Color color)
        {
            return Color.FromArgb(255, color);
        }

        /// <summary>
        /// Alpha values 0 to 4 count as invisible.
        /// </summary>
        public static bool IsVisible(this Color color)
        {
            return color.A >= 5;
        }

        public static bool IsBlack(this Color color)
        {
            return color.R == 0 && color.G == 0 && color.B == 0;
        }

        public static bool IsWhite(this Color color)
        {
            return color.R == 255 && color.G == 255 && color.B == 255;
        }

        /// <summary>
        /// Compares packed ARGB values only, so a named color equals an unnamed one with the same
        /// channels.
        /// </summary>
        public static bool EqualsArgb(this Color color, Color otherColor)
        {
            return color.ToArgb() == otherColor.ToArgb();
        }

        public static bool EqualsWithoutAlpha(this Color color, Color otherColor)
        {
            return color.RemoveTransparency().ToArgb() == otherColor.RemoveTransparency().ToArgb();
        }

        public static Color SetAlpha(this Color color, byte alpha)
        {
            return Color.FromArgb(alpha, color);
        }

        public static Color FromHsl(byte hue, byte saturation, byte luminance)
        {
            return GlobalHelper.FromHsl(hue, saturation, luminance);
        }

        public static Color FromHsl(double hue, double saturation, double luminance)
        {
            return GlobalHelper.FromHsl(hue, saturation, luminance);
        }

        public static Color CalculateAverage(params Color[] colors)
        {
            return ColorUtils.CalculateAverage(colors);
        }

        public static Color Blend(this Color color, Color backColor, double amount)
        {
            return ColorUtils.Blend(color, backColor, amount);
        }

        public static Color Invert(this Color color)
        {
            return GlobalHelper.InvertColor(color);
        }

        public static Color ToGray(this Color color)
        {
            return GlobalHelper.ToGray(color);
        }

        public static String ToHexString(this Color c)
        {
            // Uppercase RGB with alpha dropped, e.g. (255,128,0) gives "0xFF8000".
            return "0x" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        public static Color FromHexString(String colorStr)
        {
            return XmlHelper.ParseColor(colorStr);
        }

        public static String ToHtmlRgbString(this Color c)
        {
            // Alpha is written as its 0–255 byte, e.g. "rgba(255, 0, 0, 128)".
            return "rgba(" + c.R + ", " + c.G + ", " + c.B + ", " + c.A + ")";
        }
    }
}
