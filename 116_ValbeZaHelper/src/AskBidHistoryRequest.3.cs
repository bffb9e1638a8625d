using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// A history request for ask/bid data that also carries an Id and a cancel flag.
    /// </summary>
    public class AskBidHistoryRequest : DatafeedHistoryRequest, IRequest
    {
        #region Properties

        public int Id { get; set; }
        /// <summary>
        /// Only stored here; nothing in this type reads it.
        /// </summary>
        public bool IsCancelled { get; set; }
        /// <summary>
        /// Gets the callback function.
        /// </summary>
        /// <value>
        /// The callback function.
        /// </value>
        public DatafeedAskBidHistoryCallback Callback { get; }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public AskBidHistoryData Data { get; set; }

        #endregion
    }
}
