/*
 * Gives volume-ratio choices as single thresholds, not ranges. There are sixteen values from 2.0
 * down to 0.5 in steps of 0.1, after a don't-care entry.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class RelVolume : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // Here don't-care carries the value "0", not "dontcare". Each label equals its value
            // string. The list runs from highest to lowest, so 1.5 comes before 1.4.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VALUE_DONTCARE", "don't care"), "0"),
                new FilterParamValue("2.0", "2.0"),
                new FilterParamValue("1.9", "1.9"),
                new FilterParamValue("1.8", "1.8"),
                new FilterParamValue("1.7", "1.7"),
                new FilterParamValue("1.6", "1.6"),
                new FilterParamValue("1.5", "1.5"),
                new FilterParamValue("1.4", "1.4"),
                new FilterParamValue("1.3", "1.3"),
                new FilterParamValue("1.2", "1.2"),
                new FilterParamValue("1.1", "1.1"),
                new FilterParamValue("1.0", "1.0"),
                new FilterParamValue("0.9", "0.9"),
                new FilterParamValue("0.8", "0.8"),
                new FilterParamValue("0.7", "0.7"),
                new FilterParamValue("0.6", "0.6"),
                new FilterParamValue("0.5", "0.5")
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_VOL_RATIO, with "Volume ratio" as its text.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_VOL_RATIO", "Volume ratio"); } }

    }
}
