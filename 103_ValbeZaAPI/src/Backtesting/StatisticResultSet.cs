using System;
using System.Collections.Generic;
using System.Linq;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.API.Backtesting
{
    #region StatisticResultSet

    /// <summary>
    /// Holds several backtest results. Because it derives from List, the usual Add, Remove and
    /// indexing work on the results directly, next to the queries below.
    /// </summary>
    internal class StatisticResultSet : List<IBacktestStatisticResult>, IStatisticResultSet
    {
        #region Constructor + Dispose

        /// <summary>
        /// Starts with an empty list, so Count is zero and every query below gets the same answers
        /// as for a full set.
        /// </summary>
        public StatisticResultSet()
            : base()
        {
        }

        /// <summary>
        /// Constructor of the StatisticResultSet
        /// </summary>
        /// <param name="results"></param>
        public StatisticResultSet(IEnumerable<IBacktestStatisticResult> results)
            : base(results)
        { }

        /// <summary>
        /// Dispose the Object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            foreach (var result in this)
                result.Dispose();
            Clear();
        }

        #endregion

        #region Get Trade Data

        /// <summary>
        /// Getter - Returns the TradeEx-Element
        /// </summary>
        /// <param name="tradeId"></param>
        /// <returns></returns>
        private ITradingTradeEx GetTradeEx(int tradeId)
        {
            return this.OfType<IExternalChartDataSource>().Where(r => r.Trades != null).SelectMany(r => r.Trades)
                .FirstOrDefault(t => t.Trade.Id == tradeId);
        }

        private IEnumerable<ITradingTrade> Trades
        {
            get { return this.Where(r => r.Trades != null).SelectMany(r => r.Trades).Select(t => t.Trade).Concat(this.OfType<BacktestStatisticResult>().SelectMany(r => r.ClosedTrades)); }
        }

        private IEnumerable<ITradingOrder> Orders
        {
            get { return this.Where(r => r.Orders != null).SelectMany(r => r.Orders); }
        }

        private IEnumerable<ITradingExecution> Executions
        {
            get { return this.Where(r => r.Executions != null).SelectMany(r => r.Executions); }
        }

        private static ExecutionHistory ToHistory(ITradingExecution execution)
        {
            return new ExecutionHistory(execution.Id, execution.Id, execution.DatafeedMessage)
            {
                LastChange = execution.LastChange, Price = execution.Price, Quantity = execution.Quantity, Commission = execution.Commission,
                OrderId = execution.Order.Id, Instrument = execution.Order.Instrument, OrderDirection = execution.Order.OrderDirection,
                OrderName = execution.Order.Name, Account = execution.Order.Account
            };
        }

        /// <summary>
        /// A trade's orders are its entry order and the orders that exit from it.
        /// </summary>
        private static bool IsTradeOrder(ITradingTrade trade, ITradingOrder order)
        {
            return trade.EntryOrder != null && (order == trade.EntryOrder || order.EntryOrder == trade.EntryOrder);
        }

        #endregion

        #region GetTradeStates

        /// <summary>
        /// Getter - TradeStates
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public IEnumerable<ITradingTradeState> GetTradeStates(ITradingTrade trade)
        {
            var tradeEx = trade == null ? null : GetTradeEx(trade.Id);
            return tradeEx != null && tradeEx.TradeStates != null ? tradeEx.TradeStates : Enumerable.Empty<ITradingTradeState>();
        }

        #endregion

        public IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            var tradeEx = tradeState == null ? null : GetTradeEx(tradeState.TradeId);
            return tradeEx == null ? Enumerable.Empty<ExecutionHistory>() : tradeEx.GetTradeStateExecutions(tradeState).Select(ToHistory);
        }

        #region Getter for IEnumerable<ITradingOrder>

        /// <summary>
        /// Getter - Orders by Trade
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade)
        {
            return Orders.Where(o => IsTradeOrder(trade, o)).ToList();
        }

        #endregion

        #region GetExecutions

        /// <summary>
        /// Getter - Executions by Order
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IEnumerable<ExecutionHistory> GetExecutions(int orderId)
        {
            return Executions.Where(e => e.Order != null && e.Order.Id == orderId).Select(ToHistory).ToList();
        }

        #endregion

        /// <summary>
        /// Getter - Returns the ParentTradeId of an Execution
        /// </summary>
        /// <param name="executionId"></param>
        /// <returns></returns>
        public int GetTradeIdByExecutionId(int executionId)
        {
            // An execution that belongs to no trade maps to 0.
            var execution = Executions.FirstOrDefault(e => e.Id == executionId);
            var trade = execution == null ? null : Trades.FirstOrDefault(t => IsTradeOrder(t, execution.Order));
            return trade == null ? 0 : trade.Id;

        }

        /// <summary>
        /// Getter - The Complete Trade
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ITradingTrade GetTrade(int id)
        {
            return Trades.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// This overload takes ITrade, while the one above takes ITradingTrade. The compiler picks
        /// between them by the argument's static type, so a value typed as ITrade never reaches the
        /// other overload.
        /// </summary>
        public IEnumerable<ITradingTradeState> GetTradeStates(ITrade trade)
        {
            return GetTradeStates(trade as ITradingTrade);
        }

        /// <summary>
        /// The trades still open when their runs ended (kept open by the settings).
        /// </summary>
        public IEnumerable<ITradingTrade> GetOpenedTrades()
        {
            return Trades.Where(t => t.Expiration == default(DateTime)).ToList();
        }

        /// <summary>
        /// The orders still working when their runs ended.
        /// </summary>
        public IEnumerable<ITradingOrder> OpenedOrders => Orders.Where(o => o.IsOrderOpened).ToList();
    }

    #endregion
}
