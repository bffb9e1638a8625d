/*
 * Keeps TradingOrderState entries in a private readonly dictionary keyed by string.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.IBDatafeed;
using IBApi;
using OrderStateTracking;

namespace OrderStateTracking
{
	internal class OrderStateTracker
	{
		private readonly Dictionary<string, TradingOrderState> orderStates;
	}
}
