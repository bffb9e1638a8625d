using System.Collections.Generic;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;

namespace ValbeZa.ExtDfPattern
{
    /// <summary>
    /// The level 1 subscriptions of a datafeed whose vendor library runs in a helper program: each
    /// symbol is subscribed over the pipe while connected, and again when the login completes; the
    /// helper's quotes come back for the subscribed instruments.
    /// </summary>
    public sealed class Level1Subscriptions
    {
        private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>();

        public void Subscribe(Instrument instrument, ExtDfBase helper, bool connected)
        {
            lock (_subscribed)
                _subscribed[instrument.Symbol] = instrument;
            if (connected)
                helper?.SendMessage(new SubscribeMsg(instrument.Symbol, SubscribeMsg.SubscribeType.Level1));
        }

        public void UnSubscribe(Instrument instrument, ExtDfBase helper, bool connected)
        {
            lock (_subscribed)
                _subscribed.Remove(instrument.Symbol);
            if (connected)
                helper?.SendMessage(new UnSubscribeMsg(instrument.Symbol, SubscribeMsg.SubscribeType.Level1));
        }

        /// <summary>Symbols subscribed before the login are subscribed now.</summary>
        public void SubscribeAll(ExtDfBase helper)
        {
            lock (_subscribed)
                foreach (var symbol in _subscribed.Keys)
                    helper?.SendMessage(new SubscribeMsg(symbol, SubscribeMsg.SubscribeType.Level1));
        }

        /// <summary>The helper's quote for a subscribed instrument; null for any other symbol.</summary>
        public Level1QuoteEventArgs ToQuote(Level1QuoteMsg msg)
        {
            Instrument instrument;
            lock (_subscribed)
                if (!_subscribed.TryGetValue(msg.Symbol, out instrument))
                    return null;
            return new Level1QuoteEventArgs(new PersistentLevel1Quote(instrument, msg.AskPrice, msg.BidPrice, msg.LastPrice,
                msg.AskSize, msg.BidSize, msg.Volume, msg.Timestamp, msg.Exchange, msg.Update, true));
        }
    }
}
