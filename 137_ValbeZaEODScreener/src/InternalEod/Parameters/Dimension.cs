/*
 * Lists the instrument-source choices for a screener filter: all, 2D, stock, CFD, future,
 * continuous future, ETF and forex. Unlike the numeric filters, both the label and the value
 * string of every entry go through the resource helper, each with its own key and English text.
 * Changing a _VALUE key or its text therefore changes the value the filter carries, not just what
 * is shown.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class Dimension : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // The first entry, keyed FILTER_PARAM_SOURCE_ALL, is the choice that puts no limit on
            // the source. Each label key has a matching key ending in _VALUE for its value string.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_ALL", "All"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_ALL_VALUE", "all")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_2D", "2-Dimensional"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_2D_VALUE", "2D")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_STOCK", "Stock"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_STOCK_VALUE", "stock")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_CFD", "CFD"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_CFD_VALUE", "cfd")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FUTURE", "Future"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FUTURE_VALUE", "ft")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FUTURE_CONT", "Future Continuous Contract"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FUTURE_CONT_VALUE", "ETF")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_ETF", "ETF"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_ETF_VALUE", "ETF")),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FOREX", "Forex"), EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE_FOREX_VALUE", "FX"))
            };
        }

        /// <summary>
        /// The heading uses the key FILTER_PARAM_SOURCE and the text "Source", not a key named
        /// after the class.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_SOURCE", "Source"); } }
    }
}
