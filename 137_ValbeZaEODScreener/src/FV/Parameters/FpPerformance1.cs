/*
 * Supplies the price-performance filter parameter as one flat list of 78 choices grouped by time
 * period, each pairing a Resources label with a code string. The list is a static array,
 * initialized once on first use of the type and shared by every instance. Values returns that
 * array, DefaultValue returns its first element (AnyValue) through Values, and DisplayName returns
 * a label fetched from Resources on each call. No other state exists, so callers can use the
 * properties in any order.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    #region using

    using System.Windows.Forms;

    using Plugins;
    using ValbeZa.EODScreener.Properties;

    #endregion

    /// <summary>
    /// Period groups follow AnyValue at index 0 and can be told apart by the token after ta_perf_:
    /// d holds indices 1-8, 1w 9-16, 4w 17-26, 13w 27-36, 26w 37-48, 52w 49-63 and ytd 64-77. For
    /// example, Values[17] carries ta_perf_4w50u and Values[63] carries ta_perf_52w500o. Every
    /// group except d runs from its largest u threshold downward, then down, up, and then o
    /// thresholds rising. The d group starts with dup and ddown and then goes 15u, 10u, 5u, 5o,
    /// 10o, 15o.
    /// </summary>
    internal class FpPerformance1 : FilterParameter
    {
        /// <summary>
        /// Static readonly fixes the array reference but not its elements. All Resources lookups
        /// for these 78 labels happen once, during type initialization, so they keep the text
        /// returned at that moment. Adding, removing or reordering entries shifts the index ranges
        /// of every later group; putting anything before AnyValue also changes DefaultValue.
        /// </summary>
        private static readonly FilterParameterValue[] values = new[] { FilterParameterValue.AnyValue
                                ,new FilterParameterValue(Resources.FP_Performance_Today_Up, "ta_perf_dup")
                                ,new FilterParameterValue(Resources.FP_Performance_Today_Down, "ta_perf_ddown")
                                ,new FilterParameterValue(Resources.FP_Performance_Today__15_, "ta_perf_d15u")
                                ,new FilterParameterValue(Resources.FP_Performance_Today__10_, "ta_perf_d10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Today_m5_, "ta_perf_d5u")
                                ,new FilterParameterValue(Resources.FP_Performance_Today_p5_, "ta_perf_d5o")
                                ,new FilterParameterValue(Resources.FP_Performance_Today_p10_, "ta_perf_d10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Today__p15_, "ta_perf_d15o")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_m30_, "ta_perf_1w30u")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_m20_, "ta_perf_1w20u")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_m10_, "ta_perf_1w10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_Down, "ta_perf_1wdown")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_Up, "ta_perf_1wup")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_p10_, "ta_perf_1w10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_p20_, "ta_perf_1w20o")
                                ,new FilterParameterValue(Resources.FP_Performance_Week_p30_, "ta_perf_1w30o")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_m50_, "ta_perf_4w50u")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_m30_, "ta_perf_4w30u")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_m20_, "ta_perf_4w20u")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_m10_, "ta_perf_4w10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_Down, "ta_perf_4wdown")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_Up, "ta_perf_4wup")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_p10_, "ta_perf_4w10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_p20_, "ta_perf_4w20o")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_p30_, "ta_perf_4w30o")
                                ,new FilterParameterValue(Resources.FP_Performance_Month_p50_, "ta_perf_4w50o")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_m50_, "ta_perf_13w50u")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_m30_, "ta_perf_13w30u")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_m20_, "ta_perf_13w20u")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_m10_, "ta_perf_13w10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_Down, "ta_perf_13wdown")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_Up, "ta_perf_13wup")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_p10_, "ta_perf_13w10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_p20_, "ta_perf_13w20o")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_p30_, "ta_perf_13w30o")
                                ,new FilterParameterValue(Resources.FP_Performance_Quarter_p50_, "ta_perf_13w50o")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_m75_, "ta_perf_26w75u")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_m50_, "ta_perf_26w50u")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_m30_, "ta_perf_26w30u")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_m20_, "ta_perf_26w20u")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_m10_, "ta_perf_26w10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_Down, "ta_perf_26wdown")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_Up, "ta_perf_26wup")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_p10_, "ta_perf_26w10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_p20_, "ta_perf_26w20o")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_p30_, "ta_perf_26w30o")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_p50_, "ta_perf_26w50o")
                                ,new FilterParameterValue(Resources.FP_Performance_Half_p100_, "ta_perf_26w100o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_m75_, "ta_perf_52w75u")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_m50_, "ta_perf_52w50u")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_m30_, "ta_perf_52w30u")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__20_, "ta_perf_52w20u")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__10_, "ta_perf_52w10u")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_Down, "ta_perf_52wdown")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_Up, "ta_perf_52wup")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_p10_, "ta_perf_52w10o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_p20_, "ta_perf_52w20o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_p30_, "ta_perf_52w30o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year_p50_, "ta_perf_52w50o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__100_, "ta_perf_52w100o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__200_, "ta_perf_52w200o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__300_, "ta_perf_52w300o")
                                ,new FilterParameterValue(Resources.FP_Performance_Year__500_, "ta_perf_52w500o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__75_, "ta_perf_ytd75u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__50_, "ta_perf_ytd50u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__30_, "ta_perf_ytd30u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__20_, "ta_perf_ytd20u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__10_, "ta_perf_ytd10u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD__5_, "ta_perf_ytd5u")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_Down, "ta_perf_ytddown")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_Up, "ta_perf_ytdup")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p5_, "ta_perf_ytd5o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p10_, "ta_perf_ytd10o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p20_, "ta_perf_ytd20o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p30_, "ta_perf_ytd30o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p50_, "ta_perf_ytd50o")
                                ,new FilterParameterValue(Resources.FP_Performance_YTD_p100_, "ta_perf_ytd100o")
                       };

        #region Override Methods

        /// <summary>
        /// The returned reference is the static field itself, so every instance, and DefaultValue,
        /// sees the same 78 elements; an element assignment through this property would therefore
        /// be visible everywhere.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                // No copy or filtering is done here; the full list, AnyValue included, goes to the
                // caller unchanged.
                return values;
            }
        }

        /// <summary>
        /// Chosen by position rather than by checking for AnyValue; it yields AnyValue only because
        /// the initializer lists it first.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            // Reads through the virtual Values property instead of the field, so a subclass that
            // overrode Values would also change this default.
            get { return Values[0]; }
        }

        public override string DisplayName
        {
            // Fetched from Resources on every call, unlike the choice labels, which were captured
            // once when the static array was initialized.
            get { return Resources.FP_Performance; }
        }

        #endregion
    }
}
