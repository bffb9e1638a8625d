using System;

namespace ValbeZa.API
{
    /// <summary>
    /// Number helpers of the price scale.
    /// </summary>
    internal static class MathUtils
    {
        /// <summary>
        /// Count of decimal digits a price needs to show the given tick size (0.25 gives 2).
        /// </summary>
        public static int GetScaleFromTickSize(double tickSize)
        {
            int digits = 0;
            while (digits < 10 && Math.Abs(tickSize - Math.Round(tickSize, digits)) > 1e-10)
                digits++;
            return digits;
        }
    }
}
