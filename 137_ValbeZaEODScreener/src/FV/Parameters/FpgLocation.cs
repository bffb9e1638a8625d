/*
 * Groups five filter parameters under a resource display name. It is the first group
 * FilterParametersSet adds, so its parameters lead GetAllParameters.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgLocation : FilterParametersGroup
    {
        public FpgLocation()
        {
            // This order, with the beta parameter first, is the group's enumeration order. Names
            // must not repeat.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpBeta(),
                                        new FpSector(),
                                        new FpIndustry(),
                                        new FpCountry(),
                                        new FpIndex()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Location; } }
    }
}
