/*
 * Carries one level-1 quote snapshot: symbol, time, exchange, update kind, ask and bid price and
 * size, last price, volume and session date. SizeCore, SerializeCore and DeserializeCore each walk
 * the same eleven fields in the same order, so that order alone fixes the byte layout. Writes pass
 * a cursor index from one field to the next, and reads do the same through their out parameters,
 * so each field starts where the previous one ended.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class Level1QuoteMsg : MessageBase
    {
        public String Symbol { get; set; }
        public DateTime Timestamp { get; set; }
        public Exchanges Exchange { get; set; }
        public Level1Quote.UpdateType Update { get; set; }

        public Double AskPrice { get; set; }
        public Int32 AskSize { get; set; }

        public Double BidPrice { get; set; }
        public Int32 BidSize { get; set; }

        public Double LastPrice { get; set; }
        public Int64 Volume { get; set; }
        public DateTime SessionDate { get; set; }

        public override byte Type { get { return (byte)MessageType.Level1Quote; } }

        protected override int SizeCore
        {
            // Sums what the one-argument Write overloads return for each field. A field added to
            // SerializeCore must be added here too, or the reported size will not match the bytes
            // written.
            get { return WriteString(Symbol)
                    + WriteDateTime(Timestamp)
                    + WriteUInt8((byte)Exchange)
                    + WriteUInt8((byte)Update) 
                    + WriteDouble(AskPrice)
                    + WriteInt32(AskSize)
                    + WriteDouble(BidPrice)
                    + WriteInt32(BidSize)
                    + WriteDouble(LastPrice)
                    + WriteInt64(Volume)
                    + WriteDateTime(SessionDate)
                    ;
            }
        }


        protected override void SerializeCore(Byte[] buffer, Int32 startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Symbol);
            cursorIndex = WriteDateTime(buffer, cursorIndex, Timestamp);
            // Exchange and Update are each cast to one byte, so only enum values from 0 to 255
            // survive the round trip.
            cursorIndex = WriteUInt8(buffer, cursorIndex, (byte)Exchange);
            cursorIndex = WriteUInt8(buffer, cursorIndex, (byte)Update);
            cursorIndex = WriteDouble(buffer, cursorIndex, AskPrice);
            cursorIndex = WriteInt32(buffer, cursorIndex, AskSize);
            cursorIndex = WriteDouble(buffer, cursorIndex, BidPrice);
            cursorIndex = WriteInt32(buffer, cursorIndex, BidSize);
            cursorIndex = WriteDouble(buffer, cursorIndex, LastPrice);
            cursorIndex = WriteInt64(buffer, cursorIndex, Volume);
            cursorIndex = WriteDateTime(buffer, cursorIndex, SessionDate);
        }

        protected override void DeserializeCore(Byte[] buffer, Int32 startIndex, int size)
        {
            int cursorIndex;

            // Reads mirror SerializeCore step for step, and each read's out cursor is the start of
            // the next read. Reordering a line here without the same change in the writer misreads
            // every later field.
            Symbol = ReadString(buffer, startIndex, out cursorIndex);
            Timestamp = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            Exchange= (Exchanges) ReadUInt8(buffer, cursorIndex, out cursorIndex);
            Update = (Level1Quote.UpdateType) ReadUInt8(buffer, cursorIndex, out cursorIndex);
            AskPrice = ReadDouble(buffer, cursorIndex, out cursorIndex);
            AskSize = ReadInt32(buffer, cursorIndex, out cursorIndex);
            BidPrice = ReadDouble(buffer, cursorIndex, out cursorIndex);
            BidSize = ReadInt32(buffer, cursorIndex, out cursorIndex);
            LastPrice = ReadDouble(buffer, cursorIndex, out cursorIndex);
            Volume = ReadInt64(buffer, cursorIndex, out cursorIndex);
            SessionDate = ReadDateTime(buffer, cursorIndex, out cursorIndex);
        }
    }
}
