/*
 * Contract for streaming quotes over a TCP message client, with separate plain and level 2
 * subscriptions per instrument.
 */
using ValbeZa.Plugins;

namespace QuoteProtocol
{
    interface IQuoteStreamer
    {
        void Connect(DatafeedEvents.TcpMessageClient client);
        void Disconnect();
        void Subscribe(Instrument instrument);
        void Unsubscribe(Instrument instrument);
        void SubscribeLevel2(Instrument instrument);
        void UnsubscribeLevel2(Instrument instrument);
    }
}
