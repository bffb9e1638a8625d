using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// The wire form of the order change the message carries.
    /// </summary>
    public partial class OrderChangedEventArgsMsg
    {
        private static int GetArgsSize(OrderChangedEventArgs args)
        {
            return WriteString(args.OrderNumber) + WriteString(args.NewOrderNumber) + WriteDateTime(args.LastChange)
                + 4 * WriteInt32(0) + 4 * WriteDouble(0) + WriteString(args.DatafeedMessage);
        }

        private static void WriteArgs(byte[] buffer, int cursorIndex, OrderChangedEventArgs args)
        {
            cursorIndex = WriteString(buffer, cursorIndex, args.OrderNumber);
            cursorIndex = WriteString(buffer, cursorIndex, args.NewOrderNumber);
            cursorIndex = WriteDateTime(buffer, cursorIndex, args.LastChange);
            cursorIndex = WriteInt32(buffer, cursorIndex, (int)args.OrderState);
            cursorIndex = WriteInt32(buffer, cursorIndex, (int)args.OrderType);
            cursorIndex = WriteInt32(buffer, cursorIndex, args.Quantity);
            cursorIndex = WriteInt32(buffer, cursorIndex, args.FilledQuantity);
            cursorIndex = WriteDouble(buffer, cursorIndex, args.Price);
            cursorIndex = WriteDouble(buffer, cursorIndex, args.StopPrice);
            cursorIndex = WriteDouble(buffer, cursorIndex, args.FilledPrice);
            cursorIndex = WriteDouble(buffer, cursorIndex, args.Commission);
            WriteString(buffer, cursorIndex, args.DatafeedMessage);
        }

        private static void ReadArgs(byte[] buffer, int cursorIndex, OrderChangedEventArgs args)
        {
            args.OrderNumber = ReadString(buffer, cursorIndex, out cursorIndex);
            args.NewOrderNumber = ReadString(buffer, cursorIndex, out cursorIndex);
            args.LastChange = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            args.OrderState = (OrderState)ReadInt32(buffer, cursorIndex, out cursorIndex);
            args.OrderType = (OrderType)ReadInt32(buffer, cursorIndex, out cursorIndex);
            args.Quantity = ReadInt32(buffer, cursorIndex, out cursorIndex);
            args.FilledQuantity = ReadInt32(buffer, cursorIndex, out cursorIndex);
            args.Price = ReadDouble(buffer, cursorIndex, out cursorIndex);
            args.StopPrice = ReadDouble(buffer, cursorIndex, out cursorIndex);
            args.FilledPrice = ReadDouble(buffer, cursorIndex, out cursorIndex);
            args.Commission = ReadDouble(buffer, cursorIndex, out cursorIndex);
            args.DatafeedMessage = ReadString(buffer, cursorIndex, out cursorIndex);
        }
    }
}
