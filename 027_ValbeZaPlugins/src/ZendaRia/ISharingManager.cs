/*
 * Central contract for sharing data through the ZendaRia service: it reports connection status and
 * sharing events, keeps registered shared-data providers, and lists the sources that data can be
 * shared into or received from. Trades and orders are tied to post ids and source names. Documents
 * and post comments sit in caches keyed by group id or post id, which callers read with the Get
 * methods and replace with the Update methods. Signals are shared to social channels
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    public interface ISharingManager
    {
        event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;

        event EventHandler<SharedDataChangedEventArgs> SharedDataChanged;
        event EventHandler<SharedDataEventArgs> SharedDataDismissed;

        event EventHandler<SharedDataEventArgs> NewSharedData;

        event EventHandler<OrderEventArgs> OrderShared;
        event EventHandler<TradeEventArgs> TradeShared;

        event EventHandler SharingSourcesLoaded;

        ZendaRiaConnectionStatus ConnectionStatus { get; }

        IEnumerable<ISharedDataProvider> Providers { get; }

        void RegisterProvider(ISharedDataProvider provider);

        bool CanShareToPublic();

        Task<ISharingSource> GetMySharingSourceAsync();

        Task<ISharingSource> GetPublicSharingSourceAsync();

        Task<IEnumerable<ISharingSource>> GetReceivingSourcesAsync(bool includeWebinars = false);

        /// <summary>
        /// The flags choose whether webinar sources, the user's own source and the public source
        /// are included; GetReceivingSourcesAsync leaves webinars out by default.
        /// </summary>
        Task<IEnumerable<ISharingSource>> GetSharingSourcesAsync(
            bool includeWebinars,
            bool includeMe,
            bool includePublic);

        /// <summary>
        /// Returns the sources a trade or order was shared to as a single string.
        /// </summary>
        string GetSharingSourcesForTrade(ITradingTrade trade);
        string GetSharingSourcesForOrder(ITradingOrder trade);
        /// <summary>
        /// Gets the shared data for all instruments and time frames.
        /// </summary>
        /// <param name="useCache">
        /// Don't pool new data from a datafeed by using this value, because this method is called very often
        /// by BarsManager in instruments and this is a huge performance bug.
        /// </param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="tf">The timeFrame.</param>
        /// <returns>The collection of shared data.</returns>
        Task<IEnumerable<ISharedData>> GetSharedDataAsync(bool useCache, IInstrument instrument = null, ITimeFrame tf = null);

        bool IsTradeShared(ITradingTrade trade);

        Task<bool> ShareSignalAsync(ISharedSignal content, IEnumerable<ISocialChannel> socialChannels);

        void ShowShareSignalLimitsExceeded();

        void DismissSharedData(ISharedData sharedData);

        void ChangeSharedData(ISharedData oldSharedData, ISharedData newSharedData);

        void MarkTradingDataAsShared(ISocialNetworkPost post, long postId);

        long GetSharedSetupId(ITradingSharedContent setup, ISharingSource source);

        void SubscribeSetupUpdate(long postId);

        /// <summary>
        /// One post can map to several order or trade ids, hence the sequences.
        /// </summary>
        IEnumerable<int> GetOrderIdByPostId(long sharedDataPostId);
        IEnumerable<int> GetTradeIdByPostId(long sharedDataPostId);

        bool IsSharedTradesRunning();

        Task<ISharedData> GetLatestDocumentRevisionInPostAsync(long postId);

        List<IZendaRiaDocument> GetCachedDocument(long groupId);

        void UpdateCachedDocument(long groupId, List<IZendaRiaDocument> docs);

        List<IZendaRiaComment> GetCachedPostComment(long postId);

        void UpdateCachedPostComment(long postId, List<IZendaRiaComment> docs);

        /// <summary>
        /// A trade may have several posts, each paired with its source in a PostSource entry.
        /// </summary>
        List<PostSource> GetTradePostIdWithSourceId(int tradeId);
    }
}
