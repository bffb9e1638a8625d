using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Parameters built on technical indicators, including FpCandlestick from this namespace.
    /// </summary>
    internal class FpgIndicators : FilterParametersGroup
    {
        public FpgIndicators()
        {
            // Names are checked for uniqueness only within this group, not against other groups.
            InitParamters4Group(new List<FilterParameter>
                                    {
                                        new FpAroon(),
                                        new FpCandlestick(),
                                        new FpMovingAverages(),
                                        new FpHighLow(),
                                        new FpMacd(),
                                        new FpRsi(),
                                        new FpTrendLine(),
                                        new FpStochastic(),
                                        new FpBollingerBands()
                                    });
        }

        public override string DisplayName { get { return Properties.Resources.FPG_Indicators; } }
    }
}
