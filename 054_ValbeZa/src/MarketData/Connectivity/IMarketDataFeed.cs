/*
 * Declares the contract for a market data source: connect with options, disconnect, and manage
 * per-instrument subscriptions.
 */
using ValbeZa.Plugins;

using Broker;



using MarketData.Connectivity;

namespace MarketData.Connectivity
{
    internal interface IMarketDataFeed
    {
        void Connect(ConnectionOptions options);

        void Disconnect();

        void Subscribe(Instrument instrument);

        void Unsubscribe(Instrument instrument);

        /// <summary>
        /// Level 2 has its own separate subscribe and unsubscribe pair.
        /// </summary>
        void SubscribeLevel2(Instrument instrument);

        void UnsubscribeLevel2(Instrument instrument);
    }
}
