/*
 * Asks for the closed and recovered orders of one account from a start time, as type 29: the
 * account string, then the time as an 8-byte value.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using System;

    public class ClosedRecoveredOrdersRequestMsg : MessageBase
    {
        public string Account { get; set; }

        public DateTime FromDt { get; set; }

        public override byte Type => 29;

        /// <summary>
        /// The 8 is the fixed width of the DateTime written after the account.
        /// </summary>
        protected override int SizeCore => Helper.EncodeString(Account) + 8;

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Account);
            WriteDateTime(buffer, cursorIndex, FromDt);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            Account = ReadString(buffer, startIndex, out cursorIndex);
            FromDt = ReadDateTime(buffer, cursorIndex, out cursorIndex);
        }
    }
}
