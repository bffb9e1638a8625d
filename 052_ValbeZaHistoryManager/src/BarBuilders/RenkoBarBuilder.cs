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
	/// </summary>
	internal sealed class RenkoBarBuilder : BarBuilderWithSource
	{
		private readonly INtbVariable _cellSize;

		private double _open;
		private double _high;
		private bool _historyIsCompleted;

		/// <summary>
		/// Always 0, so any division by the cell size would divide by zero.
		/// </summary>
		private double CellSize { get { return 0; } }

		/// <summary>
		/// Always true: this builder reports a partial bar.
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
	}
}
