namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents an zalveTro product subscription.
    /// </summary>
    public interface IProductSubscription
    {
        /// <summary>
        /// Gets the name of the subscription.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description of the subscription.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the category of the subscription.
        /// </summary>
        int Category { get; }

        /// <summary>
        /// Gets a valid in the given time at least one subscription is returned.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Gets true if the product is a free.
        /// </summary>
        bool IsFree { get; }

        /// <summary>
        /// Gets the features of the subscription.
        /// </summary>
        ILimitedFeature[] Features { get; }

        /// <summary>
        /// Gets the video urls.
        /// </summary>
        string[] VideoUrls { get; }

        /// <summary>
        /// Gets the wiki urls.
        /// </summary>
        string[] WikiUrls { get; }
    }
}
