/*
 * Groups nine financial ratio filter parameters under a resource display name. Together with
 * FpgIndicators, it is one of the two largest groups in the set.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgRatios : FilterParametersGroup
    {
        public FpgRatios()
        {
            // These nine are enumerated in the listed order. Because InitParamters4Group checks
            // names one by one, a duplicate would leave the earlier parameters added before the
            // exception.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpForwardPe(),
                                        new FpPe(),
                                        new FpPriceFreeCashFlow(),
                                        new FpPs(),
                                        new FpLtDebtEquity(),
                                        new FpDebtEquity(),
                                        new FpCurrentRatio(),
                                        new FpPriceCash(),
                                        new FpQuickRatio()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Ratios; } }
    }
}
