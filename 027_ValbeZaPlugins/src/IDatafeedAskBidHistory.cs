namespace ValbeZa.Plugins
{
    using System.Threading.Tasks;

    /// <summary>
    /// Represents interface for datafeed's resource that providing instrument price history with ask and bid values.
    /// </summary>
    public interface IDatafeedAskBidHistory
    {
        /// <summary>
        /// Asynchronously gets the ask bid history.
        /// </summary>
        /// <param name="requestId">The request id.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request);

        /// <summary>
        /// Stops the get ask bid history.
        /// </summary>
        /// <param name="requestId">The request id.</param>
        void StopGetAskBidHistory(int requestId);
    }
}
