using System;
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

        /// <summary>
        /// The side, the result and the kind of the trade as the statistics count them: IsWinner is null
        /// for a trade that neither won nor lost.
        /// </summary>
        bool IsLong { get; }
        bool IsShort { get; }
        bool? IsWinner { get; }
        double Profit { get; }
        TradingTradeType Type { get; }
        ITradingTradeTag Tag { get; }

        /// <summary>
        /// The trade's size and the account's size it was taken on.
        /// </summary>
        double Shares { get; }
        double Capital { get; }

        /// <summary>
        /// When the trade ended.
        /// </summary>
        DateTime Time { get; }

        /// <summary>
        /// The weekdays from the trade's entry to its end, both counted.
        /// </summary>
        int NumberOfTradingDays { get; }
    }

    /// <summary>
    /// A tag the user gave a trade.
    /// </summary>
    public interface ITradingTradeTag
    {
        int Id { get; }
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
