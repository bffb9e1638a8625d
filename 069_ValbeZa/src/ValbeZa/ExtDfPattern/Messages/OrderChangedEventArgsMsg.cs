using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// Order-change notice. Account and Symbol are written as strings, and the
    /// OrderChangedEventArgs then writes its own part.
    /// </summary>
    public class OrderChangedEventArgsMsg : MessageBase
    {
        public string Account { get; set; }
        public string Symbol { get; set; }
        public OrderChangedEventArgs Args { get; set; }

        public OrderChangedEventArgsMsg()
        {   
        }

        /// <summary>
        /// args must not be null, because its Account and Symbol are read at once.
        /// </summary>
        public OrderChangedEventArgsMsg(OrderChangedEventArgs args)
        {
            
            Account = args.Account;
            Symbol = args.Symbol;
            Args = args;

        }

        public override byte Type
        {
            get { return (byte) MessageType.OrderChangedEventArgs; }
        }

        protected override int SizeCore
        {
            get
            {
                // Args must be set before the size is asked for, or the Args.GetMessageSize call
                // throws.
                return
                    WriteString(Account)
                    + WriteString(Symbol)
                    + Args.GetMessageSize()
                    ;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Account);
            WriteString(buffer, cursorIndex, Symbol);

            // Args.Serialize is given only the buffer and no cursor, so where it writes is decided
            // by that method.
            Args.Serialize(buffer);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;

            Account = ReadString(buffer, startIndex, out cursorIndex);
            Symbol = ReadString(buffer, cursorIndex, out cursorIndex);

            // A fresh Args is made before reading, so the values from any earlier message are not
            // kept.
            Args = new OrderChangedEventArgs();
            Args.Deserialize(buffer);
        }
    }

}
