/*
 * Gives ranges for a 14-period RSI filter on its 0-100 scale, grouped by where they sit. Five
 * ranges end at 100 and start from 75 down to 55. Five end at 55 and start from 45 down to 25. One
 * covers 0-100, and nine start at 0 and end from 35 up to 75.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class Rsi14 : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // The ranges overlap, so one reading fits several of them. For example, 62 lies in
            // 60-100, 55-100, 0-100, 0-65, 0-70 and 0-75, which is six entries. Each label matches
            // its value with the comma replaced by a dash.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VALUE_DONTCARE", "don't care"), "dontcare"),
                new FilterParamValue("75-100", "75,100"),
                new FilterParamValue("70-100", "70,100"),
                new FilterParamValue("65-100", "65,100"),
                new FilterParamValue("60-100", "60,100"),
                new FilterParamValue("55-100", "55,100"),
                new FilterParamValue("45-55", "45,55"),
                new FilterParamValue("40-55", "40,55"),
                new FilterParamValue("35-55", "35,55"),
                new FilterParamValue("30-55", "30,55"),
                new FilterParamValue("25-55", "25,55"),
                new FilterParamValue("0-100", "0,100"),
                new FilterParamValue("0-35", "0,35"),
                new FilterParamValue("0-40", "0,40"),
                new FilterParamValue("0-45", "0,45"),
                new FilterParamValue("0-50", "0,50"),
                new FilterParamValue("0-55", "0,55"),
                new FilterParamValue("0-60", "0,60"),
                new FilterParamValue("0-65", "0,65"),
                new FilterParamValue("0-70", "0,70"),
                new FilterParamValue("0-75", "0,75"),
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_RSI14.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_RSI14", "RSI14"); } }

    }
}
