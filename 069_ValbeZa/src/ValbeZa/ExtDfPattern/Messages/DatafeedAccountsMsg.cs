namespace ValbeZa.ExtDfPattern.Messages
{
    using System.Collections.Generic;

    /// <summary>
    /// Carries the connector's account list with extension values.
    /// </summary>
    public class DatafeedAccountsMsg : MessageBase
    {
        private readonly List<DatafeedAccountEx> m_Accounts = new List<DatafeedAccountEx>();

        /// <summary>
        /// Callers get a read-only view, so they cannot add or remove accounts through this
        /// property.
        /// </summary>
        public IList<DatafeedAccountEx> Accounts => m_Accounts.AsReadOnly();


        public override byte Type => 18;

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
