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
			// Only trades make time-based bars; ask and bid changes don't.
			return quote.IsLastPriceChanged && quote.LastPrice > 0;
		}

		public bool Filter(IBarBuilder barBuilder, DatafeedTickData tick)
		{ 
			return tick.Price > 0;
		}
	}
}
