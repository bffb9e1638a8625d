namespace ValbeZa.ExtDfPattern.Messages
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds a batch of positions; the list is exposed as-is, so callers may change it.
    /// </summary>
    public class DatafeedPositionsMsg : MessageBase
    {
        private readonly List<DatafeedPositionMsg> m_Positions = new List<DatafeedPositionMsg>();

        public List<DatafeedPositionMsg> Positions => m_Positions;


        public override byte Type => 22;

        /// <summary>
        /// Reports a zero-byte body whatever the list holds.
        /// </summary>
        protected override int SizeCore => 0;

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }
    }
}
