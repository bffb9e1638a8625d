/*
 * Options for advanced order handling: the decision mode, and whether entry and exit market orders
 * are calculated on the bar close.
 */
namespace ValbeZa.Plugins.Backtesting
{
    public interface IBacktestingAdvOrdersHandlingSettings
    {
        BacktestingAdvOrdersHandlingDecisionMode DecisionMode { get; }

        bool CalculateEntryMarketOrdersOnClose { get; }

        bool CalculateExitMarketOrdersOnClose { get; }
    }
}
