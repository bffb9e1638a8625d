/*
 * Groups five return and margin filter parameters under a resource display name, enumerated in the
 * order listed.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgReturn : FilterParametersGroup
    {
        public FpgReturn()
        {
            // Names are checked for uniqueness only within this group. A repeat here throws
            // ApplicationException when the group is built.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpReturnOnEquity(), 
                                        new FpGrossMargin(),
                                        new FpOperatingMargin(),
                                        new FpReturnOnInvestment(),
                                        new FpReturnOnAssets()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Return; } }
    }
}
