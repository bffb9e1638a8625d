using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A trade bundled with its states, executions, orders, performance figures and visibility.
    /// </summary>
    public interface ITradingTradeEx
    {
        ITradingTrade Trade { get; }
        IList<ITradingTradeState> TradeStates { get; }
        IList<ITradingExecution> Executions { get; }
        IEnumerable<ITradingExecution> GetTradeStateExecutions(ITradingTradeState tradeState);
        IEnumerable<ITradingOrder> GetTradeStateOrders(ITradingTradeState tradeState);
        IEnumerable<ITradingOrder> GetOrders();
        ITradingTradePerformance Performance { get; }
        TradeVisibility Visibility { get; }
    }

    public interface ITradingTradePerformance
    {
        /// <summary>
        /// Mae is the worst and Mfe the best price excursion during the trade; Etd is the give-back
        /// from peak to exit.
        /// </summary>
        double Mae { get; }
        double Mfe { get; }

        double Etd { get; }

        /// <summary>
        /// Efficiency values compare entry, exit and the whole trade with the range the price
        /// covered over BarStartIndex to BarEndIndex.
        /// </summary>
        double EntryEfficiency { get; }
        double ExitEfficiency { get; }
        double TotalEfficiency { get; }
        int BarsCount { get; }
        int BarStartIndex { get; }
        int BarEndIndex { get; }

        double GetClosedProfitLoss(TradePerformanceViewType viewType);
        double GetMae(TradePerformanceViewType viewType);
        double GetMfe(TradePerformanceViewType viewType);
        double GetEtd(TradePerformanceViewType viewType);
    }
}
