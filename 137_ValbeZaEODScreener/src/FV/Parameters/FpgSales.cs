/*
 * Groups three sales and profit margin filter parameters under a resource display name, in the
 * listed order.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgSales : FilterParametersGroup
    {
        public FpgSales()
        {
            // Construction throws ApplicationException if two of these parameters share a name.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpSalesGrowthPast5Years(), 
                                        new FpSalesGrowthQtrOverQtr(),
                                        new FpNetProfitMargin()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Sales; } }
    }
}
