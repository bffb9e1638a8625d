using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Range bar builder; it derives from BarBuilder, not BarBuilderWithSource.
	/// </summary>
	internal sealed class RangeBarBuilder : BarBuilder
	{
		/// <summary>
		/// A bar spans at most the time frame's value in ticks of the instrument.
		/// </summary>
		public RangeBarBuilder(IInstrument instrument, ITimeFrame timeFrame) : base(instrument, timeFrame)
		{
		}

		private double Range => TimeFrame.Value * Instrument.TickSize;

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			BarStore.Add(new Bar(bar.Time, bar.Close, bar.Close, bar.Close, bar.Close, bar.Volume));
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
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			return LastBar == null || !Continue(quote.LastPrice);
		}

		#region Continue

		/// <summary>
		/// The price stays in the last bar while its high and low stay within the range.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, long volume)
		{
			if (!Continue(close))
				return false;
			Merge(close, close, close, volume);
			return true;
		}

		private bool Continue(double price)
		{
			var bar = LastBar;
			return Math.Max(bar.High, price) - Math.Min(bar.Low, price) <= Range + Range * 1e-9;
		}

		#endregion
	}
}
