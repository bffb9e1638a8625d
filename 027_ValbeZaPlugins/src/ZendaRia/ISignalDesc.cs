namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A signal in a shared signal; time frame and timestamp are held as strings.
    /// </summary>
    public interface ISignalDesc
    {
        /// <summary>
        /// Gets the time frame.
        /// </summary>
        string TimeFrame { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        string Timestamp { get; }

        /// <summary>
        /// Gets the direction of the signal.
        /// </summary>
        SignalType Direction { get; }

        /// <summary>
        /// Gets the color of the signal.
        /// </summary>
        string BackColor { get; }

        /// <summary>
        /// Gets the source of the signal.
        /// </summary>
        ISignalSource Source { get; }
    }
}
