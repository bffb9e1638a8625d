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
			return true;
		}

		#region Continue

		private bool Continue(DateTime nextDate, double open, double high, double low, double close, long volume)
		{
			return true;
		}

		#endregion

		#region GetNumOfMinutes

		/// <summary>
		/// Returns 0 for any time frame, so a caller dividing by this value would divide by zero.
		/// </summary>
		private static int GetNumOfMinutes(ITimeFrame timeframe)
		{
			return 0;
		}

		#endregion
		#region GetNumOfMinutes

		/// <summary>
		/// Returns 0 for any pair of dates and any periodicity, including when the dates are in
		/// reverse order.
		/// </summary>
		private static int GetNumOfMinutes(DateTime left, DateTime right, DatafeedHistoryPeriodicity periodicity)
		{
			return 0;
		}

		#endregion
	}
}
