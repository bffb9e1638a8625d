namespace ValbeZa.Core
{
    /// <summary>
    /// A named value sent with a configuration request (e.g. "expiry" in seconds).
    /// </summary>
    internal sealed class ConfigurationParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
