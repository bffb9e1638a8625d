/*
 * Message whose whole body is one Account string. The size, write and read overrides each handle
 * only that field.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class OpenedRecoveredOrdersRequestMsg : MessageBase
    {
        public String Account { get; set; }

        public override byte Type { get { return (byte)MessageType.OpenedRecoveredOrdersRequest; } }

        protected override int SizeCore
        {
            get
            {
                return WriteString(Account);
            }
        }

        protected override void SerializeCore(Byte[] buffer, Int32 startIndex)
        {
            WriteString(buffer, startIndex, Account);
        }

        protected override void DeserializeCore(Byte[] buffer, Int32 startIndex, Int32 size)
        {
            int cursorIndex;

            // The end cursor is not needed because Account is the only field.
            Account = ReadString(buffer, startIndex, out cursorIndex);
        }
    }
}
