/*
 * Extends the order-changed message with an order id written after all of the base fields. The
 * offset for the id comes from base.SizeCore, not from a returned cursor.
 */
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class NewOrderChangedEventArgsMsg : OrderChangedEventArgsMsg
    {
        public int OrderId { get; set; }
        
        public NewOrderChangedEventArgsMsg()
        {
        }

        public NewOrderChangedEventArgsMsg(int orderId, OrderChangedEventArgs args) : base(args)
        {
            OrderId = orderId;
        }

        public override byte Type
        {
            get { return (byte) MessageType.NewOrderChangedEventArgs; }
        }

        protected override int SizeCore
        {
            get
            {
                return base.SizeCore + WriteInt32(OrderId);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            base.SerializeCore(buffer, startIndex);
            // For example, if the base fields take 40 bytes starting at index 10, OrderId is
            // written at index 50.
            WriteInt32(buffer, startIndex + base.SizeCore, OrderId);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;

            base.DeserializeCore(buffer, startIndex, size);
            // base.SizeCore is measured from the fields that were just read, so this line must
            // come after base.DeserializeCore.
            OrderId = ReadInt32(buffer, startIndex + base.SizeCore, out cursorIndex);
        }
    }
}
