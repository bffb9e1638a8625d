/*
 * Pairs a trade with a list of its states in public fields.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class TradeWithStates
    {
        public ITradingTrade Trade;

        public List<ITradingTradeState> States;
    }
}
