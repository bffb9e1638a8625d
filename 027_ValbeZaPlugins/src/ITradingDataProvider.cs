/*
 * Adds a history id and a constructor to the serializable ExecutionHistory class, and declares the
 * read queries a trading data source answers: opened trades and orders, one trade's states, orders
 * and executions, one order's executions, and the trade id behind an execution id.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    [Serializable]
    public partial class ExecutionHistory
    {
        /// <summary>
        /// The execution id goes into Id; DatafeedMessage is assigned only when the message has
        /// visible text, so a null, empty or whitespace message leaves it at its prior value.
        /// </summary>
        public ExecutionHistory(int executionId, int historyId, string datafeedMessage)
        {
            Id = executionId;
            HistoryId = historyId;
            if (!string.IsNullOrWhiteSpace(datafeedMessage))
                DatafeedMessage = datafeedMessage;
        }

        public int HistoryId { get; set; }
    }

    public interface ITradingDataProvider
    {
        IEnumerable<ITradingTrade> GetOpenedTrades();
        IEnumerable<ITradingTradeState> GetTradeStates(ITradingTrade trade);
        IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState);
        IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade);
        IEnumerable<ExecutionHistory> GetExecutions(int orderId);
        int GetTradeIdByExecutionId(int executionId);

        IEnumerable<ITradingOrder> OpenedOrders { get; }
        ITradingTrade GetTrade(int id);
        IEnumerable<ITradingTradeState> GetTradeStates(ITrade trade);
    }
}
