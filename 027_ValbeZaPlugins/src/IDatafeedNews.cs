namespace ValbeZa.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents interface for datafeed's resource that provides news.
    /// </summary>
    public interface IDatafeedNews : IDatafeed
    {
        /// <summary>
        /// Whether this connection gives news; the news manager takes only one that does.
        /// </summary>
        bool SupportNews { get; }

        /// <summary>
        /// Returns news published from startDate on; later items arrive through NewNews.
        /// </summary>
        Task<List<NewsDescription>> GetNewsAsync(DateTime startDate);

        Task<NewsContent> GetNewsContentAsync(NewsDescription newsDescription);

        event EventHandler<NewsDescription> NewNews;
    }
}
