/*
 * Describes one position of an account as message type 21: symbol, position type, last change
 * time, quantity and price. SerializeFields and DeserializeFields write and read these fields on
 * their own and move a shared index past them, so several positions can be packed one after
 * another into a single body.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using System;
    using ValbeZa.Plugins;

    public class DatafeedPositionMsg : MessageBase
    {
        public string Account { get; set; }

        public string Symbol { get; set; }

        public PositionType PosType { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public int Quantity { get; set; }

        public double Price { get; set; }


        public override byte Type => 21;

        /// <summary>
        /// After the two strings come 4 bytes for the position type, 8 for the time, 4 for the
        /// quantity and 8 for the price, in write order.
        /// </summary>
        protected override int SizeCore => Helper.EncodeString(Account) + Helper.EncodeString(Symbol) + 4 + 8 + 4 + 8;

        internal int GetPriority()
        {
            return 0;
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            SerializeFields(buffer, ref startIndex);
        }

        /// <summary>
        /// Writes fields only, no message header, so several positions can be laid end to end; the
        /// order must match DeserializeFields.
        /// </summary>
        internal void SerializeFields(byte[] buffer, ref int index)
        {
            index = WriteString(buffer, index, Account);
            index = WriteString(buffer, index, Symbol);
            index = WriteInt32(buffer, index, (int)PosType);
            index = WriteDateTime(buffer, index, LastChangeDateTime);
            index = WriteInt32(buffer, index, Quantity);
            index = WriteDouble(buffer, index, Price);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            DeserializeFields(buffer, ref startIndex);
        }

        /// <summary>
        /// Must read in exactly the order SerializeFields writes; on return, index points just past
        /// the price, where a next position would start.
        /// </summary>
        internal void DeserializeFields(byte[] buffer, ref int index)
        {
            Account = ReadString(buffer, index, out index);
            Symbol = ReadString(buffer, index, out index);
            PosType = (PositionType)ReadInt32(buffer, index, out index);
            LastChangeDateTime = ReadDateTime(buffer, index, out index);
            Quantity = ReadInt32(buffer, index, out index);
            Price = ReadDouble(buffer, index, out index);
        }

        public DatafeedPosition ToDatafeedPosition(Func<DatafeedPositionMsg, IInstrument> instrumentResolver)
        {
            return null;
        }
    }
}
