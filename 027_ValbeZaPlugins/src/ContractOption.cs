namespace ValbeZa.Plugins
{
    /// <summary>
    /// A value type pairing the value a datafeed uses with the text shown in the UI. A default
    /// instance has both fields null.
    /// </summary>
    public struct ContractOption
    {
        private readonly string _v;
        private readonly string _displayName;

        /// <summary>
        /// Creates a new contract option
        /// </summary>
        /// <param name="value"></param>
        /// <param name="displayName"></param>
        public ContractOption(string value, string displayName)
        {
            _v = value;
            _displayName = displayName;
        }

        public string DisplayName => _displayName;
        public string Value => _v;
    }
}
