namespace ValbeZa.Plugins
{
    #region Public Interfaces


    /// <summary>
    /// Represents interface for resource that able to provide instrument's price history.
    /// </summary>
    public interface IDatafeedHistory : IDatafeed
    {
        #region Public Methods

        /// <summary>
        /// Adjusts a request to what the feed can serve before it is passed to AsyncGetHistory.
        /// </summary>
        DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request);

        /// <summary>
        /// Asynchronously the get.
        /// </summary>
        /// <param name="requestId">The request id.</param>
        /// <param name="request">The request.</param>
        /// <param name="callback">The callback.</param>
        void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback);

        /// <summary>
        /// Stops a pending request by the requestId given to AsyncGetHistory.
        /// </summary>
        void StopAsyncGet(int requestId);

        DatafeedLimits GetDatafeedLimits();

        OpenPriceStrategy OpenPriceStrategy { get; }

        #endregion
    }
    #endregion
}
