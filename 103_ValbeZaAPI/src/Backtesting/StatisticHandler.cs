using System;
using System.Collections.Generic;
using System.Linq;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;

namespace ValbeZa.API.Backtesting
{
    #region StatisticHandler - Main BacktestStatistics-Handler
    /// <summary>
    /// Statistic handler for one backtest. It reacts to trading events and builds an
    /// IBacktestStatisticResult. Each event handler below does one thing: it marks the back GUI
    /// elements as changed, so the view knows to refresh.
    /// </summary>
    internal sealed class StatisticHandler : IStatisticHandler
    {
        /// <summary>
        ///  Instance of the Backtester-Window
        /// </summary>
        private IBacktester _backtester = null;

        /// <summary>
        /// Closed Trades
        /// </summary>
        private readonly List<ITradingTrade> _closedTrades = new List<ITradingTrade>();
        private readonly List<ITradingExecution> _executions = new List<ITradingExecution>();

        #region Init

        /// <summary>
        /// Init the StatisticHandler
        /// </summary>
        /// <param name="backtester"></param>
        public void Init(IBacktester backtester)
        {
            _backtester = backtester;
            Reset();
            ConnectEvents(true);
        }

        /// <summary>
        /// Reset all
        /// </summary>
        public void Reset()
        {
            _closedTrades.Clear();
            _executions.Clear();
        }

        #endregion

        /// <summary>
        /// Generate the BacktestResult
        /// </summary>
        /// <returns></returns>
        public IBacktestStatisticResult GenerateResult()
        {
            var processor = _backtester.TradingProcessor;
            return new BacktestStatisticResult(_closedTrades.ToList(), processor.RegisteredOrders.ToList(), _executions.ToList())
            {
                StrategyTemplate = _backtester.Strategy,
            };
        }

        /// <summary>
        /// Birds Eye --> Process Level 1 Quote
        /// </summary>
        /// <param name="quote"></param>
        public void ProcessLevel1Quote(Level1Quote quote)
        {
            
        }

        #region Connect the Events

        /// <summary>
        /// Disconnect & connected the BacktestEvents
        /// </summary>
        private void ConnectEvents(bool connect)
        {
            if (_backtester == null)
                return;
            _backtester.TradingProcessor.TradeClosed -= TradingManagerGuiWrapper_TradeClosed;
            _backtester.TradingProcessor.NewExecution -= TradingManagerGuiWrapper_ExecutionUpdated;
            if (!connect)
                return;
            _backtester.TradingProcessor.TradeClosed += TradingManagerGuiWrapper_TradeClosed;
            _backtester.TradingProcessor.NewExecution += TradingManagerGuiWrapper_ExecutionUpdated;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose the Object
        /// </summary>
        public void Dispose()
        {
            ConnectEvents(false);
        }

        #endregion

        #region Handle the Trading Event

        /// <summary>
        /// BackGui Element is to set as Changed
        /// </summary>
        private void Backtester_SetBackGuiToChanged()
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event-Handler - Trade Added
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void TradingManagerGuiWrapper_TradeAdded(object s, TradeEventArgs e)
        {
            // Set BackGui Elements to Changed
            Backtester_SetBackGuiToChanged();
        }

        /// <summary>
        /// Event-Handler - Trade Closed Internal
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void TradingManagerGuiWrapper_ExecutionUpdatedInternal(object s, TradeExecutionEventArgs e)
        {
            // Set BackGui Elements to Changed
            Backtester_SetBackGuiToChanged();
        }

        /// <summary>
        /// Event-Handler - Execution Updated
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void TradingManagerGuiWrapper_ExecutionUpdated(object s, ExecutionEventArgs e)
        {
            _executions.Add(e.Execution);
            // Set BackGui Elements to Changed
            Backtester_SetBackGuiToChanged();
        }

        /// <summary>
        /// Event-Handler - Order Updated
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void TradingManagerGuiWrapper_OrderUpdated(object s, OrderEventArgs e)
        {
            // Set BackGui Elements to Changed
            Backtester_SetBackGuiToChanged();
        }

        /// <summary>
        /// The handlers are private and share the delegate shapes (object, TradeEventArgs) and
        /// similar, so ConnectEvents is the place that attaches or detaches them. A handler added
        /// here has no effect until it is wired there.
        /// </summary>
        private void TradingManagerGuiWrapper_TradeClosed(object s, TradeEventArgs e)
        {
            _closedTrades.Add(e.Trade);
            // Set BackGui Elements to Changed
            Backtester_SetBackGuiToChanged();
        }
        #endregion
    }
    #endregion
}
