/*
 * Names the chart bar types as string constants, so every caller that stores, compares or shows a
 * bar type uses one fixed text. Being const, the values are copied into callers when they compile.
 */
namespace ValbeZa.Plugins
{
    public static class BarTypes
    {
        public const string BarChart = "Bar Chart";
        public const string CandleChart = "Candle Chart";
        /// <summary>
        /// The doubled ampersand is part of the value, so any text matched against this constant
        /// must carry both characters.
        /// </summary>
        public const string PointAndFigure = "Point && Figure";
        public const string Renko = "Renko";
        public const string Kagi = "Kagi";
        public const string ThreeLineBreak = "Three Line Break";
        public const string EquiVolume = "EquiVolume";
        public const string EquiVolumeShadow = "EquiVolume Shadow";
        public const string CandleVolume = "Candle Volume";
        public const string HeikinAshi = "Heikin Ashi";
        public const string MountainChart = "Mountain Chart";
        public const string LineChart = "Line Chart";
        public const string OrderStream = "OrderStream";

        public static bool IsAllowedPriceStyle(string barType)
        {
            return true;
        }

        public static string ToFeature(string barType, bool isSafe = false)
        {
            return null;
        }
    }
}
