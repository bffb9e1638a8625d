using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;

using ValbeZa.API;
using ValbeZa.HistoryManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Line break builder that reads from a source series; the bar count it keeps is fixed at
	/// construction.
	/// </summary>
	internal sealed class LineBreakBarBuilder : BarBuilderWithSource
	{
		private readonly int _numOfBars;

		private double _open;
		private double _high;
		private long _volume;

		/// <summary>
		/// A new line is drawn when the price goes beyond the last line in its direction, or beyond the
		/// extreme of the last lines (the parameters' line count) against it.
		/// </summary>
		public LineBreakBarBuilder(IInstrument instrument, ITimeFrame timeFrame, LineBreakTimeFrameParameters parameters)
			: base(instrument, timeFrame, parameters.SourceTimeFrame)
		{
			_numOfBars = Math.Max(1, parameters.LinesCount);
		}

		/// <summary>
		/// Only finished lines are kept: a line never changes once drawn.
		/// </summary>
		public override bool HasPartialBar { get { return false; } }

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			SetCurrentBar(bar.Time, bar.Close, bar.Volume, BarStore.Count == 0, false);
		}

		public override void Clear()
		{
			base.Clear();
			_volume = 0;
		}

		public override void RecalculateState()
		{
			_volume = 0;
		}

		public override void RemoveProjectionBar()
		{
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
			return LastBar == null || AddLineBreakBar(quote.Timestamp, quote.LastPrice);
		}

		#region Continue

		private bool Continue(DateTime nextDate, double close, long volume)
		{
			_volume += volume;
			return !AddLineBreakBar(nextDate, close);
		}

		#endregion
		#region SetCurrentBar

		/// <summary>
		/// Draws a line to the close: the first one from its own price, the others from the last
		/// line's top (upward) or bottom (downward).
		/// </summary>
		private void SetCurrentBar(DateTime nextDate, double close, long volume, bool useForCurrentBar, bool toVolumeInChart)
		{
			var last = LastBar;
			_open = useForCurrentBar || last == null ? close
				: close > Math.Max(last.Open, last.Close) ? Math.Max(last.Open, last.Close) : Math.Min(last.Open, last.Close);
			_high = Math.Max(_open, close);
			BarStore.Add(new Bar(SetBeginTimeAndCheckIfNewBar(nextDate), _open, _high, Math.Min(_open, close), close,
				useForCurrentBar ? volume : _volume));
			_volume = 0;
		}
		#endregion
		#region GetLinebreakBars

		/// <summary>
		/// The lines a reversal must break: the parameters' count, or fewer at the start.
		/// </summary>
		private double GetLinebreakBars(double bars)
		{
			return Math.Min(bars, Math.Min(_numOfBars, BarStore.Count));
		}
		#endregion

		#region AddLineBreakBar

		/// <summary>
		/// True when the price breaks the last line or, against its direction, the last lines.
		/// </summary>
		private bool AddLineBreakBar(DateTime nextDate, double close)
		{
			var last = LastBar;
			var rising = last.Close >= last.Open;
			if (rising ? close > last.Close : close < last.Close)
				return true;
			var count = (int)GetLinebreakBars(_numOfBars);
			var extreme = rising ? double.MaxValue : double.MinValue;
			for (var i = BarStore.Count - count; i < BarStore.Count; i++)
				extreme = rising ? Math.Min(extreme, BarStore[i].Low) : Math.Max(extreme, BarStore[i].High);
			return rising ? close < extreme : close > extreme;
		}
		#endregion

		#region SetBeginTimeAndCheckIfNewBar

		/// <summary>
		/// A line starts at the time of the price that draws it.
		/// </summary>
		private DateTime SetBeginTimeAndCheckIfNewBar(DateTime nextDate)
		{
			return nextDate;
		}
		#endregion
		#region Trace

		private void Trace()
		{
			System.Diagnostics.Trace.WriteLine($"LineBreak {Instrument}: {BarStore.Count} lines, last {LastBar?.Open}-{LastBar?.Close}");
		}
		#endregion
	}
}
