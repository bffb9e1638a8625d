using ValbeZa.Plugins.Features;

namespace ValbeZa.API.Backtesting
{
    /// <summary>
    /// The features the backtest manager needs: backtesting and the statistics of its results.
    /// </summary>
    internal static class Features
    {
        public static readonly IFeature Backtesting = new BacktestFeature();
        public static readonly IFeature Statistics = new StatisticsFeature();
    }
}
