/*
 * Declares backtesting as a feature. The feature takes its name from a string resource and reports
 * itself as available in every case, with no check.
 */
using ValbeZa.Plugins.Features;
namespace ValbeZa.API.Backtesting
{
    sealed class BacktestFeature : FeatureBase
    {
        public override string Name
        {
            get { return ValmeTorStrategyStrings.BackTestingLiteral; }
        }

        /// <summary>
        /// Backtesting is always available
        /// </summary>
        public override bool IsAvailable
        {
            get { return true; }
        }

        static BacktestFeature(){
        }
    }
}
