/*
 * Defines the choices for a price-change filter as percent bands: a localized don't-care entry, an
 * open band at or below -10, one-point bands from -10 to -1 and from 1 to 10 with a single -1 to 1
 * band across zero, and an open band at or above 10. Each entry pairs a label with a value string
 * that writes a band as "low,high" or an open end as a comparison prefix and a bound.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class Change : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // Neighbouring bands share their edges, so -9 closes "-10,-9" and opens "-9,-8". The
            // order of this array is the order in which the choices are returned, with don't-care
            // first.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VALUE_DONTCARE", "don't care"), "dontcare"),
                new FilterParamValue("< -10%", "<=-10"),
                new FilterParamValue("-10% - -9%", "-10,-9"),
                new FilterParamValue("-9% - -8%", "-9,-8"),
                new FilterParamValue("-8% - -7%", "-8,-7"),
                new FilterParamValue("-7% - -6%", "-7,-6"),
                new FilterParamValue("-6% - -5%", "-6,-5"),
                new FilterParamValue("-5% - -4%", "-5,-4"),
                new FilterParamValue("-4% - -3%", "-4,-3"),
                new FilterParamValue("-3% - -2%", "-3,-2"),
                new FilterParamValue("-2% - -1%", "-2,-1"),
                new FilterParamValue("-1% - 1%", "-1,1"),
                new FilterParamValue("1% - 2%", "1,2"),
                new FilterParamValue("2% - 3%", "2,3"),
                new FilterParamValue("3% - 4%", "3,4"),
                new FilterParamValue("4% - 5%", "4,5"),
                new FilterParamValue("5% - 6%", "5,6"),
                new FilterParamValue("6% - 7%", "6,7"),
                new FilterParamValue("7% - 8%", "7,8"),
                new FilterParamValue("8% - 9%", "8,9"),
                new FilterParamValue("9% - 10%", "9,10"),
                new FilterParamValue("> 10%", ">=10")
            };
        }

        /// <summary>
        /// The heading is read from the resource helper under FILTER_PARAM_CHANGE, with "Change"
        /// passed beside the key.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_CHANGE", "Change"); } }

    }
}
