/*
 * Holds per-strategy runtime state. BarsStore buffers one bar series for a RunningStrategy and
 * forwards its updates, and RunningStrategy wires a StrategyBase to the manager, a trade container
 * and market-data callbacks. A bar update goes into its own store first. It reaches the alert
 * processor and trading engines only once every store of the strategy has a zero HistoryRequestId
 * and the strategy is not initing. Init must run once before Update does anything.
 * StartCachingAndGetHistory requests history from the external store and copies it into the local
 * store on background tasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    internal sealed partial class BarsStore
	{
		/// <summary>
		/// OnBarUpdate treats zero as ready and processes bars only when every store of the owning
		/// strategy reads zero.
		/// </summary>
		public int HistoryRequestId;
		public readonly IBarStore Store;
		public readonly BarsSeriesInfo BarsSeriesInfo;
		private readonly RunningStrategy runningStrategy;

        internal BarsStore(RunningStrategy runningStrategy, IBarStore store, BarsSeriesInfo barsSeriesInfo)
		{
			this.runningStrategy = runningStrategy;
			Store = store;
			BarsSeriesInfo = barsSeriesInfo;
		}

        /// <summary>
        /// Converts the timestamp through the bars period into instrument ticks and asks the
        /// instrument whether that moment falls inside market hours.
        /// </summary>
        internal bool IsDateTimeInMarket(DateTime timestamp)
        {
            var instrumentDateTime = new InstrumentDateTime(BarsPeriod, timestamp);
            return BarsSeriesInfo.Instrument.IsTimeInMarket(instrumentDateTime.Ticks);
        }

        /// <summary>
        /// While the strategy is initing, bars are logged but not stored. Bars outside market hours
        /// are always dropped. Example: with three stores, one of which still has a request id, i
        /// reaches 2, which differs from 3, so processing stops after storing.
        /// </summary>
        internal void OnBarUpdate(IUpdatedBars bars)
		{
            if (!runningStrategy.Initing)
			    Store.AddRange(bars.Where(b => IsDateTimeInMarket(b.GetTimestamp())));
			Debug ($"[{BarsSeriesInfo.Instrument.Name}@{BarsSeriesInfo.TimeFrame.Name}] Received {bars.Count} Bars in{(runningStrategy.Initing ? " init" : "")} backtest. Last: {bars.LastOrDefault ()}");
			var i = 0;
            foreach (var b in runningStrategy.BarsStores) {
				if (b.HistoryRequestId == 0)
					++i;
			}
            if (i != runningStrategy.BarsStores.Count)
				return;
            if (runningStrategy.Initing)
                return;
            var currentTime = runningStrategy.CurrentTime;
            runningStrategy.AlertProcessor.OnBarUpdate (bars, currentTime);
            // Alerts still receive the bars even when IgnoreUpdateEvent suppresses the
            // trading-engine update.
            if (runningStrategy.IgnoreUpdateEvent ())
                return;
            runningStrategy.UpdateTradingEngines(false);
            Debug($"[{BarsSeriesInfo.Instrument.Name}@{BarsSeriesInfo.TimeFrame.Name}] Done bar processing.");        
        }
	}

    internal sealed partial class RunningStrategy : IRunningStrategy
    {
        #region Properties

        private readonly StrategyManager manager;
        private int requestCounter;
        private DateTime startDateTime;
        private bool isRealTimeStrategy;
        private bool disposed;
        private StrategyBase strategyBase;
        private int id;
        public int Id { get { return id; } set { id = value; } }

        /// <summary>
        /// Backing delegates for the custom-accessor events, raised directly after a null check.
        /// </summary>
        private EventHandler historyLoaded;

        private EventHandler displayNameChanged;
                  
        internal event EventHandler HistoryLoaded
        {
            add { historyLoaded += value; }
            remove { historyLoaded -= value; }
        }

        public event EventHandler DisplayNameChanged
        {
            add { displayNameChanged += value; }
            remove { displayNameChanged -= value; }
        }

        public event EventHandler<OrderEventArgs> OrderWarning
        {
            add { }
            remove { }
        }

        public IStrategy Strategy { get { return strategyBase as IStrategy; } }
        internal bool IsRealTimeStrategy { get { return isRealTimeStrategy; } set { isRealTimeStrategy = value; } }
        public DateTime StartDateTime { get { return startDateTime; } set { startDateTime = value; } }
        /// <summary>
        /// Always reports true and ignores assignment, so Update's auto-statistics branch depends
        /// only on the interval.
        /// </summary>
        public bool BackgroundRunning { get { return true; } set { } }
        public bool Disposed { get { return disposed; } }

        /// <summary>
        /// Marked volatile so reads on other threads see the latest loader reference.
        /// </summary>
        private volatile HistoryBatchLoader historyLoader;
        internal readonly List<BarsStore> BarsStores;
        internal readonly List<BarsSeriesInfo> BarsSeries;
        internal readonly HashSet<IInstrument> Instruments4Trading;

        private readonly List<Action> postSetupActions;
        /// <summary>
        /// Inited is set once by Init. Initing gates bar storage and every update path below.
        /// </summary>
        internal bool Inited;
        internal bool Initing;
        internal StrategyBase StrategyBase { get { return strategyBase; } set { strategyBase = value; } }

        internal List<Action> PostSetupActions { get { return postSetupActions; } }

        #endregion

        #region Constructor		

        internal RunningStrategy(StrategyManager manager)
        {
            this.manager = manager;
            BarsStores = new List<BarsStore>();
            BarsSeries = new List<BarsSeriesInfo>();
            Instruments4Trading = new HashSet<IInstrument>();
            postSetupActions = new List<Action>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns at once if already initialised. Otherwise it installs a new trade container,
        /// computes statistics here when the mode is OnInit, clears option switchers and the chart
        /// link, and starts the background worker. Inited is set last, so an exception in an
        /// earlier step leaves the strategy uninitialised.
        /// </summary>
        internal void Init()
        {
            if (Inited)
                return;
            var strategyBase = this.strategyBase;
            strategyBase.Trader = new TradeContainer(this);

            if (strategyBase.StatisticsCalculationMode == StatisticsCalculationModus.OnInit)
                strategyBase.BacktestStatisticsResults.Calculate(Strategy);

            strategyBase.OptionSwitcherManager.Clear();
            strategyBase.ChartWindow = null;
            strategyBase.BackgroundWorker.RunWorkerAsync();

            Inited = true;
        }

        /// <summary>
        /// Returns 0 when an alternate external store and provider is in use or when there is no
        /// external store. Otherwise it creates the bars request under BacktestSync and runs it on
        /// a pool thread. On Finished, each named series of the finished store is assigned into the
        /// local store on a further task, and the pool thread waits for the copy tasks queued by
        /// then. The request id is returned at once, before data arrives.
        /// </summary>
        internal int StartCachingAndGetHistory(IBarStore localStore)
		{
            var instrumentManager = GetInstrumentManager();
		    if (instrumentManager.UsingAlternateExternalDataStoreAndProvider)
		        return 0;
		    var externalStore = instrumentManager.ExternalDataStore;
		    if (externalStore != null)
		    {
                IBarsRequest request;
		        lock (BacktestSync)
		        {
		            request = manager.RequestBars(externalStore.BarsSeriesInfo, localStore);
		        }

		        var requestFinishedTasks = new List<Task>();

		        EventHandler requestFinished = (s, e) =>
		        {
		            Debug($"Received history '{externalStore}'");
		            requestFinishedTasks.Add(Task.Run(() =>
		            {
		                foreach (var pair in ((IBarStore) s).GetNameAndValueSeriesPairs())
		                    localStore.AssignSeries(pair.Key, pair.Value as ISeries);
		            }));
		        };

		        request.Finished += requestFinished;

		        var task = Task.Run(() =>
		        {
		            var startDate = localStore.StartDate;
		            // A MinValue start date counts as index 0. The value only feeds the log line.
		            var localStoreStartIndex = startDate == DateTime.MinValue ? 0 : localStore.IndexOf(startDate);
		            Debug($"[{request.Store.BarsSeriesInfo.Instrument.Name}@{request.Store.BarsSeriesInfo.TimeFrame.Name}] Fetching rest of data from internal DB starting from {localStore.Count - localStoreStartIndex} bars till the end");
		            request.Start();
		            request.Wait();
                    Task.WaitAll(requestFinishedTasks.ToArray());
				});

		        return request.Id;
		    }
		    return 0;
		}

        /// <summary>
        /// The sender must be a BackgroundWorker, or reading CancellationPending throws
        /// NullReferenceException. A cancelled load skips the history refresh and the HistoryLoaded
        /// event, but the first-bar update, the manager notification and the asynchronous-execution
        /// setup still run.
        /// </summary>
        private void OnBackgroundActionsCompleted(object sender, EventArgs e)
        {
            Debug("RunningStrategy.strategy_BackgroundActionsCompleted BEGIN");

            var loadingWasCanceled = (sender as BackgroundWorker).CancellationPending;
            if (!loadingWasCanceled)
            {
                HistoryBarsChanged();

                if (historyLoaded != null)
                    historyLoaded(Strategy, new EventArgs());
            }
            RunBarsUpdateOnlyForFirstBar();
            manager.OnHistoryLoaded(this);
            InitializeAsynchronousExecution();

            Debug("RunningStrategy.strategy_BackgroundActionsCompleted END");
        }

        /// <summary>
        /// TryStop decides whether a stop happens. Asynchronous execution is cancelled only when it
        /// does.
        /// </summary>
        internal void Stop()
        {
            if (!TryStop(this))
                return;
            CancelAsynchronousExecution();
        }

        private void OnStopped()
        {
            manager.NotifyRunningStatus(this, false);
            Debug($"Strategy '{this}' stopped.");
        }

        /// <summary>
        /// Raises DisplayNameChanged and asks the manager to show the strategy, in backtest mode
        /// when Backtesting is set.
        /// </summary>
        private void OnExecutionAborted(object sender, EventArgs e)
        {
            if (displayNameChanged != null)
                displayNameChanged(this, new EventArgs());
            var strategyBase = this.strategyBase;
            manager.UserShowStrategy(this as IRunningStrategy, strategyBase.Backtesting != null);
            // The abort is logged only when the strategy base is not initialised or has no
            // connected instruments.
            if (strategyBase.IsInitted && strategyBase.GetConnectedInstruments().Count() != 0)
                return;
            Debug($"Strategy '{this}' execution aborted.");
        }

        /// <summary>
        /// Runs only after Init, outside initing, and once the strategy base reports itself
        /// initialised. The order is option switchers, then pending signals to the trade system,
        /// alert re-evaluation, stops (skipped while IgnoreUpdateEvent holds) and finally the
        /// order-state processor. Signal and alert queues are cleared after handling, so each
        /// update starts empty.
        /// </summary>
        internal void Update(bool isNewBars)
        {
            var strategyBase = this.strategyBase;
            if (Disposed || Initing || !Inited || !strategyBase.IsInitted)
                return;
            var currentTime = CurrentTime;
            strategyBase.OptionSwitcherManager.OnBarUpdate();
            if (strategyBase.Signals.Count > 0)
            {
                strategyBase.TradeSystem.ProcessBarUpdate(isNewBars, currentTime);
                strategyBase.Signals.Clear();
            }
            if (strategyBase.Alerts.Count > 0)
            {
                AlertProcessor.ReEvaluateAlerts();
                strategyBase.Alerts.Clear();
            }
            if (strategyBase.Stops.Count > 0 && !IgnoreUpdateEvent()) // don't process if orderstate is not loaded yet
            {
                Debug("RunningStrategy.Update: Calling re-evaluation of stops due to operation extension");
                strategyBase.Trader.StopProcessor.Process(this, RunningStrategyPositionStatus.BarUpdate, null, currentTime);
            }
            strategyBase.OrderstateProcessor.Process();
            // With a positive interval, statistics are recomputed in a background run scheduled
            // through Invoke. Progress<int> feeds the strategy's progress value from 0 upward, and
            // the statistics display is refreshed through Invoke when the manager asks for it.
            if (BackgroundRunning && strategyBase.AutoStatisticsCalculationIntervalBars > 0)
            {
                Action action = delegate
                                    {
                                        RunAsync(delegate
                                                     {
                                                         strategyBase.AutoStatisticsCalculationProgress = 0;
                                                         Progress<int> progress1 =
                                                             new Progress<int>(delegate(int progress)
                                                                                   {
                                                                                       strategyBase
                                                                                           .AutoStatisticsCalculationProgress
                                                                                           = progress;
                                                                                   });
                                                         strategyBase.BacktestStatisticsResults.Calculate(Strategy, false,
                                                                                          strategyBase
                                                                                              .AutoStatisticsCalculationIntervalBars,
                                                                                          progress1);
                                                         if (manager.ShowBacktestStatisticsOnUpdate)
                                                             Invoke(new Action(delegate
                                                                              {
                                                                                  strategyBase.ShowBacktestStatistics();
                                                                              }));
                                                     });
                };
                Invoke(action);
            }
        }

        /// <summary>
        /// Closing-price quotes pass only when the strategy processes close prices on Level 1.
        /// Bid/ask quotes pass when bid/ask processing is on, or while manual placement lasts until
        /// the first order and no trade exists yet. Example: bid/ask off, mode
        /// UntilFirstSubmissionOfOrder and zero trades make the bracket false, so the quote reaches
        /// the stop processor.
        /// </summary>
        internal void OnLevel1(Level1Quote quote)
        {
            var isClosingPriceUpdate = quote.IsClosingPriceUpdate;
            var tsp = strategyBase;
            if (Disposed || Initing || (isClosingPriceUpdate && !tsp.ProcessClosePriceOnLevel1Events) || !tsp.IsInitted)
                return;
            if (!isClosingPriceUpdate && !tsp.ProcessBidAskPriceOnLevel1Events && (tsp.ManualOrderPlacement != ManualOrderPlacementType.UntilFirstSubmissionOfOrder || tsp.Trades.Count != 0))
                return;
            var currentTime = CurrentTime;
            tsp.OptionSwitcherManager.OnLevel1(quote, currentTime);
            tsp.Trader.StopProcessor.Process(this, quote, RunningStrategyPositionStatus.Level1Update, currentTime);         
        }

        /// <summary>
        /// Uses the same bid/ask gate as OnLevel1 and also ignores null updates. There is no
        /// closing-price case.
        /// </summary>
        internal void OnLevel2(DatafeedLevel2Update level2Update, Operation operation)
        {
            var tsp = strategyBase;
            if (Disposed || level2Update == null || Initing || !tsp.IsInitted || (!tsp.ProcessBidAskPriceOnLevel1Events && (tsp.ManualOrderPlacement != ManualOrderPlacementType.UntilFirstSubmissionOfOrder || tsp.Trades.Count != 0)))
                return;
            var currentTime = CurrentTime;
            tsp.OptionSwitcherManager.OnLevel2(level2Update, operation, currentTime);
            tsp.Trader.StopProcessor.Process(this, level2Update, RunningStrategyPositionStatus.Level2Update, currentTime);
        }

        #endregion
    }

    /// <summary>
    /// Named list type for RunningStrategy instances, adding nothing beyond List.
    /// </summary>
    internal sealed class RunningStrategyList : List<RunningStrategy>
    {
        #region Constructors

        public RunningStrategyList() { }

        #endregion
    }
}
