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
		/// Always false, so this builder never reports a partial bar.
		/// </summary>
		public override bool HasPartialBar { get { return false; } }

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

		private void SetCurrentBar(DateTime nextDate, double close, long volume, bool useForCurrentBar, bool toVolumeInChart)
		{
		}
		#endregion
		#region GetLinebreakBars

		/// <summary>
		/// Returns 0 for any input, including a zero or negative count.
		/// </summary>
		private double GetLinebreakBars(double bars)
		{
			double r = 0;
			return r;
		}
		#endregion

		#region AddLineBreakBar

		private bool AddLineBreakBar(DateTime nextDate)
		{
			return true;
		}
		#endregion

		#region SetBeginTimeAndCheckIfNewBar

		/// <summary>
		/// Returns default(DateTime), the minimum DateTime value, for any input.
		/// </summary>
		private DateTime SetBeginTimeAndCheckIfNewBar(DateTime nextDate)
		{
			return default(DateTime);
		}
		#endregion
		#region Trace

		private void Trace()
		{
		}
		#endregion
	}
}
