/*
 * Wraps an OrderChangedEventArgs together with an account and a symbol for sending. The body is
 * Account, then Symbol, then the args, whose sizing, writing and reading are handed to
 * GetArgsSize, WriteArgs and ReadArgs. The args come last, so a subclass can append its own fields
 * at the offset given by SizeCore.
 */
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public partial class OrderChangedEventArgsMsg : MessageBase
    {
        public string Account { get; set; }
        public string Symbol { get; set; }
        public OrderChangedEventArgs Args { get; set; }

        public OrderChangedEventArgsMsg()
        {   
        }

        /// <summary>
        /// The order's account and symbol are set on the message beside its args.
        /// </summary>
        public OrderChangedEventArgsMsg(OrderChangedEventArgs args)
        {
            
            // Only Args is assigned here; Account and Symbol stay null until a caller sets them.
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
                // Args must be set before the size is asked for.
                return
                    WriteString(Account)
                    + WriteString(Symbol)
                    + GetArgsSize(Args)
                    ;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Account);
            cursorIndex = WriteString(buffer, cursorIndex, Symbol);

            // Args follow the symbol.
            WriteArgs(buffer, cursorIndex, Args);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;

            Account = ReadString(buffer, startIndex, out cursorIndex);
            Symbol = ReadString(buffer, cursorIndex, out cursorIndex);

            // A new args object is created on every read, so an Args instance held from earlier is
            // not reused or changed.
            Args = new OrderChangedEventArgs();
            ReadArgs(buffer, cursorIndex, Args);
        }
    }

}
