using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using com.omnesys.rapi;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// The market-data subscriptions: which streams (Level 1, Level 2, Time and Sales) each instrument has, and the
    /// engine subscription that serves them.
    /// </summary>
    public sealed partial class RithmicDatafeed
    {
        private readonly Dictionary<Instrument, SubscribeType> _marketDataSubscriptions = new Dictionary<Instrument, SubscribeType>();

        private EventHandler<Level1QuoteEventArgs> _newQuote;
        private EventHandler<DayOHLCVPartChangedEventArgs> _dayOhlcvPartChanged;
        private EventHandler<DayOHLCVEventArgs> _dayOhlcvChanged;
        private EventHandler<DatafeedLevel2UpdateEventArgs> _newLevel2Update;
        private EventHandler<DatafeedTimeSalesInfoEventArgs> _newTimeSalesItem;

        private bool IsSubscribed(Instrument instrument) => MarketDataSubscription(instrument, SubscribeType.Level1);

        private bool MarketDataSubscription(Instrument instrument, SubscribeType type)
        {
            lock (_marketDataSubscriptions)
                return _marketDataSubscriptions.TryGetValue(instrument, out var types) && (types & type) == type;
        }

        private void MarkSubscription(Instrument instrument, SubscribeType type, bool subscribed)
        {
            lock (_marketDataSubscriptions)
            {
                _marketDataSubscriptions.TryGetValue(instrument, out var types);
                types = subscribed ? types | type : types & ~type;
                if (types == SubscribeType.None)
                    _marketDataSubscriptions.Remove(instrument);
                else
                    _marketDataSubscriptions[instrument] = types;
            }
        }

        /// <summary>
        /// Sets the engine's subscription of the instrument to the given parts of the book, and how the quote holder
        /// follows depth; no parts ends it.
        /// </summary>
        private void LevelSubscription(MappedInstrument mapped, SubscriptionFlags flags, QuoteHandling.Level1QuoteHolder.Depth depth)
        {
            var exchange = mapped.MappedInstrumentParams.exchange;
            var symbol = mapped.MappedInstrumentParams.symbol;
            var api = _api;
            if (api == null)
            {
                TraceException($"{symbol}@{exchange}: cannot change the market-data subscription ({flags}, {depth}) if API is not initialized!");
                return;
            }
            try
            {
                if (flags == SubscriptionFlags.None)
                    api.unsubscribe(exchange, symbol);
                else
                    api.subscribe(exchange, symbol, flags, depth);
            }
            catch (Exception exception)
            {
                TraceException($"{symbol}@{exchange}: market-data subscription ({flags}, {depth}) failed: {exception.Message}");
            }
        }
    }
}
