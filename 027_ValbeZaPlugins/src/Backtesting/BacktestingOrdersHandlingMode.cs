/*
 * Selects standard or advanced order handling, as read from
 * IBacktestingSettings.OrdersHandlingMode.
 */
namespace ValbeZa.Plugins.Backtesting
{
    public enum BacktestingOrdersHandlingMode
    {
        Standard,
        Advanced
    }
}
