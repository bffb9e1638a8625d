/*
 * Groups six earnings-related filter parameters under a resource display name. The order set in
 * the constructor is the order in which the group enumerates them.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpgEarnings : FilterParametersGroup
    {
        public FpgEarnings()
        {
            // A duplicate name among these parameters makes InitParamters4Group throw, which fails
            // this constructor and, in turn, the FilterParametersSet constructor.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpEarningsDate(),
                                        new FpEpsGrowthThisYear(),
                                        new FpEpsGrowthQtrOverQtr(),
                                        new FpEpsGrowthNextYears(),
                                        new FpEpsGrowthNext5Years(),
                                        new FpEpsGrowthPast5Years()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Earnings; } }
    }
}
