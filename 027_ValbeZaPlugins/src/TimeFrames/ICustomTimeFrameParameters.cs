namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// A parameters instance, which can be converted into the formatted string or parsed from the formatted string.
    /// </summary>
    public interface ICustomTimeFrameParameters : ITimeFrameParameters
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key, which identifies the parameters. Normally the first part part of the formatted string.</value>
        string Key { get; }
    }
}
