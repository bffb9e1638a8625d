/*
 * Groups three miscellaneous filter parameters under a resource display name; it is third in
 * FilterParametersSet's group order.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgMisc : FilterParametersGroup
    {
        public FpgMisc()
        {
            // The order here is the enumeration order, and a repeated name throws
            // ApplicationException.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpOptionShort(),
                                        new FpDividendYield(),
                                        new FpAnalystRecom()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Misc; } }
    }
}
