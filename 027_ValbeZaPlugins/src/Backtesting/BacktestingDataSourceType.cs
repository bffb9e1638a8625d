/*
 * Source of backtest data: the datafeed, or a file of bars or of ticks.
 */
namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingDataSourceType
    {
        Datafeed,
        FileWithBars,
        FileWithTicks
    }
}
