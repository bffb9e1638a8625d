/*
 * Asks to cancel all orders of one account, as type 31, whose body is just the account string.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class OrderOperationCancelAllRequest : MessageBase
    {
        public string Account { get; set; }

        public override byte Type => 31;

        protected override int SizeCore => Helper.EncodeString(Account);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            WriteString(buffer, startIndex, Account);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            // The end index is not needed, since the account is the only field.
            Account = ReadString(buffer, startIndex, out cursorIndex);
        }
    }
}
