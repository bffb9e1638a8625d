/*
 * Groups three price filter parameters, including the change-from-open choices, under a resource
 * display name.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgPrice : FilterParametersGroup
    {
        public FpgPrice()
        {
            // The trailing comma is allowed by the collection initializer and adds no entry. The
            // order here is the enumeration order.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpPrice(),
                                        new FpChangeFromOpen(),
                                        new FpGap(),
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Price; } }
    }
}
