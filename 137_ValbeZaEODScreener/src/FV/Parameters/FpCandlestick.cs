/*
 * Defines the candlestick pattern filter as a fixed list of choices, each pairing a resource label
 * with a code string. The any-value entry comes first and is also the default.
 */
using ValbeZa.API;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpCandlestick : FilterParameter
    {
        /// <summary>
        /// Static, so every instance shares this one array of twelve entries: the any-value entry
        /// followed by eleven patterns.
        /// </summary>
        private static readonly FilterParameterValue[] TaCandlestickFpValues =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Long_Lower_Shadow, "ta_candlestick_lls"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Long_Upper_Shadow, "ta_candlestick_lus"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Hammer, "ta_candlestick_h"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Inverted_Hammer, "ta_candlestick_ih"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Spinning_Top_White, "ta_candlestick_stw"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Spinning_Top_Black, "ta_candlestick_stb"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Doji, "ta_candlestick_d"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Dragonfly_Doji, "ta_candlestick_dd"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Gravestone_Doji, "ta_candlestick_gd"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Marubozu_White, "ta_candlestick_mw"),
            new FilterParameterValue(Properties.Resources.FP_Candlestick_Marubozu_Black, "ta_candlestick_mb"),
        };

        public override FilterParameterValue[] Values { get { return TaCandlestickFpValues; } }

        /// <summary>
        /// Reset in FilterParametersGroup assigns this value, which is also the first entry of
        /// Values, so a reset parameter matches the first choice in the list.
        /// </summary>
        public override FilterParameterValue DefaultValue { get { return FilterParameterValue.AnyValue; } }

        public override string DisplayName { get { return Properties.Resources.FP_Candlestick; } }
    }
}
