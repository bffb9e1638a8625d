using ValbeZa.Plugins.Features;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// The statistics of backtest results; always available, as backtesting is.
    /// </summary>
    internal sealed class StatisticsFeature : FeatureBase
    {
        public override string Name
        {
            get { return "Statistics"; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
