using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;
// Logging, QuoteManager and Synthetic stand nowhere in the build.
#if UNRESOLVED_API
using ValbeZa.Plugins.Logging;
using ValbeZa.Plugins.QuoteManager;
using ValbeZa.Plugins.Synthetic;
#endif
using ValbeZa.Plugins.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Helper;

namespace ValbeZa.API.Backtesting.DataStores
{
	internal abstract class BarsDataStoreBase : DataStoreBase
	{
		/// <summary>
		/// Holds one instrument's bars and its replay cursor. ContinuedIndex counts bars already
		/// stepped from the oldest end, so the current bar is Bars[Count - 1 - ContinuedIndex];
		/// with 10 bars and ContinuedIndex 3, that is Bars[6].
		/// </summary>
		private sealed class BarContext
		{
			public readonly List<TimeFrameInfo> SortedTimeframes;
			public readonly IBarStore Bars;
			public int ContinuedIndex;
			public Level1Quote LastQuote;
			public bool Loaded;

			public BarContext(List<TimeFrameInfo> a, IBarStore b)
			{
				SortedTimeframes = a;
				Bars = b;
			}
		}

		// Core, the ready callback and DefaultQuote stand in DataStoreBase, shared with the ticks stores.
#if UNRESOLVED_API
		protected readonly ICore Core;
		private Action<Exception> _notifyReady;
		private int _perfWatchCounter;
#endif
		private readonly List<BarContext> _contexts = new List<BarContext>();
#if UNRESOLVED_API
		/// <summary>
		/// Returned by GetLastQuote for instruments that have no context, so callers always get a
		/// non-null quote with unit prices and a maximal timestamp.
		/// </summary>
		private static readonly Level1Quote DefaultQuote = new Level1Quote(null, 1, 1, 1, 1, 1, 1, DateTime.MaxValue, ValbeZa.Plugins.Exchanges.Default);
#endif
		/// <summary>
		/// The context the last step moved; its current bar is the one the run stands on.
		/// </summary>
		private BarContext _current;

		protected BarsDataStoreBase(ICore core)
			: base(core)
		{
#if UNRESOLVED_API
			Core = core;
#endif
		}

		public override bool IsBarsBased
		{
			get { return true; }
		}

		// The first-commit loading runs on DatafeedClient, SyntheticFactory, the time frame slices and the
		// performance log, which stand nowhere; the bars come through ProcessRequest instead.
#if UNRESOLVED_API
		public override void InitAsync(IEnumerable<BarsRequest> pRequests, Action<Exception> onReadyCallback)
		{
			using (TimeIt(nameof(InitAsync)))
			{
				this._notifyReady = onReadyCallback;
				// The range starts inverted (end at 1970, start at MaxValue) so the first slice
				// always widens it; with no requests, startTime stays at MaxValue.
				DateTime endTime = new DateTime(1970, 1, 1);
				DateTime startTime = DateTime.MaxValue;
				var requests = pRequests.Where(r => !r.IsPreparationRequest && r.Instrument.Provider.IsBacktestingOrDatabase());

				var appContext = new { Performance = Log.Instance.GetPerformanceLogger() };

				// Group by instrument
				foreach (var item in requests.GroupBy(a => a.Instrument).ToList())
				{
					// Requests for the same instrument are grouped so one copy of the instrument
					// serves all of its timeframes.
					IInstrument instrument = item.Key;

					// Instruments are NOT thread-safe (same instrument, different threads), so get a fresh copy
					IInstrument instrumentCopy = instrument.IsSynthetic ?
						SyntheticFactory.Instance.Get(instrument.SyntheticConfig) :
						new Instrument(instrument.Isin, instrument.Symbol, instrument.Provider);
						// If there are different instance with the same isin, there will be deadlock

					instrumentCopy.TradingHours = instrument.TradingHours;

					// Process per instrument, by timeframe
					foreach (var tf in item.GroupBy(j => j.Timeframe).ToList())
					{
						var tfInfo = new TimeFrameInfo(tf.Key);

						// Get (Synthetic)TimeFrameFactory for required timeframe
						var tfFactory = instrumentCopy.IsSynthetic ?
																		tfInfo.GetSyntheticFactory() :
																		tfInfo.GetTimeFrameFactory();

						// Create data requests (count: 900, 1800, 2600 .. or fixed ranges)
						var dataRequests = tfFactory.CreateSlices(tf.Select(a => a.Period)).ToArray();

						// Remember latest time, mark as ready when latest datapoint BarsRequest has timestamp ~now
						foreach (var dataRequest in dataRequests)
						{
							// IMPORTANT set TradingHours to instrument so that DatafeClient nows for which times data is required when backtesting
							dataRequest.TradingHours = instrumentCopy.TradingHours;
							if (dataRequest.Timeperiod.End > endTime)
								endTime = dataRequest.Timeperiod.End;
							if (dataRequest.Timeperiod.Start < startTime)
								startTime = dataRequest.Timeperiod.Start;
						}
						var providerInfo = instrumentCopy.Provider.GetProviderInfo();
						if (providerInfo.SupportsMultiThreading)
						{
							var tasks = new List<Task>();
							// Run each datarequest multithreaded
							foreach (var dataRequest in dataRequests)
							{
								// Create a DatafeedHistoryRequest for the instrument/timeframe
								var request = new DatafeedHistoryRequest(instrumentCopy, tfInfo.TimeFrame, dataRequest.Timeperiod.Start.Value, dataRequest.Timeperiod.End.Value);
								// Additional requests are taken from the original instrument, not
								// the copy, and are fetched next to the main request.
								var additionalRequests = instrument.GetAdditionalRequests(dataRequest.Timeperiod.Start.Value, dataRequest.Timeperiod.End.Value).ToList();

								// Required added so that DatafeedClient responds to multithreaded requests
								DatafeedClient.SetupTimeFrameRanges(new[] { request }, null);
								DatafeedClient.SetupTimeFrameRanges(additionalRequests, null);

								tasks.Add(DatafeedClient.GetHistoryAsync(request, ProcessBars, OnError, isPruningAllowed: false, isCacheAllowed: false));
								foreach (var additionalRequest in additionalRequests)
								{
									tasks.Add(DatafeedClient.GetHistoryAsync(additionalRequest, ProcessBars, OnError, isPruningAllowed: false, isCacheAllowed: false));
								}
							}
							// Waits at most the configured monitor interval; requests still
							// running afterwards can call ProcessBars later, under the lock.
							Task.WaitAll(tasks.ToArray(), Log.Instance.GetTimeFrameMonitorInt());
						}
						else
						{
							// Run the datarequests sequentially
							var request = new DatafeedHistoryRequest(instrumentCopy, tfInfo.TimeFrame, dataRequests.Select(l => l.Timeperiod.Start.Value).Min(), dataRequests.Select(l => l.Timeperiod.End.Value).Max());
							var additionalRequests = dataRequests.SelectMany(dr => instrument.GetAdditionalRequests(dr.Timeperiod.Start.Value, dr.Timeperiod.End.Value)).ToList();

							// Required added so that DatafeedClient responds to multithreaded requests
							DatafeedClient.SetupTimeFrameRanges(new[] { request }, null);
							DatafeedClient.SetupTimeFrameRanges(additionalRequests, null);

							DatafeedClient.GetHistoryAsync(request, ProcessBars, OnError, isPruningAllowed: false, isCacheAllowed: false).Wait();
							foreach (var additionalRequest in additionalRequests)
							{
								DatafeedClient.GetHistoryAsync(additionalRequest, ProcessBars, OnError, isPruningAllowed: false, isCacheAllowed: false).Wait();
							}
						}
					}
				}

				// Readiness is decided under the lock because ProcessBars can set IsReady from
				// other threads at the same time.
				lock (this.SyncRoot)
				{
					this._contexts.ForEach(j => { if (SecondSpan(j.SortedTimeframes.Count) > 0) appContext.Performance.InstrumentStarted(j.SortedTimeframes[0].Instrument, SecondSpan(j.SortedTimeframes.Count)); });
					// If the earliest requested data is not after Initialization the store reports
					// ready right away; otherwise an update runs from startTime.
					if (startTime <= Initialization)
					{
						// If the (real) historic data is already requested [preparation delivered current time], mark as ready
						this.IsReady = true;
						onReadyCallback(null);
					}
					else
					{
						PerformUpdate(startTime);
					}
				}
				if (Log.Instance.LogSettings.PerformanceToDynoTest)
				{
					DataStoreManager.Instance.InstrumentsToLog
						.GroupBy(a => a.Instrument)
						.ForEach(a =>
						{
							var min = a.Select(j => j.Bars.Timestamp).Min();
							var max = a.Select(j => j.Bars.Timestamp).Max();
							Performance.PerfMonLoggerInstance.BacktestPerformance("DATASTORE_SUMMARY", a.Key, a.Count(), max, min);                        });
				}
				else
				{
					LogDataStoreManager();
				}
			}
		}
#else
		public override void InitAsync(IEnumerable<BarsRequest> pRequests, Action<Exception> onReadyCallback)
		{
			lock (SyncRoot)
			{
				// A store used again starts from no bars.
				_contexts.Clear();
				_current = null;
			}
			BeginLoading(onReadyCallback);
			var requests = pRequests.ToList();
			var dfRequests = new List<DatafeedHistoryRequest>();

			// Group by instrument
			foreach (var item in requests.GroupBy(a => a.Instrument).ToList())
			{
				// Requests for the same instrument are grouped so one copy of the instrument
				// serves all of its timeframes.
				IInstrument instrument = item.Key;

				// Process per instrument, by timeframe
				foreach (var tf in item.GroupBy(j => j.TimeFrame).ToList())
				{
					var tfInfo = new TimeFrameInfo(instrument, tf.Key, tf.Max(a => a.InitalBarsCount));
					lock (SyncRoot)
						_contexts.Add(new BarContext(new List<TimeFrameInfo> { tfInfo }, new BarStore(instrument, tf.Key)));

					// A request with a range asks for its dates, one with an initial bars count for that
					// count, any other for all bars since 1970.
					var range = tf.Select(a => a.Range).FirstOrDefault(r => r != null && r.End > r.Begin)
						?? (tfInfo.MaxCount > 0 ? null : new DateTimeRange(new DateTime(1970, 1, 1), DateTime.Now));
					dfRequests.Add(range != null
						? new DatafeedHistoryRequest(instrument, tfInfo.TimeFrame, range.Begin, range.End)
						: new DatafeedHistoryRequest(instrument, tfInfo.TimeFrame, tfInfo.MaxCount));
				}
			}
			if (dfRequests.Count == 0)
				SetReady(null);
			foreach (var dfRequest in dfRequests)
			{
				try
				{
					ProcessRequest(dfRequest);
				}
				catch (Exception exc)
				{
					OnError(exc);
				}
			}
		}

		/// <summary>
		/// Loads the bars of one request from the store's source; they come back through ProcessBars.
		/// </summary>
		protected abstract void ProcessRequest(DatafeedHistoryRequest dfRequest);
#endif

		// TimeIt, Log.Instance and Performance stand nowhere, nor IBarStore.Append and TimeFrameInfo.InverseInstrument.
#if UNRESOLVED_API
		protected void ProcessBars(DatafeedHistoryRequest request, IList<Bar> bars)
		{
			using (TimeIt(nameof(ProcessBars), Info))
			{
				try
				{
					lock (SyncRoot)
					{
						// Remove bars not used by indicators
						var requestTf = request.Timeframe;
						var requestInstrument = request.Instrument;
						// Throws when no context matches the instrument and timeframe; the catch
						// below logs this as a warning and drops the bars.
						var ctx = _contexts.First(c => Equals(c.SortedTimeframes.First().InverseInstrument.Instrument, requestInstrument) && c.SortedTimeframes.Any(t => Equals(requestTf, t.TimeFrame)));
						var tfInfo = ctx.SortedTimeframes.First(t => t.TimeFrame.Equals(requestTf));
						if (bars.Count > 0 && Log.Instance.LogSettings.PerformanceToDynoTest)
						{
							Performance.PerfMonLoggerInstance.BacktestStart(request.Instrument, request.Timeframe, bars.First().Timestamp, bars.Last().Timestamp, bars.Count);
						}

						// Keeps only the newest MaxCount bars; with 1200 bars and MaxCount 1000,
						// the oldest 200 are skipped.
						if (bars.Count > tfInfo.MaxCount) // Prune if downloaded more than fixed bar size
						{
							var remove = bars.Count - tfInfo.MaxCount;
							bars = bars.Skip(remove).ToList();
						}

						// Append historic data
						ctx.Bars.Append(bars);
						// Appending changes the bar positions, so the cursor goes back to the
						// newest end.
						ctx.ContinuedIndex = 0; // Reset

						// Mark as ready when latest datapoint 
						var timestamp = bars[bars.Count - 1].Timestamp;
						if (timestamp >= Initialization)
							_contexts.Where(a => a.SortedTimeframes.Any(j => Equals(j.TimeFrame, requestTf))).ToList().ForEach(j => { if (SecondSpan(j.SortedTimeframes.Count) > 0) Log.Instance.GetPerformanceLogger().InstrumentFinished(j.SortedTimeframes[0].Instrument, timestamp); });

						// The store becomes ready only once every context with this timeframe has
						// data reaching Initialization; _notifyReady is called at most once
						// because IsReady is checked first.
						if (!IsReady && _contexts.Where(a => a.SortedTimeframes.Any(j => Equals(j.TimeFrame, requestTf))).All(a => a.Bars.Timestamp >= Initialization))
						{
							IsReady = true;
							_notifyReady(null);
						}
					}
				}
				catch (Exception exc)
				{
					Log.Warning("ProcessBars", exc.ToString());
				}
			}
		}
#else
		protected void ProcessBars(DatafeedHistoryRequest request, IList<Bar> bars)
		{
			try
			{
				lock (SyncRoot)
				{
					var requestTf = request.TimeFrame;
					var requestInstrument = request.Instrument;
					// Throws when no context matches the instrument and timeframe; the catch
					// below logs this as a warning and drops the bars.
					var ctx = _contexts.First(c => Equals(c.SortedTimeframes.First().Instrument, requestInstrument) && c.SortedTimeframes.Any(t => Equals(requestTf, t.TimeFrame)));
					var tfInfo = ctx.SortedTimeframes.First(t => t.TimeFrame.Equals(requestTf));

					// Keeps only the newest MaxCount bars; with 1200 bars and MaxCount 1000,
					// the oldest 200 are skipped.
					if (tfInfo.MaxCount > 0 && bars.Count > tfInfo.MaxCount) // Prune if downloaded more than fixed bar size
					{
						var remove = bars.Count - tfInfo.MaxCount;
						bars = bars.Skip(remove).ToList();
					}

					// Append historic data, newest first, so the oldest bar is at the end.
					ctx.Bars.InsertRange(0, bars.OrderByDescending(b => b.Timestamp));
					// Appending changes the bar positions, so the cursor goes back to the
					// oldest end.
					ctx.ContinuedIndex = 0; // Reset
					ctx.Loaded = true;

					// The store becomes ready only once every context has its bars;
					// the ready callback is called at most once.
					if (_contexts.All(a => a.Loaded))
						SetReady(null);
				}
			}
			catch (Exception exc)
			{
				Core?.Log?.Info(InfoLogLevel.Warning, "ProcessBars", "{0}", exc);
			}
		}
#endif

		// DataSource, AggregatedTradesCutoff and IInstrument.LowestTimeFrame stand nowhere; DataStoreBase.OnError logs.
#if UNRESOLVED_API
		/// <summary>
		/// Ask/bid data is used always in AskBid mode; in AskBidTrades mode it is used for
		/// timeframes other than the instrument's lowest, and for the lowest one only before
		/// AggregatedTradesCutoff.
		/// </summary>
		private bool IsAskBid(IInstrument a, ITimeFrame b, DateTime c)
		{
			return (DataSource == DataSource.AskBid) ||
				(DataSource == DataSource.AskBidTrades && (
					(Equals(a.LowestTimeFrame, b) && c < AggregatedTradesCutoff) ||
					!Equals(a.LowestTimeFrame, b))
				);
		}

		private void OnError(Exception exception)
		{
			Log.Error("BarsDataStoreBase.OnError(" + exception + ")");
		}
#endif

		// IBarStore is no IBarBuilder with Init(timeFrame, count) in the build.
#if UNRESOLVED_API
		public override IEnumerable<IBarBuilder> GetInitalBars()
		{
			lock (SyncRoot)
			{
				// Every timeframe of a context builds from the same shared bar store, 100 bars
				// each.
				return this._contexts.SelectMany(a => a.SortedTimeframes.Select(b => new KeyValuePair<ITimeFrame, IBarBuilder>(b.TimeFrame, a.Bars))).Select(x => x.Value.Init(x.Key, 100)).ToList();
			}
		}
#else
		public override IEnumerable<IBarBuilder> GetInitalBars()
		{
			lock (SyncRoot)
			{
				// Every context's bars are built by its store's bar builder.
				return this._contexts.Where(a => a.Bars.BarBuilder != null).Select(a => a.Bars.BarBuilder).ToList();
			}
		}
#endif

		/// <summary>
		/// Moves one bar forward across all contexts in time order. Returns false once every
		/// context's cursor has passed its bars, which ends the run.
		/// </summary>
		public override bool PerformNextStep()
		{
			lock (SyncRoot)
			{
				var context = _contexts.FirstOrDefault(a => a.ContinuedIndex >= 0 && a.ContinuedIndex < a.Bars.Count);
				if (context == null)
				{
					// No bars available --> backtest run is done!
				}
				else
				{
					// Find next timeframe
					var index = context.Bars.Count - 1 - context.ContinuedIndex;
					var timestamp = context.Bars[index].Timestamp;

					// Search for other smaller timestamps in other timeframes
					for (int i = 0; i < _contexts.Count; i++)
					{
						int j = _contexts[i].ContinuedIndex; // Find next index of smaller timestamp
						while (_contexts[i].Bars.Count - j > 0 && _contexts[i].Bars[_contexts[i].Bars.Count - 1 - j].Timestamp > timestamp) j++;

						int idx = _contexts[i].Bars.Count - 1 - j;
						if ((idx >= 0 && idx < _contexts[i].Bars.Count) && _contexts[i].Bars[idx].Timestamp < timestamp)
						{
							context = _contexts[i];
							index = context.Bars.Count - 1 - context.ContinuedIndex;
							timestamp = context.Bars[index].Timestamp;
						}
					}

#if UNRESOLVED_API // AggregatedBarStore and ForceUpdate stand nowhere; PerformUpdates hands the visitor the step's quote.
					IAggregatedBarStore write = new AggregatedBarStore(true);
					IAggregatedBarStore update = new AggregatedBarStore(true);
#endif

					// Populate all timeframes 
					foreach (var tf in context.SortedTimeframes)
					{
						Bar b = context.Bars[context.Bars.Count - 1 - context.ContinuedIndex];
						if (b.Timestamp <= timestamp)
						{
							context.LastQuote = Create(tf.Instrument, b, bar => bar.Close);
						}
					}

					// Only the chosen context moves forward, so other contexts wait until their
					// timestamps come due.
					_current = context;
					_currentBar = context.Bars[index];
					_previousBar = index + 1 < context.Bars.Count ? context.Bars[index + 1] : null;
					context.ContinuedIndex++; // Increment bar by bar --> moves the "now"
#if UNRESOLVED_API
					ForceUpdate(write, update); // Trigger callbacks
#endif
				}
				return context != null;
			}
		}

		// TimeIt and PerformUpdate(timestamp, visitor) stand nowhere.
#if UNRESOLVED_API
		public override void PerformUpdates(IDataStoreVisitor visitor)
		{
			using (TimeIt(nameof(PerformUpdates)))
			{
				lock (SyncRoot)
				{
					// Falls back to the first context once all bars are used; throws when no
					// contexts exist.
					var context = _contexts.FirstOrDefault(a => a.ContinuedIndex >= 0 && a.ContinuedIndex < a.Bars.Count) ?? _contexts.First();
					var continued = context.Bars.Count - 1 - context.ContinuedIndex;
					var timestamp = context.Bars[continued].Timestamp;
					PerformUpdate(timestamp, visitor); // Trigger callbacks
				}
			}
		}
#else
		public override void PerformUpdates(IDataStoreVisitor visitor)
		{
			lock (SyncRoot)
			{
				// The quote of the bar the last step moved to (Create: its close).
				if (_current == null || _current.LastQuote == null)
					return;
				visitor.NewQuote(_current.LastQuote);
			}
		}
#endif

		private Bar _currentBar;
		private Bar _previousBar;

		/// <summary>
		/// The bar the last step moved to, and the bar of its instrument and time frame before it (null for its first).
		/// </summary>
		public override Bar Current
		{
			get { return _currentBar; }
		}

		public override Bar Previous
		{
			get { return _previousBar; }
		}

		/// <summary>
		/// The bars of the instrument and time frame the last step moved in, newest first.
		/// </summary>
		public override IBarStore CurrentBars
		{
			get { lock (SyncRoot) return (_current ?? _contexts.FirstOrDefault())?.Bars; }
		}

		/// <summary>
		/// The number of bars of all contexts, and how many of them the steps passed.
		/// </summary>
		public override int TotalCount
		{
			get { lock (SyncRoot) return _contexts.Sum(c => c.Bars.Count); }
		}

		public override int PassedCount
		{
			get { lock (SyncRoot) return _contexts.Sum(c => Math.Min(c.ContinuedIndex, c.Bars.Count)); }
		}

		/// <summary>
		/// Builds a quote with bid, ask and last all set to the chosen price and volumes of zero.
		/// </summary>
#if UNRESOLVED_API // Performance and the tracer and bidAskUnknown arguments of Level1Quote stand nowhere.
		private static Level1Quote Create(IInstrument instrument, Bar bar, Func<Bar, Double> price)
		{
			var myTime = Performance.PerfMonMarker.IsActive(Error)
				? Performance.PerfMon.Instance.ApplicationTrace(bar.Timestamp, "SyntheticCreated", "Datafeed", instrument?.Name)
				: null;
			return new Level1Quote(instrument,
				price(bar),
				price(bar),
				price(bar),
				0L,
				0L,
				0L,
				bar.Timestamp,
				ValbeZa.Plugins.Exchanges.Default,
				clientTimestamp: bar.Timestamp,
				applicationTracer: myTime,
				bidAskUnknown: true); // IMPORTANT This must be set so that fields are not synced (will be set automatically during Level1Quote.Apply);
		}
#else
		private static Level1Quote Create(IInstrument instrument, Bar bar, Func<Bar, Double> price)
		{
			return new Level1Quote(instrument,
				price(bar),
				price(bar),
				price(bar),
				0,
				0,
				0L,
				bar.Timestamp,
				ValbeZa.Plugins.Exchanges.Default);
		}
#endif

		// TimeIt and the Level1Quote(instrument:, close:) overload stand nowhere.
#if UNRESOLVED_API
		public override Level1Quote GetLastQuote(IInstrument instrument)
		{
			using (TimeIt(nameof(GetLastQuote)))
			{
				lock (this.SyncRoot)
				{
					var holder = this._contexts.FirstOrDefault(x => Equals(x.SortedTimeframes.FirstOrDefault()?.InverseInstrument.Instrument, instrument));
					if (holder != null)
					{
						var result = holder.LastQuote;
						using (TimeIt(nameof(GetLastQuote) + ".Bars", Warning))
						{
							// Before any step has set LastQuote, the current bar's close is used,
							// or its open when the close is NaN.
							if (result == null && holder.Bars.Count > 0)
							{
								var b = holder.Bars[holder.Bars.Count - 1 - holder.ContinuedIndex];
								result = new Level1Quote(
									instrument: instrument,
									close: Double.IsNaN(b.Close) ? b.Open : b.Close);
							}
						}
						using (TimeIt(nameof(GetLastQuote) + ".Bars2", Error))
						{
							if (result == null)
							{
								result = new Level1Quote(instrument);
							}
						}
						return result;
					}
					else
					{
						return DefaultQuote;
					}
				}
			}
		}
#else
		public override Level1Quote GetLastQuote(IInstrument instrument)
		{
			lock (this.SyncRoot)
			{
				var holder = this._contexts.FirstOrDefault(x => Equals(x.SortedTimeframes.FirstOrDefault()?.Instrument, instrument));
				if (holder != null)
				{
					var result = holder.LastQuote;
					// Before any step has set LastQuote, the current bar's close is used,
					// or its open when the close is NaN.
					if (result == null && holder.Bars.Count > 0)
					{
						var b = holder.Bars[holder.Bars.Count - 1 - Math.Min(holder.ContinuedIndex, holder.Bars.Count - 1)];
						result = Create(instrument, b, bar => Double.IsNaN(bar.Close) ? bar.Open : bar.Close);
					}
					if (result == null)
					{
						result = new Level1Quote(instrument);
					}
					return result;
				}
				else
				{
					return DefaultQuote;
				}
			}
		}
#endif

		// TimeIt, Algo.TimeZoneConversion and FullSet stand nowhere.
#if UNRESOLVED_API
		public override DateTime Now(IInstrument instrument)
		{
			using (TimeIt(nameof(Now)))
			{
				lock (this.SyncRoot)
				{
					// Find context that matches instrument
					var context = instrument == null ?
						this._contexts.First() :
						this._contexts.First(a => Equals(a.SortedTimeframes.First().InverseInstrument.Instrument, instrument));
					// Bar timestamps are treated as UTC and turned into the configured time zone;
					// after the last bar the end of the final FullSet range is used.
					return Algo.TimeZoneConversion(
						context.ContinuedIndex >= 0 && context.ContinuedIndex < context.Bars.Count ?
						context.Bars[context.Bars.Count - 1 - context.ContinuedIndex].Timestamp :
						FullSet[FullSet.Count - 1].To,
						TimeZoneInfo.Utc,
						Core.Settings.TimeZone,
						"DatafeedBarsDataStore.CurrentTime("+(instrument?.Symbol ?? "NullInstrument")+")");
				}
			}
		}
#else
		public override DateTime Now(IInstrument instrument)
		{
			lock (this.SyncRoot)
			{
				// Find context that matches instrument
				var context = instrument == null ?
					this._contexts.First() :
					this._contexts.First(a => Equals(a.SortedTimeframes.First().Instrument, instrument));
				// The current bar's time; after the last bar, the newest bar's time.
				return context.ContinuedIndex >= 0 && context.ContinuedIndex < context.Bars.Count ?
					context.Bars[context.Bars.Count - 1 - context.ContinuedIndex].Timestamp :
					context.Bars.Count > 0 ? context.Bars[0].Timestamp : DateTime.MinValue;
			}
		}
#endif
	}
}
