using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// The day's open, high, low, close and volume of Symbol.
    /// </summary>
    public class DayOHLCVMsg : MessageBase
    {
        public string Symbol { get; set; }
        public DateTime Timestamp { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public long Volume { get; set; }

        public override byte Type => (byte)MessageType.DayOHLCV;

        protected override int SizeCore => WriteString(Symbol) + WriteDateTime(Timestamp) + 4 * WriteDouble(0) + WriteInt64(0);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Symbol);
            cursorIndex = WriteDateTime(buffer, cursorIndex, Timestamp);
            cursorIndex = WriteDouble(buffer, cursorIndex, Open);
            cursorIndex = WriteDouble(buffer, cursorIndex, High);
            cursorIndex = WriteDouble(buffer, cursorIndex, Low);
            cursorIndex = WriteDouble(buffer, cursorIndex, Close);
            WriteInt64(buffer, cursorIndex, Volume);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            Symbol = ReadString(buffer, startIndex, out cursorIndex);
            Timestamp = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            Open = ReadDouble(buffer, cursorIndex, out cursorIndex);
            High = ReadDouble(buffer, cursorIndex, out cursorIndex);
            Low = ReadDouble(buffer, cursorIndex, out cursorIndex);
            Close = ReadDouble(buffer, cursorIndex, out cursorIndex);
            Volume = ReadInt64(buffer, cursorIndex, out cursorIndex);
        }
    }
}
