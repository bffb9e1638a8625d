using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.BarBuilders
{ 
	/// <summary>
	/// Decides which quotes and ticks reach time-based bars.
	/// </summary>
	internal sealed class TimeBasedBarBuilderQuotesFilter : IBarBuilderQuotesFilter
	{
		public bool Filter(IBarBuilder barBuilder, Level1Quote quote) 
		{ 
			// Always true, so every quote passes the filter.
			return true;
		}

		public bool Filter(IBarBuilder barBuilder, DatafeedTickData tick)
		{ 
			// Always true, so every tick passes the filter.
			return true;
		}
	}
}
