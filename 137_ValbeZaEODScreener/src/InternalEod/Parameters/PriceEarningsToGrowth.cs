/*
 * Gives P/E-to-growth choices as bands from just below zero to 10, plus an "N/A" entry.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class PriceEarningsToGrowth : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // The list starts directly with a band and has no don't-care entry. It ends with the
            // code "na" rather than a range.
            return new[]
            {
                new FilterParamValue("-0.01-0", "-0.01,0"),
                new FilterParamValue("0-1", "0,1"),
                new FilterParamValue("1-1.5", "1,1.5"),
                new FilterParamValue("1.5-2", "1.5,2"),
                new FilterParamValue("2-10", "2,10"),
                new FilterParamValue("N/A", "na"),
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_PE_TO_GROWTH_RATE.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_PE_TO_GROWTH_RATE", "P/E to growth"); } }
    }
}
