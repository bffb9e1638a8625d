using System;
using System.Collections.Generic;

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
            : base()
        { }

        /// <summary>
        /// Dispose the Object
        /// </summary>
        public void Dispose()
        {
        }

        private void Dispose(bool disposing)
        {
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
            return null;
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
            return null;
        }

        #endregion

        /// <summary>
        /// Returns null rather than an empty sequence, so a foreach over the result throws
        /// NullReferenceException. This applies to each IEnumerable query in this class.
        /// </summary>
        public IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            return null;
        }

        #region Getter for IEnumerable<ITradingOrder>

        /// <summary>
        /// Getter - Orders by Trade
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade)
        {
            return null;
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
            return null;
        }

        #endregion

        /// <summary>
        /// Getter - Returns the ParentTradeId of an Execution
        /// </summary>
        /// <param name="executionId"></param>
        /// <returns></returns>
        public int GetTradeIdByExecutionId(int executionId)
        {
            // Every execution id maps to 0, so callers cannot tell a trade with id 0 from an
            // execution that has no trade.
            return 0;

        }

        /// <summary>
        /// Getter - The Complete Trade
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ITradingTrade GetTrade(int id)
        {
            return null;
        }

        /// <summary>
        /// This overload takes ITrade, while the one above takes ITradingTrade. The compiler picks
        /// between them by the argument's static type, so a value typed as ITrade never reaches the
        /// other overload.
        /// </summary>
        public IEnumerable<ITradingTradeState> GetTradeStates(ITrade trade)
        {
            return null;
        }

        public IEnumerable<ITradingTrade> GetOpenedTrades()
        {
            return null;
        }

        /// <summary>
        /// The getter returns null on every read, so a foreach over OpenedOrders must check for
        /// null first.
        /// </summary>
        public IEnumerable<ITradingOrder> OpenedOrders => null;
    }

    #endregion
}
