/*
 * Groups nine indicator filter parameters under a resource display name, enumerated in the order
 * listed in the constructor.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgIndicators : FilterParametersGroup
    {
        public FpgIndicators()
        {
            // Enumeration follows this list exactly, so reordering it changes the order that users
            // of the group and of GetAllParameters see. A repeated name throws at construction.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpSma50(),
                                        new FpCandlestick(),
                                        new FpSma20(),
                                        new Fp52DayHighLow(),
                                        new Fp20DayHighLow(),
                                        new FpRsi14(),
                                        new FpSma200(),
                                        new Fp50DayHighLow(),
                                        new FpVolatility()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Indicators; } }
    }
}
