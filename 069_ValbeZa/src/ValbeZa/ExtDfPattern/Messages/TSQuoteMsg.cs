/*
 * Holds one time-and-sales quote: symbol, timestamp, price, size and exchange. SizeCore totals the
 * field sizes. SerializeCore writes the fields in that order, passing the index each writer
 * returns on to the next. DeserializeCore reads them back in the same order. A new field has to go
 * into all three at the same position, or every later field shifts.
 */
using System;

using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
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
                // The exchange is sized and written as a 32-bit integer rather than as the enum,
                // so this sum and the write in SerializeCore must use the same width.
                return WriteString(_symbol) + WriteDateTime(_timestamp) + WriteDouble(_price) + WriteInt32(_size) + WriteInt32((int)_exchange);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, _symbol);
            cursorIndex = WriteDateTime(buffer, cursorIndex, _timestamp);
            cursorIndex = WriteDouble(buffer, cursorIndex, _price);
            cursorIndex = WriteInt32(buffer, cursorIndex, _size);
            // This is the last field, so the returned index is dropped.
            WriteInt32(buffer, cursorIndex, (int)_exchange);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            _symbol = ReadString(buffer, startIndex, out cursorIndex);
            _timestamp = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            _price = ReadDouble(buffer, cursorIndex, out cursorIndex);
            _size = ReadInt32(buffer, cursorIndex, out cursorIndex);
            // The integer is cast back without checking that it names a defined Exchanges value.
            _exchange = (Exchanges)ReadInt32(buffer, cursorIndex, out cursorIndex);
        }
    }
}
