using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Tasks;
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
				_progressStarted = true;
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
					RaiseStarted(new ProgressProviderStatusEventArgs((double)history.PassedCount / history.TotalCount, _strategy.Name));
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
				RaiseStateChanged(oldState, exception);
			}
		}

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

		#region Progress

		/// <summary>
		/// Progress goes from 0 to 1 over the bars of the run: the first report raises Started, the
		/// following ones Progress, and the end of the run Finished.
		/// </summary>
		private void RaiseStarted(ProgressProviderStatusEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			var handler = _progressStarted ? _progress : _started;
			if (handler != null)
				handler(this, e);
		}

		private void EndProgress()
		{
			if (_finished != null)
				_finished(this, new ProgressProviderStatusEventArgs(1, _strategy.Name));
		}

		#endregion

		#region IDataStoreVisitor Implementation

		void IDataStoreVisitor.NewQuote(Level1Quote quote)
		{
			if (quote == null)
				throw new ArgumentNullException("quote");

			_tradingProcessor.ProcessLevel1Quote(quote);
			_statisticHandler.ProcessLevel1Quote(quote);
		}

		#endregion
	}
}
