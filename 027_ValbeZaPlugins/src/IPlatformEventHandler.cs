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
    }
}
