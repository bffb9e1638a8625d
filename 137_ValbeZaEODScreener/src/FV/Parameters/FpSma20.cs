/*
 * Supplies the 20-day simple moving average filter parameter as a fixed list of choices, each
 * pairing a Resources label with a code string. The list lives in a static array that is built
 * once on first use of the type and shared by all instances. Values exposes that array,
 * DefaultValue takes its first element through Values, and DisplayName returns a Resources label
 * read on each call.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    #region using

    using System.Windows.Forms;

    using Plugins;
    using ValbeZa.EODScreener.Properties;

    #endregion

    /// <summary>
    /// Holds no instance state; all behavior comes from the three overridden FilterParameter
    /// properties, so every instance offers identical choices.
    /// </summary>
    internal class FpSma20 : FilterParameter
    {
        /// <summary>
        /// 26 entries: AnyValue, then pb and pb10 to pb50, pa and pa10 to pa50, the pc, pca and pcb
        /// crossings, cross50 with its a and b variants, cross200 with its a and b variants, and
        /// finally sa50, sb50, sa200 and sb200. The labels are read from Resources once, when this
        /// array is initialized. AnyValue must remain at index 0 for DefaultValue to keep returning
        /// it, and inserting entries shifts the position of every later one.
        /// </summary>
        private static readonly FilterParameterValue[] values = new[] { FilterParameterValue.AnyValue
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_below_SMA20,"ta_sma20_pb")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_10__below_SMA20,"ta_sma20_pb10")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_20__below_SMA20,"ta_sma20_pb20")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_30__below_SMA20,"ta_sma20_pb30")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_40__below_SMA20,"ta_sma20_pb40")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_50__below_SMA20,"ta_sma20_pb50")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_above_SMA20,"ta_sma20_pa")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_10__above_SMA20,"ta_sma20_pa10")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_20__above_SMA20,"ta_sma20_pa20")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_30__above_SMA20,"ta_sma20_pa30")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_40__above_SMA20,"ta_sma20_pa40")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_50__above_SMA20,"ta_sma20_pa50")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_crossed_SMA20,"ta_sma20_pc")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_crossed_SMA20_above,"ta_sma20_pca")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_Price_crossed_SMA20_below,"ta_sma20_pcb")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50,"ta_sma20_cross50")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_above,"ta_sma20_cross50a")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_below,"ta_sma20_cross50b")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200,"ta_sma20_cross200")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_above,"ta_sma20_cross200a")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_below,"ta_sma20_cross200b")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_above_SMA50,"ta_sma20_sa50")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_below_SMA50,"ta_sma20_sb50")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_above_SMA200,"ta_sma20_sa200")
                                ,new FilterParameterValue(Resources.FP_20DaySimpleMovingAverage_SMA20_below_SMA200,"ta_sma20_sb200") };

        #region Override Methods

        /// <summary>
        /// Returns the shared static array by reference; no copy is made, so an element write
        /// through it would affect every instance.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            // Element 0 of Values, which is AnyValue with the current ordering; it goes through
            // the virtual property, not the field.
            get { return Values[0]; }
        }

        public override string DisplayName
        {
            // Looked up in Resources on each access, unlike the choice labels, which are fixed
            // when the static array is built.
            get { return Resources.FP_20DaySimpleMovingAverage; }
        }

        #endregion
    }
}
