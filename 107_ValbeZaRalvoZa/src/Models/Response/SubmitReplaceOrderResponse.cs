/*
 * Sealed server response whose data field holds a single trading order model.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Models.Response
{
    public sealed class SubmitReplaceOrderResponse : BrokerageServerResponseBase<TradingOrderModel>
    {
        public SubmitReplaceOrderResponse()
        {
        }

        public SubmitReplaceOrderResponse(TradingOrderModel tradingOrderModel)
        {
        }
    }
}
