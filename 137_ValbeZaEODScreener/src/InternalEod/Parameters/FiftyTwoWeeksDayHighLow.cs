/*
 * Gives percent bands for a 52-week low/high filter. Unlike the change bands, these overlap: six
 * start at 0 and widen in steps of 5 up to 30, five start at 5 and reach from 10 to 30, and one
 * covers 10 to 20.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class FiftyTwoWeeksDayHighLow : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // Because the bands overlap, one figure fits many of them. For example, 7 lies inside
            // ten of them: 0-10 through 0-30 and 5-10 through 5-30. The don't-care label here is a
            // literal, not a resource.
            return new[]
            {
                new FilterParamValue("don't care", "dontcare"),
                new FilterParamValue("0-5%", "0,5"),
                new FilterParamValue("0-10%", "0,10"),
                new FilterParamValue("0-15%", "0,15"),
                new FilterParamValue("0-20%", "0,20"),
                new FilterParamValue("0-25%", "0,25"),
                new FilterParamValue("0-30%", "0,30"),
                new FilterParamValue("5-10%", "5,10"),
                new FilterParamValue("5-15%", "5,15"),
                new FilterParamValue("5-20%", "5,20"),
                new FilterParamValue("5-25%", "5,25"),
                new FilterParamValue("5-30%", "5,30"),
                new FilterParamValue("10-20%", "10,20"),
            };
        }

        /// <summary>
        /// The heading key is FILTER_PARAM_WEEK_DAY_HIGH_LOW_FROM_OPEN, with "52 Week Low/High" as
        /// its text.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_WEEK_DAY_HIGH_LOW_FROM_OPEN", "52 Week Low/High"); } }
    }
}
