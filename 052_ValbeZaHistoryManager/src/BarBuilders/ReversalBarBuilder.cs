/*
 * Builds reversal bars. Each bar starts flat at a price and takes prices until one turns back from
 * its extreme by the reversal step. The direction comes from the bar's close against its open, so
 * a new bar counts as rising. The tracked high and low follow closing prices only.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Reversal bar builder: a bar goes on until the price turns back from the bar's high (a rising
	/// bar) or low (a falling one) by the time frame's value in ticks.
	/// </summary>
	internal sealed class ReversalBarBuilder : BarBuilder
	{
		private double _high;
		private int _numOfBars = 0;
		private double _low = 0;

		public ReversalBarBuilder(IInstrument instrument, ITimeFrame timeFrame) : base(instrument, timeFrame)
		{
		}

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			BarStore.Add(new Bar(bar.Time, bar.Close, bar.Close, bar.Close, bar.Close, bar.Volume));
			_high = _low = bar.Close;
			_numOfBars++;
		}

		protected override bool Continue(IBar bar)
		{
			return Continue(bar.Time, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);
		}

		protected override bool Continue(Level1Quote quote)
		{
			return Continue(quote.Timestamp, quote.LastPrice, quote.LastPrice, quote.LastPrice, quote.LastPrice, 0);
		}

		protected override bool Continue(DatafeedTickData tick)
		{
			return Continue(tick.Timestamp, tick.Price, tick.Price, tick.Price, tick.Price, tick.Volume);
		}

		public override bool WillCreateNewBar(Level1Quote quote)
		{
			return LastBar == null || IsReversal(quote.LastPrice);
		}

		#region Continue

		private bool Continue(DateTime nextDate, double open, double high, double low, double close, long volume)
		{
			if (IsReversal(close))
				return false;
			SetCurrentBar(nextDate, close, high, low, volume);
			return true;
		}

		#endregion

		private bool IsReversal(double price)
		{
			var bar = LastBar;
			// The step is shrunk by a tiny fraction so a turn of exactly the step still counts
			// after rounding. With a value of 4 and a tick of 0.25 the step is 1.0, so a rising
			// bar with a high of 101 reverses at a price of 100.
			var step = GetReversalStep() * (1 - 1e-9);
			return bar.Close >= bar.Open ? price <= _high - step : price >= _low + step;
		}

		private void SetCurrentBar(DateTime nextDate, double close, double high, double low, long volume)
		{
			var bar = LastBar;
			// Only the close widens the tracked extremes; the high and low passed in are not used
			// here.
			_high = Math.Max(_high, close);
			_low = Math.Min(_low, close);
			bar.High = Math.Max(bar.High, _high);
			bar.Low = Math.Min(bar.Low, _low);
			bar.Close = close;
			bar.Volume += volume;
		}

		private double GetReversalBars()
		{
			return _numOfBars;
		}

		private double GetReversalStep()
		{
			return TimeFrame.Value * Instrument.TickSize;
		}
	}
}
