/*
 * Supplies the choices for a 50-day simple moving average filter. They cover price below or above
 * SMA50 by set margins, price crossing SMA50, and SMA50 crossing, or sitting above or below, SMA20
 * and SMA200. The choices live in one static array of label-and-code pairs that Values returns
 * unchanged, with AnyValue first and as the default.
 */
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Keeps no per-instance state: every instance returns the same shared list, default and title.
    /// </summary>
    internal class FpSma50 : FilterParameter
    {
        /// <summary>
        /// Holds 26 entries, all with codes prefixed ta_sma50_. Codes pb and pa mean price below or
        /// above, with 10 to 50 appended when the label names that percentage. Code pc is a price
        /// cross, with a or b added for above or below. Codes cross20 and cross200 cover SMA50
        /// crossing SMA20 or SMA200, again with an optional a or b. Codes sa20, sb20, sa200 and
        /// sb200 cover SMA50 sitting above or below each. For example, the Price_30__above_SMA50
        /// label goes with ta_sma50_pa30.
        /// </summary>
        private static readonly FilterParameterValue[] Values000 = new[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_below_SMA50, "ta_sma50_pb"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_10__below_SMA50, "ta_sma50_pb10"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_20__below_SMA50, "ta_sma50_pb20"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_30__below_SMA50, "ta_sma50_pb30"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_40__below_SMA50, "ta_sma50_pb40"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_50__below_SMA50, "ta_sma50_pb50"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_above_SMA50, "ta_sma50_pa"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_10__above_SMA50, "ta_sma50_pa10"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_20__above_SMA50, "ta_sma50_pa20"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_30__above_SMA50, "ta_sma50_pa30"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_40__above_SMA50, "ta_sma50_pa40"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_50__above_SMA50, "ta_sma50_pa50"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_crossed_SMA50, "ta_sma50_pc"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_crossed_SMA50_above, "ta_sma50_pca"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_Price_crossed_SMA50_below, "ta_sma50_pcb"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20, "ta_sma50_cross20"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_above, "ta_sma50_cross20a"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_below, "ta_sma50_cross20b"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200, "ta_sma50_cross200"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_above, "ta_sma50_cross200a"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_below, "ta_sma50_cross200b"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_above_SMA20, "ta_sma50_sa20"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_below_SMA20, "ta_sma50_sb20"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_above_SMA200, "ta_sma50_sa200"),
            new FilterParameterValue(Resources.FP_50DaySimpleMovingAverage_SMA50_below_SMA200, "ta_sma50_sb200")
        };

        public override FilterParameterValue[] Values
        {
            // Returns the one static array, not a copy, so callers get the order above: below,
            // above, crosses, then relative positions.
            get { return Values000; }
        }

        public override FilterParameterValue DefaultValue
        {
            // Reads FilterParameterValue.AnyValue, as the array's first element does, so the
            // default is the head of the list.
            get { return FilterParameterValue.AnyValue; }
        }

        public override string DisplayName
        {
            // Takes the title text from the FP_50DaySimpleMovingAverage resource on every get
            // rather than caching it.
            get { return Resources.FP_50DaySimpleMovingAverage; }
        }
    }
}
