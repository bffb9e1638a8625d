using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The members that RunningStrategy and BarsStore of CustomRunningStrategy.cs call on their own class, the
    /// strategy manager and the strategy, and that stand nowhere else.
    /// </summary>
    internal sealed partial class RunningStrategy
    {
        /// <summary>
        /// Bar requests of the strategies are made one at a time.
        /// </summary>
        private static readonly object BacktestSync = new object();
        private readonly StrategyAlertProcessor alertProcessor = new StrategyAlertProcessor();

        internal StrategyAlertProcessor AlertProcessor { get { return alertProcessor; } }

        /// <summary>
        /// The strategies of this manager run in real time.
        /// </summary>
        internal DateTime CurrentTime { get { return DateTime.Now; } }

        private static void Debug(string message)
        {
            GUI.Log.Debug(message);
        }

        private InstrumentManagers GetInstrumentManager()
        {
            return manager.GetInstrumentManager();
        }

        /// <summary>
        /// Bars calculated while the strategy's orders are held back (its history) reach no trading engine.
        /// </summary>
        internal bool IgnoreUpdateEvent()
        {
            return !strategyBase.IsRealtime;
        }

        internal void UpdateTradingEngines(bool isNewBars)
        {
            Update(isNewBars);
        }

        /// <summary>
        /// The strategy's chart shows the calculated history.
        /// </summary>
        private void HistoryBarsChanged()
        {
            strategyBase.UpdateChart();
        }

        /// <summary>
        /// The trading engines process the last history bar once.
        /// </summary>
        private void RunBarsUpdateOnlyForFirstBar()
        {
            Update(false);
        }

        /// <summary>
        /// The strategy's quotes are subscribed when it starts (StrategyManager.Start): nothing more starts here.
        /// </summary>
        private void InitializeAsynchronousExecution()
        {
        }

        /// <summary>
        /// The strategy's background actions are cancelled and its quotes unsubscribed; it is stopped.
        /// </summary>
        private void CancelAsynchronousExecution()
        {
            strategyBase.DisplayNameChanged -= OnStrategyDisplayNameChanged;
            strategyBase.BackgroundWorker.RunWorkerCompleted -= OnBackgroundActionsCompleted;
            if (strategyBase.BackgroundWorker.IsBusy)
                strategyBase.BackgroundWorker.CancelAsync();
            if (Instrument != null)
                manager.Core.RealtimeManager.UnsubscribeLevel1(Instrument, Quote);
            OnStopped();
        }

        /// <summary>
        /// False when the strategy was stopped already.
        /// </summary>
        private static bool TryStop(RunningStrategy running)
        {
            if (running.disposed)
                return false;
            running.disposed = true;
            return true;
        }

        private static void RunAsync(Action action)
        {
            Task.Run(action);
        }

        /// <summary>
        /// Runs on the thread of the strategy's chart, or at once when it has none.
        /// </summary>
        private void Invoke(Action action)
        {
            var control = Chart as Control;
            if (control != null && control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }
    }

    internal sealed partial class BarsStore
    {
        private ITimeFrame BarsPeriod { get { return BarsSeriesInfo.TimeFrame; } }

        private static void Debug(string message)
        {
            GUI.Log.Debug(message);
        }
    }

    /// <summary>
    /// A request for the bars of a store's instrument and time frame from the history manager; Finished is raised with
    /// the loaded store as sender.
    /// </summary>
    internal interface IBarsRequest
    {
        int Id { get; }
        BarsStore Store { get; }
        event EventHandler Finished;
        void Start();
        void Wait();
    }

    public sealed partial class StrategyManager
    {
        private int _requestCounter;

        internal bool ShowBacktestStatisticsOnUpdate { get; set; }

        internal IBarsRequest RequestBars(BarsSeriesInfo barsSeriesInfo, IBarStore localStore)
        {
            return new HistoryBarsRequest(this, Interlocked.Increment(ref _requestCounter), barsSeriesInfo);
        }

        /// <summary>
        /// A strategy's history is calculated: the window repaints its row.
        /// </summary>
        internal void OnHistoryLoaded(RunningStrategy running)
        {
            RunningStrategyPropertyChanged?.Invoke(this, new RunningStrategyEventArgs(running));
        }

        private sealed class HistoryBarsRequest : IBarsRequest
        {
            private readonly StrategyManager _manager;
            private Task _task;

            public HistoryBarsRequest(StrategyManager manager, int id, BarsSeriesInfo info)
            {
                _manager = manager;
                Id = id;
                Store = new BarsStore(null, new BarStore(info.Instrument, info.TimeFrame), info) { HistoryRequestId = id };
            }

            public int Id { get; private set; }
            public BarsStore Store { get; private set; }
            public event EventHandler Finished;

            public void Start()
            {
                var info = Store.BarsSeriesInfo;
                _task = _manager.Core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(info.Instrument, info.TimeFrame, 300)).ContinueWith(t =>
                {
                    if (t.Status == TaskStatus.RanToCompletion && t.Result != null)
                        Store.Store.AddRange(t.Result);
                    Store.HistoryRequestId = 0;
                    Finished?.Invoke(Store.Store, EventArgs.Empty);
                });
            }

            public void Wait()
            {
                _task?.Wait();
            }
        }
    }

    internal sealed partial class InstrumentManagers
    {
        /// <summary>
        /// No alternate store and provider and no external store of bars are set up in this program.
        /// </summary>
        public bool UsingAlternateExternalDataStoreAndProvider { get; set; }
        public BarsStore ExternalDataStore { get; set; }
    }

    /// <summary>
    /// A series of values of a store, by the name GetNameAndValueSeriesPairs gives it.
    /// </summary>
    internal interface ISeries : IEnumerable
    {
    }

    internal sealed class BarSeries : List<Bar>, ISeries
    {
        public BarSeries(IEnumerable<Bar> bars) : base(bars)
        {
        }
    }

    internal static class RunningStrategyStoreExtensions
    {
        /// <summary>
        /// A store's bars, as the one series "Bars".
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> GetNameAndValueSeriesPairs(this IBarStore store)
        {
            yield return new KeyValuePair<string, object>("Bars", new BarSeries(store));
        }

        /// <summary>
        /// The bars of the series later than the store's last bar are added to it.
        /// </summary>
        public static void AssignSeries(this IBarStore store, string name, ISeries series)
        {
            lock (store)
            {
                var last = store.Count == 0 ? DateTime.MinValue : store[store.Count - 1].Timestamp;
                store.AddRange((series as IEnumerable<Bar> ?? new Bar[0]).Where(b => b.Timestamp > last));
            }
        }

        /// <summary>
        /// The index of the first bar at or after the time; the store's count when there is none.
        /// </summary>
        public static int IndexOf(this IBarStore store, DateTime timestamp)
        {
            var index = store.ToList().FindIndex(b => b.Timestamp >= timestamp);
            return index < 0 ? store.Count : index;
        }

        public static DateTime GetTimestamp(this Bar bar)
        {
            return bar.Timestamp;
        }

        /// <summary>
        /// Inside the instrument's trading hours; an instrument without trading hours is always in the market.
        /// </summary>
        public static bool IsTimeInMarket(this IInstrument instrument, long ticks)
        {
            var hours = (instrument as Instrument)?.GetTradingHours();
            return hours == null || hours.IsEmpty || hours.IsDateTimeIn(new DateTime(ticks));
        }
    }

    /// <summary>
    /// A time in the bar period that holds it: Ticks is the start of that bar.
    /// </summary>
    internal struct InstrumentDateTime
    {
        public readonly long Ticks;

        public InstrumentDateTime(ITimeFrame period, DateTime timestamp)
        {
            Ticks = (period == null ? timestamp : period.Truncate(timestamp, null)).Ticks;
        }
    }
}

namespace ValbeZa.API
{
    /// <summary>
    /// The trade-system members of a strategy that the running strategy (CustomRunningStrategy.cs) calls.
    /// </summary>
    public abstract partial class CalculatedStrategyBase
    {
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly StrategyStatisticsResults backtestStatisticsResults = new StrategyStatisticsResults();
        private readonly OptionSwitcherManager optionSwitcherManager = new OptionSwitcherManager();
        private readonly StrategyTradeSystem tradeSystem = new StrategyTradeSystem();
        private readonly OrderstateProcessor orderstateProcessor = new OrderstateProcessor();

        internal TradeContainer Trader { get; set; }
        internal object ChartWindow { get; set; }
        internal BackgroundWorker BackgroundWorker { get { return backgroundWorker; } }
        internal StrategyStatisticsResults BacktestStatisticsResults { get { return backtestStatisticsResults; } }
        internal OptionSwitcherManager OptionSwitcherManager { get { return optionSwitcherManager; } }
        internal StrategyTradeSystem TradeSystem { get { return tradeSystem; } }
        internal OrderstateProcessor OrderstateProcessor { get { return orderstateProcessor; } }

        /// <summary>
        /// Pending entry signals, alerts and stop re-evaluations of the bar; the running strategy processes each once.
        /// </summary>
        internal readonly List<object> Signals = new List<object>();
        internal readonly List<object> Alerts = new List<object>();
        internal readonly List<object> Stops = new List<object>();

        [Browsable(false)]
        public StatisticsCalculationModus StatisticsCalculationMode { get; set; }

        /// <summary>
        /// With a positive count the statistics are recalculated in the background on each bar.
        /// </summary>
        [Browsable(false)]
        public int AutoStatisticsCalculationIntervalBars { get; set; }

        [Browsable(false)]
        public int AutoStatisticsCalculationProgress { get; internal set; }

        [Browsable(false)]
        public bool ProcessClosePriceOnLevel1Events { get; set; } = true;

        [Browsable(false)]
        public bool ProcessBidAskPriceOnLevel1Events { get; set; }

        [Browsable(false)]
        public ManualOrderPlacementType ManualOrderPlacement { get; set; }

        public virtual IEnumerable<IInstrument> GetConnectedInstruments()
        {
            return Instrument == null ? new IInstrument[0] : new[] { Instrument };
        }

        /// <summary>
        /// The statistics go to the API output window.
        /// </summary>
        internal void ShowBacktestStatistics()
        {
            Print(BacktestStatisticsResults.ToString());
        }
    }

    public enum StatisticsCalculationModus
    {
        Manual,
        OnInit
    }

    public enum ManualOrderPlacementType
    {
        None,
        UntilFirstSubmissionOfOrder
    }

    internal enum RunningStrategyPositionStatus
    {
        BarUpdate,
        Level1Update,
        Level2Update
    }

    /// <summary>
    /// The strategy's statistics: its trades, and the net profit of the closed ones.
    /// </summary>
    internal sealed class StrategyStatisticsResults
    {
        private int _barsSinceCalculation;

        public int TotalTrades { get; private set; }
        public double NetProfit { get; private set; }

        public void Calculate(IStrategy strategy)
        {
            Calculate(strategy, true, 0, null);
        }

        /// <summary>
        /// Unless forced, the statistics are recalculated once every intervalBars calls, one a bar.
        /// </summary>
        public void Calculate(IStrategy strategy, bool force, int intervalBars, IProgress<int> progress)
        {
            if (!force && ++_barsSinceCalculation < intervalBars)
                return;
            _barsSinceCalculation = 0;
            var trades = (strategy as StrategyBase)?.Trades?.ToList() ?? new List<ITrade>();
            TotalTrades = trades.Count;
            NetProfit = trades.Sum(t => t.ClosedProfitLoss);
            progress?.Report(100);
        }

        public override string ToString()
        {
            return "Trades: " + TotalTrades + ", net profit: " + NetProfit;
        }
    }

    /// <summary>
    /// The strategy's trades of a running strategy and the processor that re-evaluates their stops.
    /// </summary>
    internal sealed class TradeContainer
    {
        public TradeContainer(RunningStrategy runningStrategy)
        {
            RunningStrategy = runningStrategy;
            StopProcessor = new StopProcessor();
        }

        public RunningStrategy RunningStrategy { get; private set; }
        public StopProcessor StopProcessor { get; private set; }
    }

    /// <summary>
    /// Re-evaluates the strategy's stops (its Stops: the working trailing stop) on each bar: the trailing stop follows
    /// the bar's close (StrategyBase.UpdateCalculationSettings). Its stop loss and profit target are orders at fixed
    /// prices, and the trailing stop follows closes, not quotes, so a quote or market-depth update changes none.
    /// </summary>
    internal sealed class StopProcessor
    {
        public void Process(RunningStrategy running, RunningStrategyPositionStatus status, object update, DateTime currentTime)
        {
            if (status == RunningStrategyPositionStatus.BarUpdate)
                running.StrategyBase.UpdateCalculationSettings();
        }

        public void Process(RunningStrategy running, object update, RunningStrategyPositionStatus status, DateTime currentTime)
        {
        }
    }

    /// <summary>
    /// Stand-ins of the trade-system engine's other processors: no option switcher, alert, entry signal or order state
    /// of the trade system is registered in this program, so each has nothing to process.
    /// </summary>

    internal sealed class OptionSwitcherManager
    {
        public void Clear()
        {
        }

        public void OnBarUpdate()
        {
        }

        public void OnLevel1(Level1Quote quote, DateTime currentTime)
        {
        }

        public void OnLevel2(DatafeedLevel2Update update, Operation operation, DateTime currentTime)
        {
        }
    }

    internal sealed class StrategyTradeSystem
    {
        public void ProcessBarUpdate(bool isNewBars, DateTime currentTime)
        {
        }
    }

    internal sealed class OrderstateProcessor
    {
        public void Process()
        {
        }
    }

    internal sealed class StrategyAlertProcessor
    {
        public void OnBarUpdate(IUpdatedBars bars, DateTime currentTime)
        {
        }

        public void ReEvaluateAlerts()
        {
        }
    }
}
