/*
 * Provides a FilterParameter offering sixteen fixed choices: AnyValue plus fifteen entries, each
 * pairing a localized label with a literal "earningsdate_" code string such as
 * "earningsdate_nextweek". The table is built once in the static constructor and shared by all
 * instances through Values. DefaultValue picks its first slot.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpEarningsDate : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        /// <summary>
        /// Reads slot 0 of the shared table, which the static constructor fills with AnyValue.
        /// Moving another entry to index 0 would change the default for every user of this
        /// parameter.
        /// </summary>
        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_FundamentalsEarningsRelease;

        public FpEarningsDate()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpEarningsDate()
        {
            // Length 16 covers indexes 0 through 15. An extra slot would stay null, and a missing
            // one would make the static constructor throw, after which the type cannot be used.
            FilterParameterValue[] values = new FilterParameterValue[16];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_EarningsDate_Today, "earningsdate_today");
            values[2] = new FilterParameterValue(Resources.FP_EarningsDate_Today_Before_Market_Open, "earningsdate_todaybefore");
            values[3] = new FilterParameterValue(Resources.FP_EarningsDate_Today_After_Market_Close, "earningsdate_todayafter");
            values[4] = new FilterParameterValue(Resources.FP_EarningsDate_Tomorrow, "earningsdate_tomorrow");
            values[5] = new FilterParameterValue(Resources.FP_EarningsDate_Tomorrow_Before_Market_Open, "earningsdate_tomorrowbefore");
            values[6] = new FilterParameterValue(Resources.FP_EarningsDate_Tomorrow_After_Market_Close, "earningsdate_tomorrowafter");
            values[7] = new FilterParameterValue(Resources.FP_EarningsDate_Yesterday, "earningsdate_yesterday");
            values[8] = new FilterParameterValue(Resources.FP_EarningsDate_Yesterday_Before_Market_Open, "earningsdate_yesterdaybefore");
            values[9] = new FilterParameterValue(Resources.FP_EarningsDate_Yesterday_After_Market_Close, "earningsdate_yesterdayafter");
            values[10] = new FilterParameterValue(Resources.FP_EarningsDate_Next_5_Days, "earningsdate_nextdays5");
            values[11] = new FilterParameterValue(Resources.FP_EarningsDate_Previous_5_Days, "earningsdate_prevdays5");
            values[12] = new FilterParameterValue(Resources.FP_EarningsDate_This_Week, "earningsdate_thisweek");
            values[13] = new FilterParameterValue(Resources.FP_EarningsDate_Next_Week, "earningsdate_nextweek");
            values[14] = new FilterParameterValue(Resources.FP_EarningsDate_Previous_Week, "earningsdate_prevweek");
            values[15] = new FilterParameterValue(Resources.FP_EarningsDate_This_Month, "earningsdate_thismonth");
            // The array is published only after every slot is set, so the readonly field never
            // refers to a partly filled table.
            ParameterValues = values;
        }
    }
}
