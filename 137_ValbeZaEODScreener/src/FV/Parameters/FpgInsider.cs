/*
 * Groups three ownership and insider filter parameters under a resource display name, in the order
 * listed below.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgInsider : FilterParametersGroup
    {
        public FpgInsider()
        {
            // Names must be unique within the group; otherwise InitParamters4Group throws during
            // construction.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpInsiderOwnership(),
                                        new FpInsiderTransactions(),
                                        new FpInstitutionalOwnership()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Insider; } }
    }
}
