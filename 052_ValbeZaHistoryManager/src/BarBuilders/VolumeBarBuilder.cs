using System;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Volume bar builder.
	/// </summary>
	internal sealed class VolumeBarBuilder : BarBuilder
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

		/// <summary>
		/// Called prior to the processing of quote data
		/// </summary>
		public override bool WillCreateNewBar(Level1Quote quote)
		{
			// Always true: every quote is treated as starting a new bar.
			return true;
		}

		#region Continue

		/// <summary>
		/// Parameter order is close, high, low, open, unlike the open-first order in the time-based
		/// builder.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, double high, double low, double open, long volume)
		{
			return true;
		}
		#endregion
	}
}
