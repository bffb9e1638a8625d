/*
 * Server response whose data field holds a list of trading position models, read from the "data"
 * JSON array.
 */
using ValbeZa.Plugins;

using System.Collections.Generic;

namespace ValbeZa.RalvoZa.Models.Response
{
    public class PositionsResponse : BrokerageServerResponseBase<List<TradingPositionModel>>
    {
        public PositionsResponse()
        {
        }

        public PositionsResponse(IEnumerable<TradingPositionModel> tradingPositionModels)
        {
        }
    }
}
