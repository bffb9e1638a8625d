/*
 * Defines the earnings-date filter choices for the end-of-day screener. Each option pairs a
 * localized label, a string key and a query condition on the "Earnings" indicator built through
 * ApiHelper. The options live in one static array that CreateValues hands to the FilterParameter
 * base, and DisplayName supplies the filter's caption from the resources.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    class EarningsDate : FilterParameter
    {
        /// <summary>
        /// The array is built once per type and shared by every instance. Single-day options
        /// (today, tomorrow, yesterday) use ApiHelper.Like, while their before-open and after-close
        /// variants use ApiHelper.Equals. Ranges such as next 5 days, this week or this month use
        /// ApiHelper.In with a one-element array, so each condition carries exactly one value. Each
        /// entry repeats its key string as that condition value, so a key and its condition stay in
        /// step only if both are edited together.
        /// </summary>
        private static readonly FilterParamValue[] Values = new[]
        {
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Today, "earningsdate_today", ApiHelper.Like(new Indicator("Earnings"),"earningsdate_today" )),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Today_Before_Market_Open, "earningsdate_todaybefore", ApiHelper.Equals(new Indicator("Earnings"),  "earningsdate_todaybefore")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Today_After_Market_Close, "earningsdate_todayafter", ApiHelper.Equals(new Indicator("Earnings"),  "earningsdate_todayafter")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Tomorrow, "earningsdate_tomorrow", ApiHelper.Like(new Indicator("Earnings"),"earningsdate_tomorrow")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Tomorrow_Before_Market_Open, "earningsdate_tomorrowbefore",   ApiHelper.Equals(new Indicator("Earnings"),  "earningsdate_tomorrowbefore")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Tomorrow_After_Market_Close, "earningsdate_tomorrowafter",  ApiHelper.Equals(new Indicator("Earnings"),  "earningsdate_tomorrowafter")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Yesterday, "earningsdate_yesterday",  ApiHelper.Like(new Indicator("Earnings"),"earningsdate_yesterday")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Yesterday_Before_Market_Open, "earningsdate_yesterdaybefore", ApiHelper.Equals( new Indicator("Earnings"), "earningsdate_yesterdaybefore")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Yesterday_After_Market_Close, "earningsdate_yesterdayafter",ApiHelper.Equals( new Indicator("Earnings"), "earningsdate_yesterdayafter")),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Next_5_Days, "earningsdate_nextdays5", ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_nextdays5" })),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Previous_5_Days, "earningsdate_prevdays5",ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_prevdays5" })),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_This_Week, "earningsdate_thisweek", ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_thisweek" })),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Next_Week, "earningsdate_nextweek", ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_nextweek" })),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_Previous_Week, "earningsdate_prevweek", ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_prevweek" })),
            new FilterParamValue(Properties.Resources.FP_EarningsDate_This_Month, "earningsdate_thismonth",ApiHelper.In(new Indicator("Earnings"), new[] { "earningsdate_thismonth" }))

        };

        /// <summary>
        /// Returns the static array itself rather than a copy, so every instance and every caller
        /// sees the same FilterParamValue objects, in the order declared above.
        /// </summary>
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            return Values;
        }

        public override string DisplayName
        {
            get
            {
                // The caption is read from the generated resources class on each get, so it
                // follows whatever culture that resource lookup uses at the time of the call.
                return Properties.Resources.FP_FundamentalsEarningsRelease;
            }
        }
    }
}
