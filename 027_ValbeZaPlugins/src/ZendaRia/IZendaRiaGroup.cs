namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents the ZendaRia's group.
    /// </summary>
    public interface IZendaRiaGroup
    {
        /// <summary>
        /// Gets the of the group.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the title of the group.
        /// </summary>
        string Title { get; }
    }
}
