/*
 * Sealed server response whose data field holds a list of trading order models, read from the
 * "data" JSON array.
 */
using ValbeZa.Plugins;

using System.Collections.Generic;

namespace ValbeZa.RalvoZa.Models.Response
{
    public sealed class OrdersResponse : BrokerageServerResponseBase<List<TradingOrderModel>>
    {
        public OrdersResponse()
        {
        }

        public OrdersResponse(TradingOrderModel tradingOrderModel)
        {
        }

        public OrdersResponse(IEnumerable<TradingOrderModel> tradingOrderModels)
        {
        }
    }
}
