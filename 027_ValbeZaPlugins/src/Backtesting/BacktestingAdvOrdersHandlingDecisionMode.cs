/*
 * Sets how advanced order handling in a backtest resolves a trade: best case, worst case, or
 * ignoring the trade.
 */
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingAdvOrdersHandlingDecisionMode
    {
        [EnumDisplayName("Best Case")]
        BestCase,
        [EnumDisplayName("Worst Case")]
        WorstCase,
        [EnumDisplayName("Ignore trade")]
        Ignore
    }
}
