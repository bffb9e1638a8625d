namespace ValbeZa.ExtDfPattern.Messages
{
    using ValbeZa.Plugins;

    /// <summary>
    /// Carries an account change event from the platform plugin API.
    /// </summary>
    public class DatafeedAccountChangedMsg : MessageBase
    {
        public DatafeedAccountChangedEventArgs Args { get; set; }


        public override byte Type => 19;

        /// <summary>
        /// Reports a zero-byte body, so Args adds nothing to the wire size.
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
