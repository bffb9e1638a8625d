using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// The datafeed server's UTC clock beside the local UTC clock at the moment it was read.
    /// </summary>
    public class DfUtcDateTimeMsg : MessageBase
    {
        public DateTime ServerUtc { get; set; }
        public DateTime LocalUtc { get; set; }

        public DfUtcDateTimeMsg()
        {
        }

        public DfUtcDateTimeMsg(DateTime serverUtc, DateTime localUtc)
        {
            ServerUtc = serverUtc;
            LocalUtc = localUtc;
        }

        public override byte Type => (byte)MessageType.DfUtcDateTime;

        protected override int SizeCore => 2 * WriteDateTime(DateTime.MinValue);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            WriteDateTime(buffer, WriteDateTime(buffer, startIndex, ServerUtc), LocalUtc);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            ServerUtc = ReadDateTime(buffer, startIndex, out cursorIndex);
            LocalUtc = ReadDateTime(buffer, cursorIndex, out cursorIndex);
        }
    }
}
