/*
 * Carries a request to close one order as message type 30: the order number and then the account,
 * written as two strings and read back in the same order.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class CloseOrderRequest : MessageBase
    {
        public string OrderNumber { get; set; }

        public string Account { get; set; }

        public override byte Type => 30;

        protected override int SizeCore => Helper.EncodeString(OrderNumber) + Helper.EncodeString(Account);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, OrderNumber);
            WriteString(buffer, cursorIndex, Account);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            // Each read returns the index just past its string, so the account is read from where
            // the order number ended.
            OrderNumber = ReadString(buffer, startIndex, out cursorIndex);
            Account = ReadString(buffer, cursorIndex, out cursorIndex);
        }
    }
}
