/*
 * Shared body for order-operation replies: an Int32 order id, an error text and a tag, in that
 * order. The subclasses here override only Type, so they share this layout and differ only in the
 * Type value they report.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public abstract class OrderOperationResponseBaseMsg : MessageBase
    {
        #region Constructor

        protected OrderOperationResponseBaseMsg()
        {
        }

        #endregion Constructor

        #region Properties

        public int OrderId { get; set; }
        public String ErrorMsg { get; set; }
        public String Tag { get; set; }

        #endregion Properties

        #region Size

        protected override int SizeCore
        {
            get
            {
                return WriteInt32(OrderId) 
                        + WriteString(ErrorMsg) 
                        + WriteString(Tag);
            }
        }

        #endregion Size

        #region Serialization

        protected override void SerializeCore(Byte[] buffer, Int32 startIndex)
        {
            // Each write returns the index just past its field, which becomes the start of the
            // next write. The cursor after Tag is not needed.
            var cursorIndex = WriteInt32(buffer, startIndex, OrderId);
            cursorIndex = WriteString(buffer, cursorIndex, ErrorMsg);
            WriteString(buffer, cursorIndex, Tag);
        }

        protected override void DeserializeCore(Byte[] buffer, Int32 startIndex, Int32 size)
        {
            int cursorIndex;
            // Reads follow the write order exactly, so this sequence has to change together with
            // SerializeCore and SizeCore.
            OrderId = ReadInt32(buffer, startIndex, out cursorIndex);
            ErrorMsg = ReadString(buffer, cursorIndex, out cursorIndex);
            Tag = ReadString(buffer, cursorIndex, out cursorIndex);
        }

        #endregion Serialization
    }
}
