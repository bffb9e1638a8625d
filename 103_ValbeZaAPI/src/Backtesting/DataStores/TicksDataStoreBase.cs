using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.API.Backtesting.DataStores
{
	/// <summary>
	/// The ticks store the backtester replays: one stream of ticks an instrument of the run's requests, each tick a
	/// step, in time order across the instruments. The ticks build the bars of the request's time frame: the step
	/// whose tick opens a new bar completes the bar before it, and a step after the last tick completes the last bar.
	/// </summary>
	internal abstract class TicksDataStoreBase : DataStoreBase
	{
		private sealed class TickStream
		{
			public readonly DatafeedTicksRequest Request;
			public readonly IBarStore Bars;
			public IEnumerator<Level1Quote> Quotes;
			/// <summary>
			/// The tick the stream's next step takes; null once all are taken.
			/// </summary>
			public Level1Quote Next;
			/// <summary>
			/// The bar the ticks taken build, until a tick of the next bar completes it.
			/// </summary>
			public Bar Building;
			public Level1Quote LastQuote;
			public int Count;
			public int Passed;
			public bool Loaded;

			public TickStream(DatafeedTicksRequest request, IBarStore bars)
			{
				Request = request;
				Bars = bars;
			}
		}

		private readonly List<TickStream> _streams = new List<TickStream>();
		private TickStream _current;
		private Bar _currentBar;
		private Bar _previousBar;
		private Level1Quote _currentTick;

		protected TicksDataStoreBase(ICore core)
			: base(core)
		{
		}

		public override bool IsBarsBased
		{
			get { return false; }
		}

		/// <summary>
		/// One ticks request an instrument, over the range of its requests (all ticks since 1970 when none has one); the
		/// bars of its first request's time frame are built.
		/// </summary>
		public override void InitAsync(IEnumerable<BarsRequest> requests, Action<Exception> onReadyCallback)
		{
			List<TickStream> streams;
			lock (SyncRoot)
			{
				_streams.Clear();
				_current = null;
				foreach (var item in requests.GroupBy(a => a.Instrument))
				{
					var range = item.Select(a => a.Range).FirstOrDefault(r => r != null && r.End > r.Begin)
						?? new DateTimeRange(new DateTime(1970, 1, 1), DateTime.Now);
					_streams.Add(new TickStream(new DatafeedTicksRequest(item.Key, range.Begin, range.End),
						new ValbeZa.Helper.BarStore(item.Key, item.First().TimeFrame)));
				}
				streams = _streams.ToList();
			}
			BeginLoading(onReadyCallback);
			if (streams.Count == 0)
				SetReady(null);
			foreach (var stream in streams)
			{
				try
				{
					ProcessRequest(stream.Request);
				}
				catch (Exception exc)
				{
					OnError(exc);
				}
			}
		}

		/// <summary>
		/// Loads the ticks of one request from the store's source; they come back through AddTicks.
		/// </summary>
		protected abstract void ProcessRequest(DatafeedTicksRequest request);

		/// <summary>
		/// The progress (0 to 100) of the source's ticks enumeration; 0 when the source tells none.
		/// </summary>
		protected abstract double GetProgress(IEnumerator<Level1Quote> quotesEnumerator);

		/// <summary>
		/// Hands on the ticks of the instrument's request, in time order; the store is ready once every request has its
		/// ticks.
		/// </summary>
		protected void AddTicks(IInstrument instrument, IEnumerable<Level1Quote> ticks)
		{
			lock (SyncRoot)
			{
				var stream = _streams.First(s => Equals(s.Request.Instrument, instrument));
				var sorted = ticks.OrderBy(t => t.Timestamp).ToList();
				stream.Count = sorted.Count;
				stream.Quotes = Enumerate(sorted);
				stream.Next = stream.Quotes.MoveNext() ? stream.Quotes.Current : null;
				stream.Loaded = true;
				if (_streams.All(s => s.Loaded))
					SetReady(null);
			}
		}

		/// <summary>
		/// The enumerator the steps take a stream's ticks from (GetProgress is asked about it).
		/// </summary>
		protected virtual IEnumerator<Level1Quote> Enumerate(IList<Level1Quote> ticks)
		{
			return ticks.GetEnumerator();
		}

		protected void RaiseProgress(double progress)
		{
			OnProgress(new ProgressProviderStatusEventArgs(progress));
		}

		public override IEnumerable<IBarBuilder> GetInitalBars()
		{
			return Enumerable.Empty<IBarBuilder>();
		}

		/// <summary>
		/// Takes the oldest tick of all streams. Once all are taken, each step completes a stream's last bar; returns
		/// false when none is left, which ends the run.
		/// </summary>
		public override bool PerformNextStep()
		{
			lock (SyncRoot)
			{
				_currentBar = null;
				_currentTick = null;
				var stream = _streams.Where(s => s.Next != null).OrderBy(s => s.Next.Timestamp).FirstOrDefault();
				if (stream == null)
				{
					stream = _streams.FirstOrDefault(s => s.Building != null);
					if (stream == null)
						return false;
					Complete(stream);
					_current = stream;
					return true;
				}
				var tick = stream.Next;
				var start = stream.Bars.TimeFrame.Truncate(tick.Timestamp, stream.Request.Instrument);
				if (stream.Building != null && stream.Building.Timestamp != start)
					Complete(stream);
				if (stream.Building == null)
					stream.Building = new Bar(start, tick.LastPrice, tick.LastPrice, tick.LastPrice, tick.LastPrice, tick.Volume);
				else
				{
					stream.Building.High = Math.Max(stream.Building.High, tick.LastPrice);
					stream.Building.Low = Math.Min(stream.Building.Low, tick.LastPrice);
					stream.Building.Close = tick.LastPrice;
					stream.Building.Volume += tick.Volume;
				}
				stream.LastQuote = _currentTick = tick;
				stream.Passed++;
				var progress = GetProgress(stream.Quotes);
				stream.Next = stream.Quotes.MoveNext() ? stream.Quotes.Current : null;
				_current = stream;
				if (progress > 0)
					RaiseProgress(progress);
				return true;
			}
		}

		private void Complete(TickStream stream)
		{
			_previousBar = stream.Bars.Count > 0 ? stream.Bars[stream.Bars.Count - 1] : null;
			_currentBar = stream.Building;
			stream.Bars.Add(stream.Building);
			stream.Building = null;
		}

		public override void PerformUpdates(IDataStoreVisitor visitor)
		{
			lock (SyncRoot)
			{
				// The tick the last step took.
				if (_currentTick != null)
					visitor.NewQuote(_currentTick);
			}
		}

		public override Bar Current
		{
			get { return _currentBar; }
		}

		public override Bar Previous
		{
			get { return _previousBar; }
		}

		/// <summary>
		/// The bars the ticks of the last step's instrument completed, oldest first.
		/// </summary>
		public override IBarStore CurrentBars
		{
			get { lock (SyncRoot) return (_current ?? _streams.FirstOrDefault())?.Bars; }
		}

		/// <summary>
		/// The tick the last step took (null when it only completed a bar).
		/// </summary>
		public Level1Quote CurrentTick
		{
			get { return _currentTick; }
		}

		public override int TotalCount
		{
			get { lock (SyncRoot) return _streams.Sum(s => s.Count); }
		}

		public override int PassedCount
		{
			get { lock (SyncRoot) return _streams.Sum(s => s.Passed); }
		}

		public override Level1Quote GetLastQuote(IInstrument instrument)
		{
			lock (SyncRoot)
			{
				var stream = _streams.FirstOrDefault(s => Equals(s.Request.Instrument, instrument));
				if (stream == null)
					return DefaultQuote;
				return stream.LastQuote ?? stream.Next ?? new Level1Quote(instrument);
			}
		}

		/// <summary>
		/// The time of the instrument's last tick (its first before any step).
		/// </summary>
		public override DateTime Now(IInstrument instrument)
		{
			lock (SyncRoot)
			{
				var stream = instrument == null ? _streams.First() : _streams.First(s => Equals(s.Request.Instrument, instrument));
				var quote = stream.LastQuote ?? stream.Next;
				return quote != null ? quote.Timestamp : DateTime.MinValue;
			}
		}
	}
}
