/*
 * Defines percent bands for a from-open filter with the same layout as the change filter, but with
 * labels written to two decimals. It has a localized don't-care entry, open ends at -10 and 10,
 * and one-point bands between them, with a single -1 to 1 band across zero.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class FromOpen : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // Value strings drop the decimals that the labels show, so "-10.00% - -9.00%" is sent
            // as "-10,-9". For example, a rise of 4.5 percent sits in the "4,5" band. Neighbouring
            // bands share their edge values.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VALUE_DONTCARE", "don't care"), "dontcare"),
                new FilterParamValue("<= -10.00%", "<=-10"),
                new FilterParamValue("-10.00% - -9.00%", "-10,-9"),
                new FilterParamValue("-9.00% - -8.00%", "-9,-8"),
                new FilterParamValue("-8.00% - -7.00%", "-8,-7"),
                new FilterParamValue("-7.00% - -6.00%", "-7,-6"),
                new FilterParamValue("-6.00% - -5.00%", "-6,-5"),
                new FilterParamValue("-5.00% - -4.00%", "-5,-4"),
                new FilterParamValue("-4.00% - -3.00%", "-4,-3"),
                new FilterParamValue("-3.00% - -2.00%", "-3,-2"),
                new FilterParamValue("-2.00% - -1.00%", "-2,-1"),
                new FilterParamValue("-1.00% - 1.00%", "-1,1"),
                new FilterParamValue("1.00% - 2.00%", "1,2"),
                new FilterParamValue("2.00% - 3.00%", "2,3"),
                new FilterParamValue("3.00% - 4.00%", "3,4"),
                new FilterParamValue("4.00% - 5.00%", "4,5"),
                new FilterParamValue("5.00% - 6.00%", "5,6"),
                new FilterParamValue("6.00% - 7.00%", "6,7"),
                new FilterParamValue("7.00% - 8.00%", "7,8"),
                new FilterParamValue("8.00% - 9.00%", "8,9"),
                new FilterParamValue("9.00% - 10.00%", "9,10"),
                new FilterParamValue(">= 10.00%", ">=10")
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_FO.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_FO", "From Open"); } }
    }
}
