using System;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Tick bar builder; it also overrides range removal and projection bar removal.
	/// </summary>
	internal sealed class TickBarBuilder : BarBuilder
	{
		/// <summary>
		/// The ticks in the last bar; a bar holds the time frame's value of ticks.
		/// </summary>
		private int _ticks;

		public TickBarBuilder(IInstrument instrument, ITimeFrame timeFrame) : base(instrument, timeFrame)
		{
		}

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			BarStore.Add(new Bar(bar.Time, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
			_ticks = 1;
		}

		protected override bool Continue(IBar bar)
		{
			return Continue(bar.Time, bar.Close, bar.Volume);
		}

		protected override bool Continue(Level1Quote quote)
		{
			return Continue(quote.Timestamp, quote.LastPrice, 0);
		}

		protected override bool Continue(DatafeedTickData tick)
		{
			return Continue(tick.Timestamp, tick.Price, tick.Volume);
		}

		/// <summary>
		/// Tick bars have no time of their own to lie in the future.
		/// </summary>
		public override void RemoveProjectionBar()
		{
		}

		/// <summary>
		/// After removing the last bar the tick count of the bar now last is not known: it counts as full.
		/// </summary>
		public override void RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			if (index + count >= BarStore.Count)
				_ticks = TimeFrame.Value;
		}

		#region Continue

		private bool Continue(DateTime nextDate)
		{
			return _ticks < TimeFrame.Value;
		}

		/// <summary>
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			return LastBar == null || !Continue(quote.Timestamp);
		}

		#endregion

		#region Continue

		private bool Continue(DateTime nextDate, double close, long volume)
		{
			if (!Continue(nextDate))
				return false;
			Merge(close, close, close, volume);
			_ticks++;
			return true;
		}

		#endregion
	}
}
