/*
 * Tracks one bar load: requested and received counts, the store, the callback and a completion
 * flag.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.TradingRules;

namespace HistoryLoading
{
	internal class HistoryBarsState
	{
		public int RequestedBars;

		public int ReceivedBars;

		public IBarStore BarStore;

		public DatafeedHistoryBarsCallback Callback;

		public bool IsComplete;
	}
}
