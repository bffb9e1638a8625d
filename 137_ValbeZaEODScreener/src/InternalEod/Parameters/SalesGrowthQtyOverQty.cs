/*
 * Gives the bands for a quarter-over-quarter sales growth filter as fractions, with the same
 * entries as the quarter-over-quarter EPS filter.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class SalesGrowthQtyOverQty : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // The first label is a literal, not a resource, and maps to "dontcare". Bands run from
            // "-0.01,0" up to "2,5", and the last entry is the open bound ">5.00".
            return new[]
            {
                new FilterParamValue("do", "dontcare"),
                new FilterParamValue("-0.01-0", "-0.01,0"),
                new FilterParamValue("0-0.05", "0,0.05"),
                new FilterParamValue("0.05-0.1", "0.05,0.10"),
                new FilterParamValue("0.1-0.2", "0.10,0.20"),
                new FilterParamValue("0.2-0.3", "0.20,0.30"),
                new FilterParamValue("0.3-0.5", "0.30,0.50"),
                new FilterParamValue("0.5-1", "0.50,1"),
                new FilterParamValue("1-2", "1,2"),
                new FilterParamValue("2-5", "2,5"),
                new FilterParamValue("5-", ">5.00"),
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_SALES_QtyOverQty.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_SALES_QtyOverQty", "Sales Growth QtyOverQty"); } }
    }
}
