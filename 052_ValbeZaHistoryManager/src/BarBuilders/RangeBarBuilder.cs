using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Base;
using ValbeZa.Base.BarBuilder;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.BarBuilders
{
	/// <summary>
	/// Range bar builder; it derives from BarBuilder, not BarBuilderWithSource.
	/// </summary>
	internal sealed class RangeBarBuilder : BarBuilder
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
		/// Always true, so processing continues for any date, price and volume.
		/// </summary>
		private bool Continue(DateTime nextDate, double close, long volume)
		{
			return true;
		}

		#endregion
	}
}
