/*
 * Datafeed resource where callers subscribe or unsubscribe an instrument's price histogram and
 * receive full updates through PriceHistogramFullUpdate.
 */
namespace ValbeZa.Plugins
{
    using System;

    public interface IDatafeedPriceHistogramFullUpdater : IDatafeed
    {
        void SubscribePriceHistogram(IInstrument instrument);

        void UnsubscribePriceHistogram(IInstrument instrument);

        event EventHandler<PriceHistogramUpdateEventArgs> PriceHistogramFullUpdate;
    }
}
