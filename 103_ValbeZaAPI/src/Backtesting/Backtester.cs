using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Tasks;
#if UNRESOLVED_API // ValbeZa.UserCode.BarsSeries stands nowhere.
using BarsSeries = ValbeZa.UserCode.BarsSeries;
#endif
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.Backtesting
{
	using ValbeZa.API.Backtesting.DataStores;

	/// <summary>
	/// Accepts every quote and tick, so bar builders used in backtesting never drop historical
	/// data.
	/// </summary>
	internal sealed class BacktestBarBuilderQuotesFilter : IBarBuilderQuotesFilter
	{
		public bool Filter(IBarBuilder barBuilder, Level1Quote quote)
		{
			return true;
		}

		public bool Filter(IBarBuilder barBuilder, DatafeedTickData tick)
		{
			return true;
		}
	}
	
	internal sealed partial class Backtester : IBacktester, IProgressProvider, IDisposable, IDataStoreVisitor, IBacktestingInfo
	{
		/// <summary>
		/// Creates the store a run replays, when the backtester is given none.
		/// </summary>
		public delegate IDataStore DataStoreCreateCallback(IBacktester backtester);

		private readonly ICore _core;
		private readonly IStrategy _strategy;
		private readonly IBacktestingSettings _settings;
		private readonly DataStoreCreateCallback _dataStoreCreateCallback;
		private IDataStore _dataStore;
		private readonly ITradingProcessor _tradingProcessor;
		private readonly IStatisticHandler _statisticHandler;

		private BacktestingState _state = BacktestingState.None;

		private readonly AlroniaCancellationToken _cancellationToken = new AlroniaCancellationToken();

		private List<IBarBuilder> _barBuildersOrderedByTimeFrames;

		private EventHandler<BacktestingStateEventArgs> _stateChanged;
		private EventHandler<ProgressProviderStatusEventArgs> _started;
		private EventHandler<ProgressProviderStatusEventArgs> _progress;
		private EventHandler<ProgressProviderStatusEventArgs> _finished;
		private bool _progressStarted;

		/// <summary>
		/// This overload creates the data store lazily through the callback when Start runs, so
		/// each run gets a fresh store.
		/// </summary>
		public Backtester(ICore core, IStrategy strategy, IBacktestingSettings settings,
												DataStoreCreateCallback dataStoreCreateCallback,
												ITradingProcessor tradingProcessor, IStatisticHandler statisticHandler)
		{
			if (core == null) throw new ArgumentNullException("core");
			if (strategy == null) throw new ArgumentNullException("strategy");
			if (settings == null) throw new ArgumentNullException("settings");
			if (dataStoreCreateCallback == null) throw new ArgumentNullException("dataStoreCreateCallback");
			if (tradingProcessor == null) throw new ArgumentNullException("tradingProcessor");
			if (statisticHandler == null) throw new ArgumentNullException("statisticHandler");

			_core = core;
			_strategy = strategy;
			_settings = settings;
			_dataStoreCreateCallback = dataStoreCreateCallback;
			_tradingProcessor = tradingProcessor;
			_statisticHandler = statisticHandler;
		}

		/// <summary>
		/// This overload takes an existing data store; Start disposes it and clears the field once
		/// the run ends.
		/// </summary>
		public Backtester(ICore core, IStrategy strategy, IBacktestingSettings settings,
												IDataStore dataStore,
												ITradingProcessor tradingProcessor, IStatisticHandler statisticHandler)
		{
			if (core == null) throw new ArgumentNullException("core");
			if (strategy == null) throw new ArgumentNullException("strategy");
			if (settings == null) throw new ArgumentNullException("settings");
			if (dataStore == null) throw new ArgumentNullException("dataStore");
			if (tradingProcessor == null) throw new ArgumentNullException("tradingProcessor");
			if (statisticHandler == null) throw new ArgumentNullException("statisticHandler");

			_core = core;
			_strategy = strategy;
			_settings = settings;
			_dataStore = dataStore;
			_tradingProcessor = tradingProcessor;
			_statisticHandler = statisticHandler;
		}

		#region Properties

		public ICore Core {
			get { return _core; }
		}

		public IStrategy Strategy {
			get { return _strategy; }
		}

		/// <summary>
		/// Cast without a check: the strategy passed to the constructor must derive from
		/// StrategyBase or every member using this throws InvalidCastException.
		/// </summary>
		private StrategyBase StrategyBase {
			get { return (StrategyBase)_strategy; }
		}

		public IBacktestingSettings Settings {
			get { return _settings; }
		}

		public IDataStore DataStore {
			get { return _dataStore; }
		}

		public ITradingProcessor TradingProcessor {
			get { return _tradingProcessor; }
		}

		public IStatisticHandler StatisticHandler {
			get { return _statisticHandler; }
		}

		public BacktestingState State {
			get { return _state; }
		}

		/// <summary>
		/// The time frame of the bars the run loads (daily unless the runner sets another).
		/// </summary>
		public ITimeFrame TimeFrame { get; set; } = ValbeZa.Plugins.TimeFrame.Day1;

		#endregion

		public event EventHandler<BacktestingStateEventArgs> StateChanged
		{
			add { _stateChanged += value; }
			remove { _stateChanged -= value; }
		}

		private void RaiseStateChanged(BacktestingState oldState, Exception exception)
		{
			var arg = new BacktestingStateEventArgs(_state, exception);

			EventHandler<BacktestingStateEventArgs> handler = _stateChanged;
			if (handler != null)
				handler(this, arg);
		}

		/// <summary>
		/// Does nothing and raises no event when oldState already equals the current state.
		/// </summary>
		private void ChangeStateToInitialized(BacktestingState oldState, Exception exception)
		{
			if (oldState == _state)
				return;

			_state = BacktestingState.SetUp;
			RaiseStateChanged(oldState, exception);
		}
	
		// The platform task (TaskService, AlroniaTask, Tracing), the strategy's backtesting flags and caches,
		// Indicator.LastValueCache, the bars requests of its BarsSeries, GlobalBarsRequestAdapter and the contract lifetime,
		// BarsDataProvider.GetBarsHistory/UpdateEntireCache, the store's visitors and reset, and the processor's
		// Initialize/Run/CleanUp stand nowhere: the run below replays the store's bars on a worker thread instead.
#if UNRESOLVED_API
		/// <summary>
		/// Runs the whole backtest as a platform task; cancellation goes through
		/// _cancellationToken, which Stop signals.
		/// </summary>
		public void Start()
		{
			var taskGuid = Guid.NewGuid();

			_core.TaskService.Start(new AlroniaTask()
			{
				TaskType = TaskTypes.Backtesting,
                TaskShortName = "BT " + this.Strategy.Name,
                TaskDescription = this.Strategy.Name,
				TaskGuid = taskGuid,
                CancellationToken = _cancellationToken,
                ProgressProvider = this,
                ShowProgressInControlCenter = true,
				TaskAction = ts =>
				{
                    Tracing.Trace(taskGuid, TracingLevel.INFO, "StartBacktesting: " + this.Strategy.Name + "(" + this.Strategy.InstanceId + ")" +
                                                                    ", Timeframe: " + this.Strategy.Period.Name +
                                                                    ", Instrument: " + this.Strategy.Instrument.Symbol);
                    
					// Captured before the state changes so StateChanged can report the transition
					// from it.
					BacktestingState oldState = _state;
					Exception exception = null;

					// A cancel requested before the task starts throws here, before any strategy
					// flag or cache is touched.
					_cancellationToken.ThrowIfCancellationRequested();
					EventHandler<ProgressProviderStatusEventArgs> progressHandler = OnTradingProcessorProgress;

					try
					{
						_state = BacktestingState.Running;

                        // The strategy flags and caches are switched into backtesting mode before
                        // data loads; the outer finally restores them in reverse order whatever
                        // happens.
                        _strategy.IsInverted = false;
						_strategy.IsInBacktestingMode = true;
						_strategy.EnableInternalOrders();
						_strategy.IsTesting = false;
						// Routes indicator last-value caching to this strategy instance for the
						// run; switched back to null in the outer finally.
						Indicator.LastValueCache.Switch(Core.LastValueCacheProvider, _strategy.InstanceId);
						_strategy.BarsSeriesCache.Clear();
						_strategy.BarsSeriesCache.Enable();
						_strategy.IsTesting = true;

						int dataStoreCreateCallbackCount = 0;
						// Only a store created here counts, because only such a store gets
						// ResetAllDataObjects after preloading.
						if (_dataStore == null)
						{
							_dataStore = _dataStoreCreateCallback(this);
							++dataStoreCreateCallbackCount;
							if (_dataStore == null)
								throw new InvalidOperationException("datastore is null after DataStoreCreateCallback() returned");
						}

						// Each request range is clamped to the contract lifetime, e.g. a request
						// from an earlier date than LifetimeStart starts at LifetimeStart instead.
						var requests = StrategyBase.Bars.GetBarsRequests();
                        requests.ForEach(x => 
                        {
                            Contract c = GlobalBarsRequestAdapter.Get(x.Instrument);
                            if (x.FromTime < c.LifetimeStart)
                                x.FromTime = c.LifetimeStart;

                            if (x.ToTime > c.LifetimeEnd)
                                x.ToTime = c.LifetimeEnd;
                        });
						// Progress total is the number of bars requests; EndProgress in the
						// finally always pairs this Started with a Finished, even if loading
						// throws.
						RaiseStarted(new ProgressProviderStatusEventArgs(this, 0, requests.Count, "Preloading"));
						try
						{
							_core.BarsDataProvider.GetBarsHistory(_dataStore, GetBarsHistoryFlags.AsFastAsPossible | GetBarsHistoryFlags.QuotesNotRequired | GetBarsHistoryFlags.NoUpdateBarsSeriesCache, requests);
						}
						finally
						{
							EndProgress();
						}

						// Preloading leaves data objects filled; a freshly created store is reset
						// so the run replays from the start.
						if (dataStoreCreateCallbackCount > 0) _dataStore.ResetAllDataObjects();

						// Registering as visitor makes the store call NewQuote on this backtester
						// during the run; it is removed in the finally so a failed run stops
						// receiving quotes.
						_dataStore.AddVisitor(this);
						_dataStore.IsInBacktestingMode = true;

						_core.BarsDataProvider.UpdateEntireCache();

						_tradingProcessor.Initialize(this);
						try
						{
							_tradingProcessor.VerifyPreconditionsAndFixErrors();


							// Blocks until the processor stops; progressHandler is passed by ref
							// so the processor may replace it.
							BacktestingStoppedReason stoppedReason = _tradingProcessor.Run(ref progressHandler);        //main loop

							// Only CompletedAllInstruments counts as success; cancellation and any
							// other reason become the exception reported with StateChanged.
							switch (stoppedReason)
							{
								case BacktestingStoppedReason.CompletedAllInstruments:
									exception = null;
									break;

								case BacktestingStoppedReason.CancelledByUser:
									exception = new OperationCanceledException();
									break;

								default:
									exception = new InvalidOperationException(string.Format("invalid BacktestingStoppedReason {0}", stoppedReason));
									break;
							}
						}
						finally
						{
							_tradingProcessor.CleanUp();

							_dataStore.IsInBacktestingMode = false;
							_dataStore.RemoveVisitor(this);

							_core.BarsDataProvider.UpdateEntireCache();
						}

						// Reached only when Run returned; a stopped reason other than completion
						// still ends in Completed, with the exception carried in the event.
						_state = BacktestingState.Completed;
					}
					catch (Exception ex)
					{
                        Tracing.Trace(taskGuid, TracingLevel.ERROR, "Backtester.Start() Exception: " + ex.ToString());

						// Any failure, including cancellation thrown by the token, ends here; the
						// exception goes to StateChanged instead of propagating out of the task.
						_state = BacktestingState.CompletedWithException;
						exception = ex;
					}
					finally
					{
						_strategy.IsTesting = false;
						_strategy.IsInBacktestingMode = false;
						_strategy.BarsSeriesCache.Disable();
						_strategy.BarsSeriesCache.Clear();
						Indicator.LastValueCache.Switch(Core.LastValueCacheProvider, null);

						// The nested finally clears the store field even if Dispose or a
						// StateChanged handler throws, so a later Start asks the callback again.
						try
						{
							if (_dataStore != null)
								_dataStore.Dispose();

							RaiseStateChanged(oldState, exception);
						}
						finally
						{
							_dataStore = null;
						}
					}
				}
			});
		}
#else
		/// <summary>
		/// Runs the backtest on a worker thread: the store's history bars are replayed one by one; the orders
		/// working when a bar opens are filled on it, then the strategy calculates the bar and the bar's close
		/// values the open trades. Cancellation goes through _cancellationToken, which Stop signals.
		/// </summary>
		public void Start()
		{
			System.Threading.Tasks.Task.Run(new Action(Run));
		}

		private void Run()
		{
			// Captured before the state changes so StateChanged can report the transition from it.
			BacktestingState oldState = _state;
			Exception exception = null;
			try
			{
				_state = BacktestingState.Calculating;
				if (_dataStore == null)
				{
					_dataStore = _dataStoreCreateCallback(this);
					if (_dataStore == null)
						throw new InvalidOperationException("datastore is null after DataStoreCreateCallback() returned");
				}
				// The store loads the bars of the instrument the strategy is tagged with, in the settings' range.
				var requests = new List<BarsRequest>();
				if (_strategy.Tag is IInstrument)
					requests.Add(new BarsRequest((IInstrument)_strategy.Tag, TimeFrame, _settings.DateTimeRange, 0));
				var history = (DataStoreBase)_dataStore;
				Exception loadError = null;
				using (var loaded = new System.Threading.ManualResetEventSlim())
				{
					history.InitAsync(requests, ex => { loadError = ex; loaded.Set(); });
					System.Threading.WaitHandle.WaitAny(new[] { loaded.WaitHandle, _cancellationToken.WaitHandle });
				}
				_cancellationToken.ThrowIfCancellationRequested();
				if (loadError != null)
					throw loadError;
				var bars = new ValbeZa.Helper.BarStore(history.CurrentBars.Instrument, history.CurrentBars.TimeFrame);
				var multiBars = new MultiBars(null, (IApiDataCombine)null);
				multiBars.AddBars(new Bars(bars));
				StrategyBase.MultiBars = multiBars;
				StrategyBase.SetBacktestingInfo(this);
				_tradingProcessor.Init(this);
				_statisticHandler.Init(this);

				RaiseStarted(new ProgressProviderStatusEventArgs(0, _strategy.Name));
				Bar previous = null;
				while (_dataStore.PerformNextStep())
				{
					_cancellationToken.ThrowIfCancellationRequested();
					// A bars step fills the working orders on its bar before the strategy calculates it. A ticks step
					// completes a bar only when its tick opens the next one (or after the last tick): the strategy
					// calculates the completed bar, then the orders are filled at the tick.
					Bar bar = history.Current;
					if (history.IsBarsBased)
						_tradingProcessor.ProcessBarUpdate(bars.Instrument, bar, history.Previous);
					if (bar != null)
					{
						bars.Add(bar);
						StrategyBase.Update();
						StrategyBase.UpdateCalculationSettings();
						previous = bar;
					}
					var tick = (history as TicksDataStoreBase)?.CurrentTick;
					if (tick != null)
						_tradingProcessor.ProcessBarUpdate(bars.Instrument, new Bar(tick.Timestamp, tick.LastPrice, tick.LastPrice, tick.LastPrice, tick.LastPrice, tick.Volume), bar);
					_dataStore.PerformUpdates(this);
					RaiseProgress(new ProgressProviderStatusEventArgs((double)history.PassedCount / history.TotalCount, _strategy.Name));
				}
				if (_settings.OpenTradeAtEndHandleMode == BacktestingOpenTradeAtEndHandleMode.Close && previous != null)
				{
					// Orders still working are cancelled, and each open trade is closed by a market order,
					// filled at the last bar's close.
					_tradingProcessor.CancelAllOrders(false);
					foreach (var trade in _tradingProcessor.GetOpenedTrades().ToList())
						_tradingProcessor.CloseTrade(trade, false);
					_tradingProcessor.ProcessBarUpdate(bars.Instrument, new Bar(previous.Timestamp, previous.Close, previous.Close, previous.Close, previous.Close, 0), previous);
				}
				_state = BacktestingState.Done;
			}
			catch (Exception ex)
			{
				// Any failure, including cancellation thrown by the token, ends here; the
				// exception goes to StateChanged instead of propagating out of the task.
				_state = ex is OperationCanceledException || ex is StopException ? BacktestingState.Done : BacktestingState.Error;
				exception = ex;
			}
			finally
			{
				StrategyBase.SetBacktestingInfo(null);
				EndProgress();
				// The nested finally clears the store field even if a StateChanged handler throws, so a
				// later Start asks the callback again.
				try
				{
					RaiseStateChanged(oldState, exception);
				}
				finally
				{
					_dataStore = null;
				}
			}
		}
#endif

		/// <summary>
		/// Ends the run, and the store's loading or reading still going on.
		/// </summary>
		public void Stop()
		{
			_cancellationToken.Cancel();
			var dataStore = _dataStore;
			if (dataStore != null)
				dataStore.Stop();
		}

		public event EventHandler<ProgressProviderStatusEventArgs> Started
		{
			add { _started += value; }
			remove { _started -= value; }
		}

		public event EventHandler<ProgressProviderStatusEventArgs> Progress
		{
			add { _progress += value; }
			remove { _progress -= value; }
		}

		public event EventHandler<ProgressProviderStatusEventArgs> Finished
		{
			add { _finished += value; }
			remove { _finished -= value; }
		}

		/// <summary>
		/// Only drops the reference; the store itself is disposed at the end of each run.
		/// </summary>
		void IDisposable.Dispose()
		{
			_dataStore = null;
		}

		// PreferenceManager.LoadkeystrokesPreferences, InitParameters, InvokeInitialize, IsTesting and the BarsSeriesCache stand nowhere.
#if UNRESOLVED_API
		/// <summary>
		/// Expects the Initialized state and a store; cancellation is checked again before each
		/// costly step so a Stop skips the remaining work.
		/// </summary>
		private void InitializeStrategy(bool warmUpCache)
		{
			Debug.Assert(_state == BacktestingState.Initialized);
			Debug.Assert(_dataStore != null);

			_core.PreferenceManager.LoadkeystrokesPreferences(InitParameters.FromBacktester(_core, this));
			if (_cancellationToken.IsCancellationRequested == false)
			{
				_strategy.InvokeInitialize();

				_strategy.IsTesting = true;

				if (warmUpCache && _cancellationToken.IsCancellationRequested == false)
					_strategy.BarsSeriesCache.WarmUp(_dataStore);
			}
		}
#endif

		#region Progress

		/// <summary>
		/// _progressStarted is only read here, so this raises Started with a 0/0 status.
		/// </summary>
		private void EnsureProgressStarted()
		{
			if (_progressStarted)
				return;

			RaiseStarted(new ProgressProviderStatusEventArgs(0, null));
		}

		private void EndProgress()
		{
			RaiseFinished(new ProgressProviderStatusEventArgs(1, null));
		}

		private void OnTradingProcessorProgress(object sender, ProgressProviderStatusEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

#if UNRESOLVED_API // The args carry no ProgressProvider.
			Debug.Assert(e.ProgressProvider == this);
#endif

			RaiseProgress(e);
		}

		private void RaiseStarted(ProgressProviderStatusEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// Once progress has started, the position picks the event: 0 raises Started, position
			// equal to total raises Finished, anything else raises Progress (the args carry the position as a
			// fraction of the total).
			if (_progressStarted == false) {
				if (_started != null)
					_started(this, e);
			} else {
				if (e.Progress == 0) {
					if (_started != null)
						_started(this, e);
				} else if (e.Progress == 1) {
					if (_finished != null)
						_finished(this, e);
				} else {
					if (_progress != null)
						_progress(this, e);
				}
			}
		}

		private void RaiseFinished(ProgressProviderStatusEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			if (_finished != null)
				_finished(this, e);
		}

		private void RaiseProgress(ProgressProviderStatusEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			if (_progress != null)
				_progress(this, e);
		}

		private void RaiseFinishedEmpty(Exception ex)
		{
			RaiseFinished(new ProgressProviderStatusEventArgs(0, ex != null ? ex.Message : null));
		}

		private void RaiseFinishedComplete(Exception ex)
		{
			RaiseFinished(new ProgressProviderStatusEventArgs(1, ex != null ? ex.Message : null));
		}

		private void RaiseStartedEmpty()
		{
			RaiseStarted(new ProgressProviderStatusEventArgs(0, null));
		}

		private void RaiseFinishedComplete()
		{
			RaiseFinished(new ProgressProviderStatusEventArgs(1, null));
		}

		private void RaiseProgressEmpty()
		{
			RaiseProgress(new ProgressProviderStatusEventArgs(0, null));
		}

		private void RaiseProgressComplete()
		{
			RaiseProgress(new ProgressProviderStatusEventArgs(1, null));
		}

		/// <summary>
		/// Sends the 1/1 completion as Progress when progress had started, otherwise as Finished.
		/// </summary>
		private void CompleteProgress()
		{
			if (_progressStarted)
				RaiseProgress(new ProgressProviderStatusEventArgs(1, null));
			else
				RaiseFinished(new ProgressProviderStatusEventArgs(1, null));
		}

		#endregion

		#region IDataStoreVisitor Implementation

		void IDataStoreVisitor.NewQuote(Level1Quote quote)
		{
			ProcessQuote(quote);
		}

		private void ProcessQuote(Level1Quote quote)
		{
			if (quote == null)
				throw new ArgumentNullException("quote");

			// Called for every quote, so progress is started before the first quote reaches the
			// processor.
			EnsureProgressStarted();
			_tradingProcessor.ProcessLevel1Quote(quote);
		}

		// IBarBuilder.AddQuote/TimeFrame/AddPriceInstrumentScriptQuote, BarEvent, TimeFrameCache and ITradingProcessor.NewBar stand nowhere.
#if UNRESOLVED_API
		private void AddQuoteToBarBuilders(Level1Quote quote)
		{
			if (quote == null)
				throw new ArgumentNullException("quote");

			// Builders are sorted by time frame, so a quote closing several bars reports the
			// shortest time frame's bar first.
			foreach (var barBuilder in _barBuildersOrderedByTimeFrames)
				if (barBuilder.AddQuote(quote))
					_tradingProcessor.NewBar(new BarEvent(quote.Instrument, barBuilder.TimeFrame, TimeFrameCache.GetInstance(barBuilder.TimeFrame).CurrentBar));
		}

		private void AddQuoteToPriceInstrumentScripts(Level1Quote quote)
		{
			if (quote == null)
				throw new ArgumentNullException("quote");

			foreach (var i in _barBuildersOrderedByTimeFrames.Select(barBuilder => barBuilder.AddPriceInstrumentScriptQuote(quote)).Where(i => i != null))
			{
				_tradingProcessor.NewBar(new BarEvent(quote.Instrument, ((TimeFrameCache)TimeFrameCache.GetInstance(i.ParentInstrument, true)).TimeFrame, i));
			}
		}
#endif

		private void RaiseQuoteProcessingStarted()
		{
			RaiseStarted(new ProgressProviderStatusEventArgs(0, null));
		}

		private void RaiseQuoteProcessingFinished()
		{
			RaiseFinished(new ProgressProviderStatusEventArgs(1, null));
		}

		// The strategy's BarsSeries (BuildingBlock, Instrument.FromIId), the processor's Notify* members, IApiDataCombine's
		// assigned requests, the store's bars series infos, BarsDataProvider.AddBarBuilder, TimeFrameCache, Contract.DailyVolume
		// and BacktestingQuotesSource stand nowhere.
#if UNRESOLVED_API
		/// <summary>
		/// True when the strategy has no bars series at all; otherwise true if any
		/// non-building-block series on this instrument has a period at least as long as timeFrame.
		/// </summary>
		private bool IsBarRequired(IInstrument instrument, ITimeFrame timeFrame)
		{
			bool barRequiredRes = false;
			if (StrategyBase.Bars != null && StrategyBase.Bars.Count > 0)
			{
				foreach (var sOrderB in StrategyBase.Bars.OrderBy(x => x.Period.ValueInTicks))
				{
					if ( sOrderB != null )
					{
						if (!sOrderB.BuildingBlock)
						{
							// Side effect: a series without an instrument is bound to the
							// strategy's default instrument.
							if (sOrderB.Instrument.InstrumentIdentifier == null &&
								this.Strategy.DefaultInstrument != null)
							{
								sOrderB.Instrument = Instrument.FromIId(this.Strategy.DefaultInstrument, null, null);
							}

							if (sOrderB.Instrument.InstrumentIdentifier == instrument.InstrumentIdentifier &&
								sOrderB.Period.ValueInTicks >= timeFrame.ValueInTicks)
							{
								barRequiredRes = true;
							}
						}
					}
				}
			}
			else
				barRequiredRes = true;

			return barRequiredRes;
		}

		private void OnBrokerOrderChanged(object sender, OrderEventArgs e)
		{
			_tradingProcessor.NotifyBrokerOrderState(e);
		}

		private void OnBrokerTradeExecuted(object sender, TradeExecutionEventArgs e)
		{
			_tradingProcessor.NotifyBrokerTradeState(e);
		}

		private void OnBarScriptOrderChanged(object sender, OrderEventArgs e)
		{
			_tradingProcessor.NotifyBarScriptOrderState(e);
		}

		private void OnTradeChanged(object sender, TradeEventArgs e)
		{
			_tradingProcessor.NotifyTradeState(e);
		}

		private void OnTradingTradeStateChanged(object sender, TradingTradeStateEventArgs e)
		{
			_tradingProcessor.NotifyTradingTradeState(e);
		}

		private IEnumerable<int> GetMatchingBarsSeriesIndices(IApiDataCombine value, IEnumerable<BarsSeriesInfo> barsSeriesInfo)
		{
			var res = new List<int>();

		    if( value != null && value.GetAssignedBarsRequests() != null )
            {
                var i = 0;
                foreach ( var bRequest in value.GetAssignedBarsRequests() )
                {
                    if ( bRequest != null && bRequest.Instrument != null && bRequest.Instrument.InstrumentIdentifier != null )
                    {
                        i = 0;
                        foreach ( var barsInfo in barsSeriesInfo )
                        {
                            if (barsInfo != null && barsInfo.ParentInstrument != null && barsInfo.ParentInstrument.InstrumentIdentifier != null && barsInfo.Period != null)
                            {
                                if ( bRequest.Instrument.InstrumentIdentifier == barsInfo.ParentInstrument.InstrumentIdentifier
                                    && bRequest.TimeFrame.ValueInTicks == barsInfo.Period.ValueInTicks )
                                {
                                    res.Add( i );
                                }
                            }
                            ++i;
                        }
                    }
                }
            }

		    return res;
		}

		/// <summary>
		/// Adds one builder per matching bars series plus a default builder, then applies the
		/// accept-all filter and sorts by time frame.
		/// </summary>
		private void CreateBarBuilders(object value)
		{
			var barsSeriesInfos = _dataStore.GetBarsSeriesInfos();
		
			foreach (var i in GetMatchingBarsSeriesIndices(value as IApiDataCombine, barsSeriesInfos))    
			{
				var info = barsSeriesInfos[i];
				var timeFrame = info.Period;
				var builder = _core.BarsDataProvider.AddBarBuilder(_dataStore.GetInstrument(info.ParentInstrument), ((TimeFrameCache)TimeFrameCache.GetInstance(timeFrame)).BarsPeriodType, timeFrame.ValueInTicks);
				_barBuildersOrderedByTimeFrames.Add(builder);
			}

			_barBuildersOrderedByTimeFrames.Add(_core.BarsDataProvider.AddBarBuilder());
			_barBuildersOrderedByTimeFrames = _barBuildersOrderedByTimeFrames.Select(b => b.SetFilter(new BacktestBarBuilderQuotesFilter())).OrderBy(b => b.TimeFrame).ToList();
		}

		/// <summary>
		/// Size comes from the contract's daily volume; FromBarBuilders fills two price fields with
		/// int.MaxValue while CloseOnly leaves them at zero.
		/// </summary>
		private Level1Quote CreateEmptyQuote(IInstrument instrument)
		{
			Contract contract = instrument.ToContract();
			int size = contract.DailyVolume;

			switch (_settings.QuotesSource)
			{
				case BacktestingQuotesSource.CloseOnly:
					return new Level1Quote(instrument, 0, 0, 0, 0, size);

				case BacktestingQuotesSource.FromBarBuilders:
					return new Level1Quote(instrument, 0, 0, int.MaxValue, int.MaxValue, size);

				default:
					throw new InvalidOperationException("Unexpected value of 'Settings.QuotesSource'");
			}
		}

		/// <summary>
		/// With CloseOnly only the first builder, the shortest time frame after sorting, receives
		/// the quote.
		/// </summary>
		private void FeedQuoteToBarBuilders(Level1Quote quote)
		{
			switch (_settings.QuotesSource)
			{
				case BacktestingQuotesSource.CloseOnly:
					_barBuildersOrderedByTimeFrames[0].AddQuote(quote);
					break;

				case BacktestingQuotesSource.FromBarBuilders:
					foreach (var barBuilder in _barBuildersOrderedByTimeFrames)
						barBuilder.AddQuote(quote);

					break;
			}
		}
#endif
		#endregion
	}
}
