/*
 * Re-submit request for an order. The order and datafeed are passed to
 * OrderOperationSubmitBaseMsg, which supplies all fields, and this class only sets the reported
 * Type.
 */
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class OrderOperationReSubmitMsg : OrderOperationSubmitBaseMsg
    {
        public OrderOperationReSubmitMsg()
        {
        }

        public OrderOperationReSubmitMsg(ITradingOrder order, IDatafeedOrders datafeed) : base(order, datafeed)
        {
        }

        public override byte Type
        {
            get
            {
                return (byte)MessageType.OrderOperationReSubmit;
            }
        }
    }
}
