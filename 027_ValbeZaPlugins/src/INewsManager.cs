using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provides a news services
    /// </summary>
    public interface INewsManager : IPlugin
    {
        /// <summary>
        /// Gets the news feed connection status
        /// </summary>
        DatafeedConnectionStatus? ConnectionStatus { get; }

        /// <summary>
        /// Occurs in case news provider changes
        /// </summary>
        event EventHandler ProviderChanged;

        /// <summary>
        /// Subscribes for news
        /// </summary>
        /// <param name="subscriber">A subscriber</param>
        void SubscribeNews(NewsSubscribeDelegate subscriber);

        /// <summary>
        /// Gets news asynchronously.
        /// </summary>
        /// <param name="startDate">starting date of period</param>
        /// <returns>a list of news description</returns>
        Task<List<NewsDescription>> GetNewsAsync(DateTime startDate);

        /// <summary>
        /// Loads news content asynchronously.
        /// </summary>
        /// <param name="newsDescription">instance of news description</param>
        /// <returns>instance of news content</returns>
        Task<NewsContent> GetNewsBodyAsync(NewsDescription newsDescription);

        /// <summary>
        /// Gets the news that name an instrument among their securities.
        /// </summary>
        /// <param name="instrumentId">the instrument's id in the instrument manager</param>
        Task<List<NewsDescription>> GetNewsForInstrumentAsync(int instrumentId);
    }
}
