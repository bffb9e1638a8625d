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

		private double _open;
		private double _high;
		private bool _isRising;
		private bool _historyIsCompleted;

		/// <summary>
		/// Always 0, so any arithmetic on the cell size sees a zero cell.
		/// </summary>
		private double CellSize { get { return 0; } }

		/// <summary>
		/// Always 0, whatever the reversal step count.
		/// </summary>
		private double Reversal { get { return 0; } }

		/// <summary>
		/// Always true: this builder reports a partial bar, unlike the line break builder.
		/// </summary>
		public override bool HasPartialBar { get { return true; } }

		protected override void Init(IBar bar, DateTime? refPoint = null)
		{
		}

		public override void Clear()
		{
		}

		public override void RecalculateState()
		{
		}

		public override void RemoveProjectionBar()
		{
		}

		protected override bool Continue(IBar bar)
		{
			return true;
		}

		protected override bool Continue(Level1Quote quote)
		{
			return true;
		}

		protected override bool Continue(DatafeedTickData tick)
		{
			return true;
		}

		/// <summary>
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			// Always true: every quote is treated as starting a new bar.
			return true;
		}

		#region Continue

		private bool Continue(DateTime nextDate, double close, long volume)
		{
			return true;
		}

		#endregion

		#region SetCurrentBar

		private void SetCurrentBar(DateTime nextDate, double open, double high, double low, double close, long volume, bool useForCurrentBar)
		{
		}

		#endregion
	}
}
