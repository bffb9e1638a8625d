namespace ValbeZa.ExtDfPattern.Messages
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds a batch of positions; the list is exposed as-is, so callers may change it.
    /// </summary>
    public class DatafeedPositionsMsg : MessageBase
    {
        private readonly List<DatafeedPositionMsg> m_Positions = new List<DatafeedPositionMsg>();

        public List<DatafeedPositionMsg> Positions => m_Positions;


        public override byte Type => 22;

        /// <summary>
        /// The positions' fields laid end to end, with no count: each position's body without its
        /// own 5-byte header.
        /// </summary>
        protected override int SizeCore => m_Positions.Sum(x => x.Size - 5);

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            foreach (var position in m_Positions)
                position.SerializeFields(buffer, ref startIndex);
        }

        /// <summary>
        /// Reads positions until the body is used up; the list is emptied first, as the registry
        /// reuses one message of each type.
        /// </summary>
        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            m_Positions.Clear();
            int endIndex = startIndex + size;
            while (startIndex < endIndex)
            {
                var position = new DatafeedPositionMsg();
                position.DeserializeFields(buffer, ref startIndex);
                m_Positions.Add(position);
            }
        }
    }
}
