/*
 * Builds volume bars: each incoming bar, quote or tick is merged into the last bar until that
 * bar's volume has reached the time frame's value.
 */
using System;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	internal sealed class VolumeBarBuilder : BarBuilder
	{
		/// <summary>
		/// A bar takes trades until its volume reaches the time frame's value.
		/// </summary>
		public VolumeBarBuilder(IInstrument instrument, ITimeFrame timeFrame) : base(instrument, timeFrame)
		{
		}

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			BarStore.Add(new Bar(bar.Time, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
		}

		protected override bool Continue(IBar bar)
		{
			return Continue(bar.Time, bar.Close, bar.High, bar.Low, bar.Open, bar.Volume);
		}

		protected override bool Continue(Level1Quote quote)
		{
			return Continue(quote.Timestamp, quote.LastPrice, quote.LastPrice, quote.LastPrice, quote.LastPrice, 0);
		}

		protected override bool Continue(DatafeedTickData tick)
		{
			return Continue(tick.Timestamp, tick.Price, tick.Price, tick.Price, tick.Price, tick.Volume);
		}

		/// <summary>
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			// Uses the same test as Continue, so it tells ahead whether the next price opens a
			// bar.
			return LastBar == null || LastBar.Volume >= TimeFrame.Value;
		}

		#region Continue

		private bool Continue(DateTime nextDate, double close, double high, double low, double open, long volume)
		{
			// The check comes before the merge, so a bar can overshoot: with a value of 100, a bar
			// at 90 takes a trade of 30 and ends at 120.
			if (LastBar.Volume >= TimeFrame.Value)
				return false;
			Merge(high, low, close, volume);
			return true;
		}
		#endregion
	}
}
