using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Reversal bar builder; the only public builder among these, the others are internal.
	/// </summary>
	public sealed class ReversalBarBuilder : BarBuilder
	{
		private double _high;
		/// <summary>
		/// Starts at 0, as does the low.
		/// </summary>
		private int _numOfBars = 0;
		private double _low = 0;

		protected override void Init(IBar bar, DateTime? refPoint = null)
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

		#region Continue

		private bool Continue(DateTime nextDate, double open, double high, double low, double close, long volume)
		{
			return true;
		}

		#endregion

		private void SetCurrentBar(DateTime nextDate, double close, double high, double low, long volume)
		{
		}

		private double GetReversalBars()
		{
			// Returns 0.0 in all cases.
			return 0.0;
		}

		private double GetReversalStep()
		{
			// Returns 0 in all cases.
			return 0;
		}
	}
}
