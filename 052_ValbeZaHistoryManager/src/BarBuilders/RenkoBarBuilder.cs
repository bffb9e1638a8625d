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
	/// Renko builder reading from a source series; the cell size variable is fixed at construction.
	/// The store holds the finished bricks and, last, the forming one: it opens at the last brick's
	/// close and becomes a brick when the price goes a cell beyond the last brick's close, or, against
	/// it, a cell beyond the last brick's open.
	/// </summary>
	internal sealed class RenkoBarBuilder : BarBuilderWithSource
	{
		private readonly INtbVariable _cellSize;

		/// <summary>
		/// Open and close of the last finished brick (equal before the first one).
		/// </summary>
		private double _open;
		private double _high;
		private bool _historyIsCompleted;

		public RenkoBarBuilder(IInstrument instrument, ITimeFrame timeFrame, RenkoTimeFrameParameters parameters)
			: base(instrument, timeFrame, parameters.SourceTimeFrame)
		{
			_cellSize = parameters.BrickSize;
		}

		/// <summary>
		/// The size as calculated for the instrument; before that, a size in points counts the instrument's ticks.
		/// </summary>
		private double CellSize
		{
			get
			{
				return _cellSize.RawValue > 0 ? _cellSize.RawValue
					: _cellSize.Type == NtbVariableType.Points ? _cellSize.Value * Instrument.TickSize : _cellSize.Value;
			}
		}

		/// <summary>
		/// The forming brick is the last bar.
		/// </summary>
		public override bool HasPartialBar { get { return true; } }

		/// <summary>
		/// Opens the forming brick: at the price for the first one, else at the last brick's close.
		/// </summary>
		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			if (BarStore.Count == 0)
				_open = _high = bar.Close;
			var volume = BarStore.Count == 0 ? bar.Volume : 0;
			BarStore.Add(new Bar(bar.Time, _high, Math.Max(_high, bar.Close), Math.Min(_high, bar.Close), bar.Close, volume));
		}

		public override void Clear()
		{
			base.Clear();
			_open = _high = 0;
		}

		public override void RecalculateState()
		{
			if (BarStore.Count < 2)
				return;
			var last = BarStore[BarStore.Count - 2];
			_open = last.Open;
			_high = last.Close;
		}

		/// <summary>
		/// A brick has no time of its own to lie in the future.
		/// </summary>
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
			var cell = CellSize;
			var price = quote.LastPrice;
			return LastBar == null || price >= Math.Max(_open, _high) + cell || price <= Math.Min(_open, _high) - cell;
		}

		#region Continue

		/// <summary>
		/// Says false when bricks were finished: Init then opens the next forming brick.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, long volume)
		{
			var cell = CellSize;
			var forming = LastBar;
			forming.Volume += volume;
			var finished = false;
			while (cell > 0)
			{
				var top = Math.Max(_open, _high);
				var bottom = Math.Min(_open, _high);
				double open, end;
				if (close >= top + cell)
				{
					open = top;
					end = top + cell;
				}
				else if (close <= bottom - cell)
				{
					open = bottom;
					end = bottom - cell;
				}
				else
					break;

				if (!finished)
				{
					forming.Open = open;
					forming.High = Math.Max(open, end);
					forming.Low = Math.Min(open, end);
					forming.Close = end;
				}
				else
					BarStore.Add(new Bar(nextDate, open, Math.Max(open, end), Math.Min(open, end), end, 0));
				_open = open;
				_high = end;
				finished = true;
			}
			if (finished)
				return false;

			forming.High = Math.Max(forming.High, close);
			forming.Low = Math.Min(forming.Low, close);
			forming.Close = close;
			return true;
		}

		#endregion
	}
}
