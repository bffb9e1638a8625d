/*
 * Reply to a re-submit request, sharing its base class's order id, error and tag layout.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class OrderOperationReSubmitResponseMsg : OrderOperationResponseBaseMsg
    {
        public override byte Type
        {
            get
            {
                return (byte)MessageType.OrderOperationReSubmitResponse;
            }
        }
    }
}
