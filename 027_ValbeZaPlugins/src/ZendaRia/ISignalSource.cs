namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Names the source of a signal and its session.
    /// </summary>
    public interface ISignalSource
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the name of the session.
        /// </summary>
        string Session { get; }
    }
}
