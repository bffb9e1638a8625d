/*
 * Carries one level-2 book entry: symbol, market maker, time, price, size, update kind and
 * exchange. The size getter, the writer and the reader list these seven fields in one shared
 * order. Writes and reads chain a cursor index, so each field begins where the last one ended.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class Level2QuoteMsg : MessageBase
    {
        public String Symbol { get; set; }
        public String MarketMaker { get; set; }
        public DateTime Timestamp { get; set; }
        public Double Price { get; set; }
        public Int32 Size { get; set; }
        public Level2UpdateType UpdateType { get; set; }
        public Exchanges Exchange { get; set; }

        public override byte Type { get { return (byte)MessageType.Level2Quote; } }

        protected override int SizeCore
        {
            get
            {
                // Must cover the same seven fields that SerializeCore writes, or the reported size
                // will not match the bytes produced.
                return WriteString(Symbol)
                       + WriteString(MarketMaker)
                       + WriteDateTime(Timestamp)
                       + WriteDouble(Price)
                       + WriteInt32(Size)
                       + WriteUInt8((Byte) UpdateType)
                       + WriteUInt8((Byte) Exchange);
            }
        }

        protected override void SerializeCore(Byte[] buffer, Int32 startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Symbol);
            cursorIndex = WriteString(buffer, cursorIndex, MarketMaker);
            cursorIndex = WriteDateTime(buffer, cursorIndex, Timestamp);
            cursorIndex = WriteDouble(buffer, cursorIndex, Price);
            cursorIndex = WriteInt32(buffer, cursorIndex, Size);
            // UpdateType and Exchange go out as one byte each, so only enum values 0 to 255
            // round-trip.
            cursorIndex = WriteUInt8(buffer, cursorIndex, (Byte) UpdateType);
            cursorIndex = WriteUInt8(buffer, cursorIndex, (Byte) Exchange);
        }

        protected override void DeserializeCore(Byte[] buffer, Int32 startIndex, Int32 size)
        {
            int cursorIndex;

            Symbol = ReadString(buffer, startIndex, out cursorIndex);
            MarketMaker = ReadString(buffer, cursorIndex, out cursorIndex);
            Timestamp = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            Price = ReadDouble(buffer, cursorIndex, out cursorIndex);
            Size = ReadInt32(buffer, cursorIndex, out cursorIndex);
            // The byte is cast straight back to the enum with no range check, so an unknown byte
            // gives an enum value that is not among the named ones.
            UpdateType = (Level2UpdateType) ReadUInt8(buffer, cursorIndex, out cursorIndex);
            Exchange = (Exchanges) ReadUInt8(buffer, cursorIndex, out cursorIndex);
        }
    }
}
