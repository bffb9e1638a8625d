using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Utils;
using ValbeZa.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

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

		private readonly List<BarContext> _contexts = new List<BarContext>();
		/// <summary>
		/// The context the last step moved; its current bar is the one the run stands on.
		/// </summary>
		private BarContext _current;

		protected BarsDataStoreBase(ICore core)
			: base(core)
		{
		}

		public override bool IsBarsBased
		{
			get { return true; }
		}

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

		public override IEnumerable<IBarBuilder> GetInitalBars()
		{
			lock (SyncRoot)
			{
				// Every context's bars are built by its store's bar builder.
				return this._contexts.Where(a => a.Bars.BarBuilder != null).Select(a => a.Bars.BarBuilder).ToList();
			}
		}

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
						var other = _contexts[i];
						if (other.ContinuedIndex < 0 || other.ContinuedIndex >= other.Bars.Count)
							continue;
						int idx = other.Bars.Count - 1 - other.ContinuedIndex;
						if (other.Bars[idx].Timestamp < timestamp)
						{
							context = other;
							index = idx;
							timestamp = context.Bars[index].Timestamp;
						}
					}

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
				}
				return context != null;
			}
		}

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
	}
}
