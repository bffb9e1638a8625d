/*
 * Groups three price movement filter parameters under a resource display name; it is the tenth
 * group FilterParametersSet adds.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgPriceMove : FilterParametersGroup
    {
        public FpgPriceMove()
        {
            // The listed order is the enumeration order. Duplicate names throw
            // ApplicationException while the group is constructed.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpChange(),
                                        new FpPerformance1(),
                                        new FpPerformance2()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_PriceMove; } }
    }
}
