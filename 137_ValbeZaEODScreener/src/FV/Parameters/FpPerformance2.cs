/*
 * Provides the choice list for a second performance filter, covering price change today, over a
 * week, a month, a quarter, half a year, a year and year to date. All 78 choices are built once
 * into a static array of label-and-code pairs, and Values returns it unchanged. DefaultValue is
 * the AnyValue entry at the head of the list, and DisplayName comes from the Resources class. No
 * state is kept per instance.
 */
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Carries data only: it returns fixed choices, a default and a title, and computes nothing
    /// from them, so adding a choice means adding one pair to the array below.
    /// </summary>
    internal class FpPerformance2 : FilterParameter
    {
        /// <summary>
        /// Each code is ta_perf2_ plus a period key plus a threshold. The keys are d for today, 1w
        /// for the week, 4w for the month, 13w for the quarter, 26w for the half year, 52w for the
        /// year and ytd for year to date. A trailing u or o follows the threshold number, and up
        /// and down entries use those words instead of a number. For example, the Month_m50_ label
        /// is paired with ta_perf2_4w50u, and Year_p50_ with ta_perf2_52w50o. A new entry should
        /// follow the same key and suffix pattern as its neighbours.
        /// </summary>
        private static readonly FilterParameterValue[] Values000 = new[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_Performance_Today_Up, "ta_perf2_dup"),
            new FilterParameterValue(Resources.FP_Performance_Today_Down, "ta_perf2_ddown"),
            new FilterParameterValue(Resources.FP_Performance_Today__15_, "ta_perf2_d15u"),
            new FilterParameterValue(Resources.FP_Performance_Today__10_, "ta_perf2_d10u"),
            new FilterParameterValue(Resources.FP_Performance_Today_m5_, "ta_perf2_d5u"),
            new FilterParameterValue(Resources.FP_Performance_Today_p5_, "ta_perf2_d5o"),
            new FilterParameterValue(Resources.FP_Performance_Today_p10_, "ta_perf2_d10o"),
            new FilterParameterValue(Resources.FP_Performance_Today__p15_, "ta_perf2_d15o"),
            new FilterParameterValue(Resources.FP_Performance_Week_m30_, "ta_perf2_1w30u"),
            new FilterParameterValue(Resources.FP_Performance_Week_m20_, "ta_perf2_1w20u"),
            new FilterParameterValue(Resources.FP_Performance_Week_m10_, "ta_perf2_1w10u"),
            new FilterParameterValue(Resources.FP_Performance_Week_Down, "ta_perf2_1wdown"),
            new FilterParameterValue(Resources.FP_Performance_Week_Up, "ta_perf2_1wup"),
            new FilterParameterValue(Resources.FP_Performance_Week_p10_, "ta_perf2_1w10o"),
            new FilterParameterValue(Resources.FP_Performance_Week_p20_, "ta_perf2_1w20o"),
            new FilterParameterValue(Resources.FP_Performance_Week_p30_, "ta_perf2_1w30o"),
            new FilterParameterValue(Resources.FP_Performance_Month_m50_, "ta_perf2_4w50u"),
            new FilterParameterValue(Resources.FP_Performance_Month_m30_, "ta_perf2_4w30u"),
            new FilterParameterValue(Resources.FP_Performance_Month_m20_, "ta_perf2_4w20u"),
            new FilterParameterValue(Resources.FP_Performance_Month_m10_, "ta_perf2_4w10u"),
            new FilterParameterValue(Resources.FP_Performance_Month_Down, "ta_perf2_4wdown"),
            new FilterParameterValue(Resources.FP_Performance_Month_Up, "ta_perf2_4wup"),
            new FilterParameterValue(Resources.FP_Performance_Month_p10_, "ta_perf2_4w10o"),
            new FilterParameterValue(Resources.FP_Performance_Month_p20_, "ta_perf2_4w20o"),
            new FilterParameterValue(Resources.FP_Performance_Month_p30_, "ta_perf2_4w30o"),
            new FilterParameterValue(Resources.FP_Performance_Month_p50_, "ta_perf2_4w50o"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_m50_, "ta_perf2_13w50u"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_m30_, "ta_perf2_13w30u"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_m20_, "ta_perf2_13w20u"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_m10_, "ta_perf2_13w10u"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_Down, "ta_perf2_13wdown"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_Up, "ta_perf2_13wup"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_p10_, "ta_perf2_13w10o"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_p20_, "ta_perf2_13w20o"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_p30_, "ta_perf2_13w30o"),
            new FilterParameterValue(Resources.FP_Performance_Quarter_p50_, "ta_perf2_13w50o"),
            new FilterParameterValue(Resources.FP_Performance_Half_m75_, "ta_perf2_26w75u"),
            new FilterParameterValue(Resources.FP_Performance_Half_m50_, "ta_perf2_26w50u"),
            new FilterParameterValue(Resources.FP_Performance_Half_m30_, "ta_perf2_26w30u"),
            new FilterParameterValue(Resources.FP_Performance_Half_m20_, "ta_perf2_26w20u"),
            new FilterParameterValue(Resources.FP_Performance_Half_m10_, "ta_perf2_26w10u"),
            new FilterParameterValue(Resources.FP_Performance_Half_Down, "ta_perf2_26wdown"),
            new FilterParameterValue(Resources.FP_Performance_Half_Up, "ta_perf2_26wup"),
            new FilterParameterValue(Resources.FP_Performance_Half_p10_, "ta_perf2_26w10o"),
            new FilterParameterValue(Resources.FP_Performance_Half_p20_, "ta_perf2_26w20o"),
            new FilterParameterValue(Resources.FP_Performance_Half_p30_, "ta_perf2_26w30o"),
            new FilterParameterValue(Resources.FP_Performance_Half_p50_, "ta_perf2_26w50o"),
            new FilterParameterValue(Resources.FP_Performance_Half_p100_, "ta_perf2_26w100o"),
            new FilterParameterValue(Resources.FP_Performance_Year_m75_, "ta_perf2_52w75u"),
            new FilterParameterValue(Resources.FP_Performance_Year_m50_, "ta_perf2_52w50u"),
            new FilterParameterValue(Resources.FP_Performance_Year_m30_, "ta_perf2_52w30u"),
            new FilterParameterValue(Resources.FP_Performance_Year__20_, "ta_perf2_52w20u"),
            new FilterParameterValue(Resources.FP_Performance_Year__10_, "ta_perf2_52w10u"),
            new FilterParameterValue(Resources.FP_Performance_Year_Down, "ta_perf2_52wdown"),
            new FilterParameterValue(Resources.FP_Performance_Year_Up, "ta_perf2_52wup"),
            new FilterParameterValue(Resources.FP_Performance_Year_p10_, "ta_perf2_52w10o"),
            new FilterParameterValue(Resources.FP_Performance_Year_p20_, "ta_perf2_52w20o"),
            new FilterParameterValue(Resources.FP_Performance_Year_p30_, "ta_perf2_52w30o"),
            new FilterParameterValue(Resources.FP_Performance_Year_p50_, "ta_perf2_52w50o"),
            new FilterParameterValue(Resources.FP_Performance_Year__100_, "ta_perf2_52w100o"),
            new FilterParameterValue(Resources.FP_Performance_Year__200_, "ta_perf2_52w200o"),
            new FilterParameterValue(Resources.FP_Performance_Year__300_, "ta_perf2_52w300o"),
            new FilterParameterValue(Resources.FP_Performance_Year__500_, "ta_perf2_52w500o"),
            new FilterParameterValue(Resources.FP_Performance_YTD__75_, "ta_perf2_ytd75u"),
            new FilterParameterValue(Resources.FP_Performance_YTD__50_, "ta_perf2_ytd50u"),
            new FilterParameterValue(Resources.FP_Performance_YTD__30_, "ta_perf2_ytd30u"),
            new FilterParameterValue(Resources.FP_Performance_YTD__20_, "ta_perf2_ytd20u"),
            new FilterParameterValue(Resources.FP_Performance_YTD__10_, "ta_perf2_ytd10u"),
            new FilterParameterValue(Resources.FP_Performance_YTD__5_, "ta_perf2_ytd5u"),
            new FilterParameterValue(Resources.FP_Performance_YTD_Down, "ta_perf2_ytddown"),
            new FilterParameterValue(Resources.FP_Performance_YTD_Up, "ta_perf2_ytdup"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p5_, "ta_perf2_ytd5o"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p10_, "ta_perf2_ytd10o"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p20_, "ta_perf2_ytd20o"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p30_, "ta_perf2_ytd30o"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p50_, "ta_perf2_ytd50o"),
            new FilterParameterValue(Resources.FP_Performance_YTD_p100_, "ta_perf2_ytd100o")
        };

        /// <summary>
        /// The array runs period by period in the sequence above. Today lists up and down first,
        /// then 15u, 10u, 5u, 5o, 10o, 15o. Every later group runs from its largest under threshold
        /// through down and up to its largest over one; the week, for instance, goes 30u, 20u, 10u,
        /// down, up, 10o, 20o, 30o. The groups hold 8, 8, 10, 10, 12, 15 and 14 entries, so with
        /// AnyValue the array has 78.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            // Hands back the static array itself, so every instance and every call share it and
            // see that exact order.
            get { return Values000; }
        }

        public override FilterParameterValue DefaultValue
        {
            // Reads FilterParameterValue.AnyValue, as the array's first entry does, so the default
            // matches the head of the list.
            get { return FilterParameterValue.AnyValue; }
        }

        public override string DisplayName
        {
            // Looked up through the Resources class on each get rather than stored in a field.
            get { return Resources.FP_Performance2; }
        }
    }
}
