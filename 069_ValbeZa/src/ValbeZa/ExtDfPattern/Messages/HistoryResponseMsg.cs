using System;
using System.Collections.Generic;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// Reply to a HistoryRequestMsg, matched to it by RequestId: the bars of Symbol, or an error text.
    /// </summary>
    public class HistoryResponseMsg : MessageBase
    {
        /// <summary>
        /// One bar: its time, open, high, low, close and volume.
        /// </summary>
        public class Bar
        {
            public DateTime Timestamp { get; set; }
            public double Open { get; set; }
            public double High { get; set; }
            public double Low { get; set; }
            public double Close { get; set; }
            public long Volume { get; set; }

            public Bar()
            {
            }

            public Bar(DateTime timestamp, double open, double high, double low, double close, long volume)
            {
                Timestamp = timestamp;
                Open = open;
                High = high;
                Low = low;
                Close = close;
                Volume = volume;
            }
        }

        private const int BarSize = 8 + 4 * 8 + 8;

        public int RequestId { get; set; }
        public string Symbol { get; set; }
        public string ErrorMsg { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();

        public override byte Type => (byte)MessageType.HistoryResponse;

        protected override int SizeCore => WriteInt32(RequestId) + WriteString(Symbol) + WriteString(ErrorMsg) + WriteInt32(0) + Bars.Count * BarSize;

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteInt32(buffer, startIndex, RequestId);
            cursorIndex = WriteString(buffer, cursorIndex, Symbol);
            cursorIndex = WriteString(buffer, cursorIndex, ErrorMsg);
            cursorIndex = WriteInt32(buffer, cursorIndex, Bars.Count);
            foreach (var bar in Bars)
            {
                cursorIndex = WriteDateTime(buffer, cursorIndex, bar.Timestamp);
                cursorIndex = WriteDouble(buffer, cursorIndex, bar.Open);
                cursorIndex = WriteDouble(buffer, cursorIndex, bar.High);
                cursorIndex = WriteDouble(buffer, cursorIndex, bar.Low);
                cursorIndex = WriteDouble(buffer, cursorIndex, bar.Close);
                cursorIndex = WriteInt64(buffer, cursorIndex, bar.Volume);
            }
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            RequestId = ReadInt32(buffer, startIndex, out cursorIndex);
            Symbol = ReadString(buffer, cursorIndex, out cursorIndex);
            var error = ReadString(buffer, cursorIndex, out cursorIndex);
            ErrorMsg = error.Length == 0 ? null : error;
            var count = ReadInt32(buffer, cursorIndex, out cursorIndex);
            Bars.Clear();
            for (var i = 0; i < count; i++)
            {
                Bars.Add(new Bar(ReadDateTime(buffer, cursorIndex, out cursorIndex), ReadDouble(buffer, cursorIndex, out cursorIndex),
                    ReadDouble(buffer, cursorIndex, out cursorIndex), ReadDouble(buffer, cursorIndex, out cursorIndex),
                    ReadDouble(buffer, cursorIndex, out cursorIndex), ReadInt64(buffer, cursorIndex, out cursorIndex)));
            }
        }
    }
}
