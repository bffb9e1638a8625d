using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// Asks for the last BarsCount bars of Symbol in Period units of Periodicity; the reply is a
    /// HistoryResponseMsg with the same RequestId.
    /// </summary>
    public class HistoryRequestMsg : MessageBase
    {
        public int RequestId { get; set; }
        public string Symbol { get; set; }
        public DatafeedHistoryPeriodicity Periodicity { get; set; }
        public int Period { get; set; }
        public int BarsCount { get; set; }

        public override byte Type => (byte)MessageType.HistoryRequest;

        protected override int SizeCore => WriteInt32(RequestId) + WriteString(Symbol) + 3 * WriteInt32(0);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteInt32(buffer, startIndex, RequestId);
            cursorIndex = WriteString(buffer, cursorIndex, Symbol);
            cursorIndex = WriteInt32(buffer, cursorIndex, (int)Periodicity);
            cursorIndex = WriteInt32(buffer, cursorIndex, Period);
            WriteInt32(buffer, cursorIndex, BarsCount);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            RequestId = ReadInt32(buffer, startIndex, out cursorIndex);
            Symbol = ReadString(buffer, cursorIndex, out cursorIndex);
            Periodicity = (DatafeedHistoryPeriodicity)ReadInt32(buffer, cursorIndex, out cursorIndex);
            Period = ReadInt32(buffer, cursorIndex, out cursorIndex);
            BarsCount = ReadInt32(buffer, cursorIndex, out cursorIndex);
        }
    }
}
