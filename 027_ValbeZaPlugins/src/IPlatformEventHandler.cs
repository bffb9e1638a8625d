using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Platform-wide events gathered from the managers: an order a datafeed cancelled, a datafeed whose data is no
    /// longer valid (it disconnects).
    /// </summary>
    public interface IPlatformEventHandler
    {
        event EventHandler<OrderEventArgs> DatafeedOrderCanceled;
        event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDataInvalidated;

        /// <summary>
        /// Raised once the datafeeds' connections are handled after a connect.
        /// </summary>
        event EventHandler IsDataConnectionHandlingFinished;
    }
}
