using System;

using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// One streamed trade for a symbol subscribed with SubscribeType.TS.
    /// </summary>
    public class TSQuoteMsg : MessageBase
    {
        private string _symbol;
        private DateTime _timestamp;
        private double _price;
        private int _size;        
        /// <summary>
        /// The Exchanges type comes from ValbeZa.Plugins, so its values follow that library's
        /// enum.
        /// </summary>
        private Exchanges _exchange;

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// An int, whereas a historical Tick's volume is a long. A trade size above int.MaxValue
        /// cannot be held here.
        /// </summary>
        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }
        
        public Exchanges Exchange
        {
            get { return _exchange; }
            set { _exchange = value; }
        }


        /// <summary>
        /// The distinct Type byte lets receivers tell a live trade from a TicksResponseMsg.
        /// </summary>
        public override byte Type
        {
            get
            {
                return (byte)MessageType.TSQuote;
            }
        }

        protected override int SizeCore
        {
            get
            {
                return 0;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }
    }
}
