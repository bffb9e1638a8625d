namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A licensed feature with a usage limit that applies only when IsLimited is true.
    /// </summary>
    public interface ILimitedFeature
    {
        /// <summary>
        /// Gets the name of the licensed feature.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the usage limit of the licensed feature.
        /// </summary>
        int UsageLimit { get; }

        /// <summary>
        /// Gets is limited of the licensed feature.
        /// </summary>
        bool IsLimited { get; }

        /// <summary>
        /// Gets is available of the licensed feature.
        /// </summary>
        bool IsAvailable { get; }
    }
}
