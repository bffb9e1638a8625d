/*
 * Sets what a backtest does with a trade still open when it ends: leave it open, or close it at
 * the last close price.
 */
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.Properties;

namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingOpenTradeAtEndHandleMode
    {
        [EnumDisplayName(nameof(Resources.Str_BacktestingSettings_BacktestingOpenTradeAtEndHandleMode_EnumDisplayName), typeof(Resources))]
        LeaveOpen,
        [EnumDisplayName("Close at last close price")]
        Close
    }
}
