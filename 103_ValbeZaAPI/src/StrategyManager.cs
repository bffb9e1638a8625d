using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The strategy manager plug-in: starts user strategies on an instrument and time frame of an account, calculates
    /// their history bars without sending orders, then lets them trade through the core's trading manager, and routes
    /// the account's executions and order events to the strategy that placed the order. Once started, a strategy
    /// calculates each bar that the instrument's last prices close.
    /// </summary>
    public sealed partial class StrategyManager : PluginBaseImpl, IStrategyManager
    {
        /// <summary>
        /// Saved workspaces refer to the plug-in by this Guid.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("5B0E2C71-8D4A-4F3E-9C61-0A7D2E4B9F13");
        private readonly List<RunningStrategy> _running = new List<RunningStrategy>();
        private readonly object _sync = new object();
        private int _lastId;

        public override Guid Id { get { return PluginId; } }
        public override string Name { get { return "Strategy Manager"; } }

        public event EventHandler<RunningStrategyEventArgs> RunningStrategyAdded;
        public event EventHandler<RunningStrategyEventArgs> RunningStrategyStoped;
        public event EventHandler<RunningStrategyEventArgs> RunningStrategyStateChanged;

        /// <summary>
        /// The trading manager is a main plug-in too: it is there once all are inited.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Core.TradingManager.NewExecution += OnNewExecution;
            Core.TradingManager.OrderStateChanged += OnOrderStateChanged;
            Core.TradingManager.NewTrade += OnTradeChanged;
            Core.TradingManager.TradeChanged += OnTradeChanged;
            Core.TradingManager.TradeClosed += OnTradeChanged;
        }

        public override void Unload()
        {
            CloseAllStrategies();
            Core.TradingManager.NewExecution -= OnNewExecution;
            Core.TradingManager.OrderStateChanged -= OnOrderStateChanged;
            Core.TradingManager.NewTrade -= OnTradeChanged;
            Core.TradingManager.TradeChanged -= OnTradeChanged;
            Core.TradingManager.TradeClosed -= OnTradeChanged;
            base.Unload();
        }

        public IEnumerable<IRunningStrategy> RunningStrategies
        {
            get { lock (_sync) return _running.ToList(); }
        }

        /// <summary>
        /// A strategy runs when the instrument can be traded and no strategy runs on the same account, instrument and
        /// time frame.
        /// </summary>
        public bool CanRunStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy)
        {
            return strategy is StrategyBase && CanRunATppStrategy(account, instrument, timeFrame);
        }

        public bool CanRunATppStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame)
        {
            return instrument != null && Core.TradingManager.CanTrade(instrument) && !FindStrategies(account, instrument, timeFrame).Any();
        }

        public IRunningStrategy StartStrategy(IStrategy strategy, IChart chart)
        {
            return StartStrategy(strategy.Instrument, strategy.TimeFrameEx, strategy, chart, null);
        }

        public IRunningStrategy StartStrategy(IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy)
        {
            return StartStrategy(instrument, timeFrame, strategy, null, null);
        }

        /// <summary>
        /// Without a local store the instrument's history comes from the history manager. The strategy calculates all
        /// bars but the last with its orders held back, then the last bar, whose orders go to the account.
        /// </summary>
        public IRunningStrategy StartStrategy(IInstrument instrument, ITimeFrame timeFrame, IStrategy strategy, IChart chart, IBarStore localStore)
        {
            var strategyBase = strategy as StrategyBase;
            return strategyBase == null ? null : Start(new RunningStrategy(this) { StrategyBase = strategyBase, Chart = chart }, instrument, timeFrame, chart, localStore);
        }

        private IRunningStrategy Start(RunningStrategy running, IInstrument instrument, ITimeFrame timeFrame, IChart chart, IBarStore localStore)
        {
            var strategyBase = running.StrategyBase;
            if (instrument == null || timeFrame == null)
                return null;
            var history = localStore ?? Core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(instrument, timeFrame, 300)).Result;
            if (strategyBase.Account == null)
                strategyBase.Account = Core.TradingManager.GetAccount(instrument);
            if (!CanRunStrategy(strategyBase.Account, instrument, timeFrame, strategyBase))
                return null;
            var bars = new BarStore(instrument, timeFrame);
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(bars));
            strategyBase.MultiBars = multiBars;
            // A strategy started on a chart draws on it.
            if (chart != null)
                strategyBase.SetChart(chart, 0);
            lock (_sync)
            {
                running.Id = ++_lastId;
                running.Setup(instrument, timeFrame, bars);
                _running.Add(running);
                _shown.Add(running);
            }
            RunningStrategyAdded?.Invoke(this, new RunningStrategyEventArgs(running));

            strategyBase.IsRealtime = false;
            running.Initing = true;
            foreach (var bar in (history ?? (IEnumerable<Bar>)new Bar[0]).Take(Math.Max(0, (history?.Count ?? 0) - 1)))
                running.OnBar(bar);
            running.Initing = false;
            strategyBase.IsRealtime = true;
            // Its trader and statistics are set up and its background actions start; the last bar is calculated live.
            running.Init();
            if (history != null && history.Count > 0)
                running.OnBar(history[history.Count - 1]);
            Core.RealtimeManager.SubscribeLevel1(instrument, running.Quote);
            RunningStrategyStateChanged?.Invoke(this, new RunningStrategyEventArgs(running));
            NotifyRunningStatus(running, true);
            return running;
        }

        public void EditStrategy(IRunningStrategy strategy, IStrategy editedStrategy)
        {
        }

        public bool SendStrategy2Background(IRunningStrategy strategy, IChart chart, StrategyBackgroundKind backgroundKind = StrategyBackgroundKind.Default)
        {
            return strategy is RunningStrategy;
        }

        public bool ActivateStrategy(IRunningStrategy strategy, IChart chart)
        {
            return strategy is RunningStrategy;
        }

        /// <summary>
        /// With CloseTradesOnStop the strategy's open trade on its instrument is closed.
        /// </summary>
        public bool StopStrategy(IRunningStrategy strategy)
        {
            var running = strategy as RunningStrategy;
            lock (_sync)
                if (running == null || !_running.Remove(running))
                    return false;
            // It is marked stopped, its quotes unsubscribed and the window told.
            running.Stop();
            if (running.Strategy.CloseTradesOnStop)
            {
                var trade = Core.TradingManager.GetOpenedTrade(running.Strategy.Account, running.Instrument);
                if (trade != null)
                    Core.TradingManager.CloseTrade(trade, false);
            }
            // The strategy stops (its OnStop) and releases what it holds (its OnDispose).
            running.StrategyBase.Dispose();
            RunningStrategyStoped?.Invoke(this, new RunningStrategyEventArgs(running));
            return true;
        }

        public bool StopStrategy(IAccount account, IInstrument instrument, ITimeFrame timeFrame)
        {
            return FindStrategies(account, instrument, timeFrame).ToList().Aggregate(false, (stopped, s) => StopStrategy(s) | stopped);
        }

        public void CloseAllStrategies()
        {
            foreach (var strategy in RunningStrategies)
                StopStrategy(strategy);
        }

        /// <summary>
        /// A null account matches every account.
        /// </summary>
        public IEnumerable<IRunningStrategy> FindStrategies(IAccount account, IInstrument instrument, ITimeFrame timeFrame)
        {
            lock (_sync)
                return _running.Where(r => (account == null || r.Strategy.Account == null || r.Strategy.Account == account)
                    && Equals(r.Instrument, instrument) && Equals(r.TimeFrame, timeFrame)).ToList();
        }

        public bool CancelOrderRequest(ITradingOrder order)
        {
            var strategy = Owner(order);
            return strategy == null || strategy.OrderCancelRequest(order);
        }

        public bool OrderUpdating(Order4Place order4Place, IOrderUpdatingContext context)
        {
            var order = Core.TradingManager.GetOrder(order4Place.Id);
            var strategy = Owner(order);
            if (strategy != null)
                strategy.OrderUpdating(order4Place, context);
            return true;
        }

        public bool NewOrderManualSubmit(ITradingOrder order, bool bReplaced)
        {
            var strategy = Owner(order);
            if (strategy != null)
                OnStrategyOrderSubmitted(order);
            return strategy == null || (bReplaced ? strategy.OrderManualReplaced(order) : strategy.OrderManualSubmit(order));
        }

        public bool TradeAutoFlatten(ITradingTrade trade)
        {
            var running = RunningStrategies.Cast<RunningStrategy>().FirstOrDefault(r => Equals(r.Instrument, trade.Instrument));
            return running == null || running.StrategyBase.TradeAutoFlatten(trade);
        }

        public void OrderHit(ITradingOrder order)
        {
            Owner(order)?.OrderHit(order);
        }

        public string[] GetStrategiesOnOrderModeChanged(IRunningStrategy strategy, ITradingOrder order, OrderMode orderMode)
        {
            return RunningStrategies.Where(s => s != strategy && !s.Strategy.IsOrderModeAllowed(order, orderMode)).Select(s => s.Strategy.Name).ToArray();
        }

        public bool IsChartHasOwnedStrategies(IChart chart)
        {
            return false;
        }

        public void ProcessChartBuySellAction(IRunningStrategy strategy, IChart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action)
        {
            (strategy as RunningStrategy)?.StrategyBase.ProcessChartBuySellAction(chart, signal, action);
        }

        public void ProcessChartBuySellAction(IStrategy strategy, IChart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action)
        {
            (strategy as StrategyBase)?.ProcessChartBuySellAction(chart, signal, action);
        }

        public void ProcessChartTradingPadChanged(IRunningStrategy strategy, IChart originChart, TradingPadChangedEventArgs e)
        {
            (strategy as RunningStrategy)?.StrategyBase.ProcessChartTradingPadChanged(originChart, e);
        }

        /// <summary>
        /// The running strategy that placed the order; null for orders of no strategy.
        /// </summary>
        private StrategyBase Owner(ITradingOrder order)
        {
            if (order == null)
                return null;
            var running = RunningStrategies.Cast<RunningStrategy>().ToList();
            // An order the account fills while the strategy is still submitting it isn't among its orders yet: the
            // strategy named on the order, running on its instrument, takes it.
            return running.Select(r => r.StrategyBase).FirstOrDefault(s => s.GetOrder(order) != null)
                ?? running.Where(r => Equals(r.Instrument, order.Instrument) && order.Strategies != null && order.Strategies.Contains(r.StrategyBase.Name))
                    .Select(r => r.StrategyBase.TakeOrder(order)).FirstOrDefault();
        }

        private void OnNewExecution(object sender, ExecutionEventArgs e)
        {
            var owner = Owner(e.Execution.Order);
            if (owner == null)
                return;
            owner.OnTradingExecution(sender, e);
            var running = RunningStrategies.Cast<RunningStrategy>().FirstOrDefault(r => r.StrategyBase == owner);
            OnStrategyTrade(running, Core.TradingManager.GetOpenedTrade(owner.Account, running?.Instrument));
        }

        /// <summary>
        /// A change of an order's state goes to the strategy that placed the order (its OnOrderChanged).
        /// </summary>
        private void OnOrderStateChanged(object sender, OrderEventArgs e)
        {
            Owner(e.Order)?.OrderChanged(e.Order);
        }

        /// <summary>
        /// A trade opened, changed or closed goes to the strategies running on its account and instrument (their
        /// OnTradeChanged).
        /// </summary>
        private void OnTradeChanged(object sender, TradeEventArgs e)
        {
            foreach (var running in RunningStrategies.Cast<RunningStrategy>().Where(r => Equals(r.Instrument, e.Trade.Instrument)
                && (r.Strategy.Account == null || r.Strategy.Account == e.Trade.Account)))
                running.StrategyBase.TradeChanged(e.Trade);
        }
    }

    /// <summary>
    /// A strategy started by the manager, with the bars it calculates on.
    /// </summary>
    internal sealed partial class RunningStrategy : IRunningStrategy
    {
        private BarStore _bars;
        private Bar _forming;

        /// <summary>
        /// The manager's strategies run in real time; the strategy's name changes and the end of its background actions
        /// reach this running strategy.
        /// </summary>
        internal void Setup(IInstrument instrument, ITimeFrame timeFrame, BarStore bars)
        {
            Instrument = instrument;
            TimeFrame = timeFrame;
            _bars = bars;
            StartDateTime = DateTime.Now;
            IsRealTimeStrategy = true;
            Quote = OnQuote;
            strategyBase.DisplayNameChanged += OnStrategyDisplayNameChanged;
            strategyBase.BackgroundWorker.RunWorkerCompleted += OnBackgroundActionsCompleted;
        }

        private void OnStrategyDisplayNameChanged(object sender, EventArgs e)
        {
            displayNameChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The level 1 subscription, one delegate instance for subscribing and unsubscribing.
        /// </summary>
        public Level1SubscribeDelegate Quote { get; private set; }

        public IInstrument Instrument { get; private set; }
        public ITimeFrame TimeFrame { get; private set; }
        internal int BarCount { get { return _bars == null ? 0 : _bars.Count; } }

        /// <summary>
        /// The strategy calculates a new bar.
        /// </summary>
        public void OnBar(Bar bar)
        {
            if (Disposed)
                return;
            _bars.Add(bar);
            StrategyBase.Update();
            // Its stops (the trailing stop) are re-evaluated by the trade container's stop processor.
            Update(true);
        }

        /// <summary>
        /// Each quote of the instrument reaches the strategy (its OnLevel1), after the bar that its last price closes.
        /// </summary>
        private void OnQuote(Level1Quote quote)
        {
            if (Disposed)
                return;
            OnLastPrice(quote);
            StrategyBase.MarketData(new Level1Args(quote));
            OnLevel1(quote);
        }

        /// <summary>
        /// Last prices build the bar of their period; a price of a later period closes it, and the strategy
        /// calculates the closed bar. Prices of periods the history already holds are left.
        /// </summary>
        private void OnLastPrice(Level1Quote quote)
        {
            var price = quote.LastPrice;
            if (price <= 0)
                return;
            var time = TimeFrame.Truncate(quote.Timestamp, Instrument);
            lock (_bars)
            {
                if (_forming != null && time > _forming.Timestamp)
                {
                    OnBar(_forming);
                    _forming = null;
                }
                if (_forming == null)
                {
                    if (_bars.Count == 0 || time > _bars[_bars.Count - 1].Timestamp)
                        _forming = new Bar(time, price, price, price, price, quote.VolumeLast);
                    return;
                }
                _forming.High = Math.Max(_forming.High, price);
                _forming.Low = Math.Min(_forming.Low, price);
                _forming.Close = price;
                _forming.Volume += quote.VolumeLast;
            }
        }

        public override string ToString()
        {
            return StrategyBase.Name + " " + Instrument + " " + TimeFrame;
        }
    }
}
