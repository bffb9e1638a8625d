/*
 * Reports that a submit, replace or cancel of an order failed, as type 39. It adds the order's id,
 * number, datafeed data and failed action to the fields of ExceptionMsg, writes them after the
 * base fields, and can turn itself into an order-changed event with the matching refused state.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using System;
    using ValbeZa.Plugins;

    public class OrderExceptionMsg : ExceptionMsg
    {
        /// <summary>
        /// The values 0, 1 and 2 are sent on the wire and also index the states array in
        /// ToOrderChangedEventArgs, so reordering the members changes both.
        /// </summary>
        public enum Action
        {
            Submit,
            Replace,
            Cancel
        }

        public int OrderId { get; set; }

        public string OrderNumber { get; set; }

        public string DatafeedData { get; set; }

        public Action OrderAction { get; set; }

        public OrderExceptionMsg()
        {
        }

        public OrderExceptionMsg(
            OrderOperationRequestBaseMsg msg,
            Action action,
            Exception ex
            )
            : base(ex)
        {
            OrderId = msg.OrderId;
            OrderNumber = msg.OrderNumber;
            DatafeedData = msg.DatafeedData;
            OrderAction = action;
        }

        public override byte Type => 39;

        /// <summary>
        /// The refused operation as the order's change: a submit is rejected, a replace or a cancel refused, with the
        /// broker's reason.
        /// </summary>
        public OrderChangedEventArgs ToOrderChangedEventArgs()
        {
            // Indexed by OrderAction: Submit 0 gives Rejected and Cancel 2 gives CancelRejected,
            // while a code outside 0 to 2 read from the wire would throw here. LastChange is the
            // time of this call.
            var states = new[] { OrderState.Rejected, OrderState.ReplaceRejected, OrderState.CancelRejected };
            return new OrderChangedEventArgs
            {
                OrderNumber = OrderNumber, OrderState = states[(int)OrderAction], LastChange = DateTime.Now,
                DatafeedMessage = Message, DatafeedData = DatafeedData,
            };
        }

        protected override int SizeCore => base.SizeCore + 4 + Helper.EncodeString(OrderNumber) + Helper.EncodeString(DatafeedData) + 4;

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            // The exception's fields first, as the base class writes them.
            base.SerializeCore(buffer, startIndex);
            // The own fields start where the base's fields end, at startIndex plus base.SizeCore.
            var cursorIndex = WriteInt32(buffer, startIndex + base.SizeCore, OrderId);
            cursorIndex = WriteString(buffer, cursorIndex, OrderNumber);
            cursorIndex = WriteString(buffer, cursorIndex, DatafeedData);
            WriteInt32(buffer, cursorIndex, (int)OrderAction);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            base.DeserializeCore(buffer, startIndex, size);
            // base.SizeCore is taken after the base has read its fields, so it measures the values
            // just read and gives the offset of OrderId.
            var cursorIndex = startIndex + base.SizeCore;
            OrderId = ReadInt32(buffer, cursorIndex, out cursorIndex);
            OrderNumber = ReadString(buffer, cursorIndex, out cursorIndex);
            DatafeedData = ReadString(buffer, cursorIndex, out cursorIndex);
            OrderAction = (Action)ReadInt32(buffer, cursorIndex, out cursorIndex);
        }
    }
}
