using System;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Tick bar builder; it also overrides range removal and projection bar removal.
	/// </summary>
	internal sealed class TickBarBuilder : BarBuilder
	{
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

		public override void RemoveProjectionBar()
		{
		}

		/// <summary>
		/// Does nothing for any index or count, including out-of-range values.
		/// </summary>
		public override void RemoveRange(int index, int count)
		{
		}

		#region Continue

		private bool Continue(DateTime nextDate)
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

		#endregion

		#region Continue

		/// <summary>
		/// Always true for any date, price and volume.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, long volume)
		{
			return true;
		}

		#endregion
	}
}
