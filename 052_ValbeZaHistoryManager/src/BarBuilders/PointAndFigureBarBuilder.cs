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
	/// Point and figure builder reading from a source series; the cell size variable and reversal
	/// step count are fixed at construction.
	/// </summary>
	internal sealed class PointAndFigureBarBuilder : BarBuilderWithSource
	{
		private readonly INtbVariable _cellSize;
		private readonly int _reversalSteps;

		/// <summary>
		/// The forming column's first box and its extreme (top of a rising column, bottom of a falling one).
		/// </summary>
		private double _open;
		private double _high;
		private bool _isRising;
		private bool _historyIsCompleted;

		/// <summary>
		/// Each bar is a column of boxes: rising columns go up from their open, falling ones down; a
		/// column turns when the price goes the reversal's boxes against it.
		/// </summary>
		public PointAndFigureBarBuilder(IInstrument instrument, ITimeFrame timeFrame, PointAndFigureTimeFrameParameters parameters)
			: base(instrument, timeFrame, parameters.SourceTimeFrame)
		{
			_cellSize = parameters.BoxSize;
			_reversalSteps = Math.Max(1, parameters.ReversalAmount);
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

		private double Reversal { get { return CellSize * _reversalSteps; } }

		/// <summary>
		/// The last column still grows.
		/// </summary>
		public override bool HasPartialBar { get { return true; } }

		/// <summary>
		/// The first column starts at the price; a new one a box beyond the last column's extreme,
		/// against its direction.
		/// </summary>
		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
			if (BarStore.Count == 0)
			{
				_open = _high = bar.Close;
				_isRising = true;
				SetCurrentBar(bar.Time, _open, _high, _high, _high, bar.Volume, false);
				return;
			}
			var cell = CellSize;
			_isRising = !_isRising;
			_open = _isRising ? _high + cell : _high - cell;
			var boxes = Math.Floor(Math.Abs(bar.Close - _high) / cell + 1e-9);
			_high = _isRising ? _high + boxes * cell : _high - boxes * cell;
			SetCurrentBar(bar.Time, _open, Math.Max(_open, _high), Math.Min(_open, _high), _high, bar.Volume, false);
		}

		public override void Clear()
		{
			base.Clear();
			_open = _high = 0;
		}

		public override void RecalculateState()
		{
			var last = LastBar;
			if (last == null)
				return;
			_open = last.Open;
			_high = last.Close;
			_isRising = last.Close >= last.Open;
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
			return LastBar == null || (_isRising ? quote.LastPrice <= _high - Reversal : quote.LastPrice >= _high + Reversal);
		}

		#region Continue

		/// <summary>
		/// Extends the column by whole boxes; says false when the price turns it.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, long volume)
		{
			var cell = CellSize;
			if (cell <= 0)
				return true;
			var boxes = Math.Floor(Math.Abs(close - _high) / cell + 1e-9);
			var single = _open == _high;
			if (single && boxes >= 1)
				_isRising = close > _high;
			else if (boxes >= _reversalSteps && (_isRising ? close < _high : close > _high))
				return false;
			if (boxes >= 1 && (_isRising ? close > _high : close < _high))
				_high = _isRising ? _high + boxes * cell : _high - boxes * cell;
			var bar = LastBar;
			SetCurrentBar(nextDate, _open, Math.Max(_open, _high), Math.Min(_open, _high), _high, bar.Volume + volume, true);
			return true;
		}

		#endregion

		#region SetCurrentBar

		private void SetCurrentBar(DateTime nextDate, double open, double high, double low, double close, long volume, bool useForCurrentBar)
		{
			if (!useForCurrentBar)
			{
				BarStore.Add(new Bar(nextDate, open, high, low, close, volume));
				return;
			}
			var bar = LastBar;
			bar.Open = open;
			bar.High = high;
			bar.Low = low;
			bar.Close = close;
			bar.Volume = volume;
		}

		#endregion
	}
}
