/*
 * Offers three gap choices: don't care, gap up and gap down.
 */
using ValbeZa.Internal.Eod.Helpers;
using ValbeZa.Internal.Eod.Parameters;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class Gap : FilterParameter
    {
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            // These values are codes, not ranges: "1" and "2" name a direction. The labels are
            // localized, while the codes stay fixed literals.
            return new[]
            {
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VALUE_DONTCARE", "don't care"), "dontcare"),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VOL_GAP_UP", "Gap up"), "1"),
                new FilterParamValue(EodScreenerResourceHelper.getResource("FILTER_PARAM_VOL_GAP_DOWN", "Gap down"), "2")
            };
        }

        /// <summary>
        /// Heading key FILTER_PARAM_GAP.
        /// </summary>
        public override string DisplayName { get { return EodScreenerResourceHelper.getResource("FILTER_PARAM_GAP", "Gap"); } }

    }
}
