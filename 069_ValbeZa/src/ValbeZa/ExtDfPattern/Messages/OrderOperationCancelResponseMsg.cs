/*
 * Reply to a cancel request, using the order id, error and tag layout of its base class.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class OrderOperationCancelResponseMsg : OrderOperationResponseBaseMsg
    {
        public override byte Type
        {
            get
            {
                return (byte)MessageType.OrderOperationCancelResponse;
            }
        }
    }
}
