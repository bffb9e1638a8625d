/*
 * Reports the datafeed's connection status as type 10, with the status enum sent as a 4-byte
 * integer.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using ValbeZa.Plugins;

    public class DfConnectionStatusMsg : MessageBase
    {
        public DatafeedConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        /// Leaves the status at the enum's default until DeserializeCore sets it from the buffer.
        /// </summary>
        public DfConnectionStatusMsg()
        {
        }

        public DfConnectionStatusMsg(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
        }

        public override byte Type => 10;

        protected override int SizeCore => 4;

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            WriteInt32(buffer, startIndex, (int)ConnectionStatus);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            // The end index is not used, since the status is the only field.
            ConnectionStatus = (DatafeedConnectionStatus)ReadInt32(buffer, startIndex, out cursorIndex);
        }
    }
}
