/*
 * Returns the ticks for a request: request id, symbol, error text and a tick count, then each tick
 * as timestamp, price and volume. SizeCore counts a fixed size per tick instead of walking the
 * list. SerializeCore writes the header and loops over the list. DeserializeCore reads the count
 * and refills the same list.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class TicksResponseMsg : MessageBase
    {
        /// <summary>
        /// Plain holder for one tick with no serialization of its own; the enclosing message writes
        /// its three fields.
        /// </summary>
        public class Tick
        {
            private DateTime _timestamp;
            private double _price;
            private long _volume;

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

            public long Volume
            {
                get { return _volume; }
                set { _volume = value; }        
            }

            public Tick()
            {
            }

            public Tick(DateTime timestamp, double price, long volume)
            {
                _timestamp = timestamp;
                _price = price;
                _volume = volume;
            }

            
        }
        
        /// <summary>
        /// It is readonly and has no property setter, so callers add to this list rather than
        /// replacing it.
        /// </summary>
        private readonly List<Tick> _ticks = new List<Tick>();
        private int _requestId;
        private string _errorMsg;
        private string _symbol;

        public int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public List<TicksResponseMsg.Tick> Ticks
        {
            get { return _ticks; }
        }      

        public override byte Type
        {
            get
            {
                return (byte)MessageType.TicksResponse;
            }
        }

        protected override int SizeCore
        {
            // WriteInt32(0) only measures the count field, and its value does not matter. The 24
            // bytes per tick must match what WriteDateTime, WriteDouble and WriteInt64 write; for
            // example, three ticks add 72 bytes.
            get
            {
                // Each tick is its time, price and volume.
                return WriteInt32(_requestId) + WriteString(_symbol) + WriteString(_errorMsg) + WriteInt32(0) + _ticks.Count * (8 + 8 + 8);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteInt32(buffer, startIndex, _requestId);
            cursorIndex = WriteString(buffer, cursorIndex, _symbol);
            cursorIndex = WriteString(buffer, cursorIndex, _errorMsg);
            // The count goes before the ticks so DeserializeCore knows how many to read.
            cursorIndex = WriteInt32(buffer, cursorIndex, _ticks.Count);
            foreach (var tick in _ticks)
            {
                cursorIndex = WriteDateTime(buffer, cursorIndex, tick.Timestamp);
                cursorIndex = WriteDouble(buffer, cursorIndex, tick.Price);
                cursorIndex = WriteInt64(buffer, cursorIndex, tick.Volume);
            }
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            _requestId = ReadInt32(buffer, startIndex, out cursorIndex);
            _symbol = ReadString(buffer, cursorIndex, out cursorIndex);
            var error = ReadString(buffer, cursorIndex, out cursorIndex);
            // An empty error string is read back as null, so a reply with no error text leaves
            // ErrorMsg null.
            _errorMsg = error.Length == 0 ? null : error;
            var count = ReadInt32(buffer, cursorIndex, out cursorIndex);
            // Clearing first keeps a reused instance from appending to ticks from an earlier
            // message.
            _ticks.Clear();
            for (var i = 0; i < count; i++)
            {
                // Arguments are evaluated left to right, so timestamp, price and volume are read
                // in their written order as the cursor advances.
                _ticks.Add(new Tick(ReadDateTime(buffer, cursorIndex, out cursorIndex), ReadDouble(buffer, cursorIndex, out cursorIndex),
                    ReadInt64(buffer, cursorIndex, out cursorIndex)));
            }
        }

        
    }
}
