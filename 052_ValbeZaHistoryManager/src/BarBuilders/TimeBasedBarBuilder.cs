using System;
using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.HistoryManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Time-based bar builder; the bar count it keeps is fixed at construction.
	/// </summary>
	internal sealed class TimeBasedBarBuilder : BarBuilder
	{
		private readonly int _bars;

		/// <summary>
		/// With <paramref name="bars"/> above zero only that many of the last bars are kept.
		/// </summary>
		public TimeBasedBarBuilder(IInstrument instrument, ITimeFrame timeFrame, int bars = 0)
			: base(instrument, timeFrame)
		{
			_bars = bars;
			QuotesFilter = new TimeBasedBarBuilderQuotesFilter();
		}

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			var time = TimeFrame.Truncate(bar.Time, Instrument, refPoint);
			BarStore.Add(new Bar(time, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
			if (_bars > 0 && BarStore.Count > _bars)
				BarStore.RemoveFromStart(BarStore.Count - _bars);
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

		/// <summary>
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			return LastBar == null || !IsInLastBar(quote.Timestamp);
		}

		#region Continue

		private bool Continue(DateTime nextDate, double open, double high, double low, double close, long volume)
		{
			var bar = LastBar;
			if (!IsInLastBar(nextDate))
				return false;

			bar.High = Math.Max(bar.High, high);
			bar.Low = Math.Min(bar.Low, low);
			bar.Close = close;
			bar.Volume += volume;
			return true;
		}

		/// <summary>
		/// Bars of whole minutes hold the times up to their length after their start; others the
		/// times their time frame cuts to the bar's start.
		/// </summary>
		private bool IsInLastBar(DateTime time)
		{
			var bar = LastBar;
			var minutes = GetNumOfMinutes(TimeFrame);
			if (minutes > 0 && TimeFrame.GetSeconds() % 60 == 0)
			{
				var fromStart = GetNumOfMinutes(bar.Timestamp, time, TimeFrame.Periodicity);
				return time >= bar.Timestamp && fromStart < minutes;
			}
			return TimeFrame.Truncate(time, Instrument) == bar.Timestamp;
		}

		#endregion

		#region GetNumOfMinutes

		/// <summary>
		/// The length of an intraday bar in minutes; 0 for bars of days and longer.
		/// </summary>
		private static int GetNumOfMinutes(ITimeFrame timeframe)
		{
			return timeframe.IsIntraDay ? (int)(timeframe.GetSeconds() / 60) : 0;
		}

		#endregion
		#region GetNumOfMinutes

		/// <summary>
		/// Whole minutes from left to right, negative when right comes first; bars of seconds count
		/// their minutes the same way.
		/// </summary>
		private static int GetNumOfMinutes(DateTime left, DateTime right, DatafeedHistoryPeriodicity periodicity)
		{
			return (int)Math.Floor((right - left).TotalMinutes);
		}

		#endregion
	}
}
