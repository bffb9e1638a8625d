/*
 * Groups three volume filter parameters, with the current volume choices first, under a resource
 * display name; it is second in FilterParametersSet.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgVolume : FilterParametersGroup
    {
        public FpgVolume()
        {
            // The listed order is the enumeration order, and names must be unique within the
            // group.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpCurrentVolume(),
                                        new FpAverageVolume(),
                                        new FpRelativeVolume()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Volume; } }
    }
}
