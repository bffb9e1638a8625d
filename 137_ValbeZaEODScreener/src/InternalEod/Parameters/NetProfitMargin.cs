/*
 * Gives fractional bands for a net-profit-margin filter, using the same value strings as the gross
 * and operating margin filters: any, "0", bands up to 1 and ">1".
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class NetProfitMargin : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // The any label is resourced under ANY and maps to "dontcare". The "0" entry is the
            // bare value "0.01". Between 0 and 0.3 the bands step by 0.05.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("ANY", "ANY"), "dontcare"),
                new FilterParamValue("0", "0.01"),
                new FilterParamValue("0-0.05", "0,0.05"),
                new FilterParamValue("0.05-0.1", "0.05,0.10"),
                new FilterParamValue("0.1-0.15", "0.10,0.15"),
                new FilterParamValue("0.15-0.2", "0.15,0.2"),
                new FilterParamValue("0.2-0.25", "0.2,0.25"),
                new FilterParamValue("0.25-0.3", "0.25,0.3"),
                new FilterParamValue("0.3-0.5", "0.30,0.50"),
                new FilterParamValue("0.5-1", "0.50,1"),
                new FilterParamValue("1-", ">1"),
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_NET_PROFIT_MARGIN.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_NET_PROFIT_MARGIN", "Net profit Margin"); } }
    }
}
