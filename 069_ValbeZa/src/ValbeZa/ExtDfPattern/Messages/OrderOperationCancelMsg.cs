/*
 * Cancel request for one trading order. Its fields and layout come from
 * OrderOperationRequestBaseMsg, and only the reported Type differs.
 */
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class OrderOperationCancelMsg : OrderOperationRequestBaseMsg
    {
        public OrderOperationCancelMsg()
        {}

        public OrderOperationCancelMsg(ITradingOrder order) : base(order)
        {
        }

        public override byte Type
        {
            get
            {
                return (byte)MessageType.OrderOperationCancel;
            }
        }
    }
}
