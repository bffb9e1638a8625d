using System;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Price arithmetic shared by the indicators.
    /// </summary>
    public static class StockCalculator
    {
        /// <summary>
        /// Rounds away the floating-point noise that sums and differences of prices leave
        /// (e.g. 0.30000000000000004 becomes 0.3).
        /// </summary>
        public static double advancedRoundingStrong(double value)
        {
            return Math.Round(value, 8, MidpointRounding.AwayFromZero);
        }
    }
}
