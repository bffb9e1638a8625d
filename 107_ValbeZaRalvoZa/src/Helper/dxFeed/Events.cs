using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper.dxFeed
{
    /// <summary>A number or a time of an event, as the service's event stream writes it.</summary>
    internal class dxValue
    {
        public double mDoubleValue { get; set; } = double.NaN;
        public DateTime mDateTimeValue { get; set; }
    }

    /// <summary>Flags of an order book event.</summary>
    internal class dxOrderFlags
    {
        public bool bid { get; set; }
    }

    /// <summary>A Level 1 quote event.</summary>
    internal class dxQuote
    {
        public dxValue lastPrice { get; set; } = new dxValue();
        public dxValue bidPrice { get; set; } = new dxValue();
        public dxValue bidSize { get; set; } = new dxValue();
        public dxValue askPrice { get; set; } = new dxValue();
        public dxValue askSize { get; set; } = new dxValue();
    }

    /// <summary>A candle event: the bar with its closing bid, ask and greeks.</summary>
    internal class dxCandle
    {
        public dxValue time { get; set; } = new dxValue();
        public dxValue openPrice { get; set; } = new dxValue();
        public dxValue highPrice { get; set; } = new dxValue();
        public dxValue lowPrice { get; set; } = new dxValue();
        public dxValue closePrice { get; set; } = new dxValue();
        public dxValue volume { get; set; } = new dxValue();
        public dxValue bidClosePrice { get; set; } = new dxValue();
        public dxValue askClosePrice { get; set; } = new dxValue();
        public dxValue impVolatility { get; set; } = new dxValue();
        public dxValue deltaClosePrice { get; set; } = new dxValue();
        public dxValue gammaClosePrice { get; set; } = new dxValue();
        public dxValue vegaClosePrice { get; set; } = new dxValue();
        public dxValue thetaClosePrice { get; set; } = new dxValue();
        public dxValue rhoClosePrice { get; set; } = new dxValue();
    }

    /// <summary>A trade event.</summary>
    internal class dxTimeAndSale
    {
        public dxValue time { get; set; } = new dxValue();
        public dxValue price { get; set; } = new dxValue();
        public dxValue size { get; set; } = new dxValue();
        public dxValue bidPrice { get; set; } = new dxValue();
        public dxValue askPrice { get; set; } = new dxValue();
        public char exchangeCode { get; set; }
        public bool IsHistory { get; set; }
    }

    /// <summary>An order book event.</summary>
    internal class dxOrder
    {
        public dxValue index { get; set; } = new dxValue();
        public dxValue price { get; set; } = new dxValue();
        public dxValue size { get; set; } = new dxValue();
        public ValbeZa.RalvoZa.Helper.Side side { get; set; }
        public int eventFlags { get; set; }
        public dxOrderFlags mdeflags { get; set; } = new dxOrderFlags();
    }

    /// <summary>What the feed last saw of a symbol: its last candle close and the time it came.</summary>
    internal class RtData
    {
        public double LastClosePrice { get; set; }
        public DateTime LastClosePriceTime { get; set; }
        public DateTime Timestamp { get; set; }
    }
}

namespace ValbeZa.RalvoZa.Helper
{
    /// <summary>The side of an order book event.</summary>
    internal class Side
    {
        public bool isAsk { get; set; }
    }

    /// <summary>The instruments subscribed on the program's feeds, each with the feed's name; the converter turns each
    /// stream event into quotes for them.</summary>
    internal sealed class DatafeedManager
    {
        public static DatafeedManager Instance { get; } = new DatafeedManager();

        private readonly List<KeyValuePair<IInstrument, string>> _watchList = new List<KeyValuePair<IInstrument, string>>();

        public IEnumerable<IInstrument> WatchList
        {
            get { lock (_watchList) return _watchList.Select(w => w.Key).Distinct().ToArray(); }
        }

        public void Watch(IInstrument instrument, string feedName)
        {
            lock (_watchList) _watchList.Add(new KeyValuePair<IInstrument, string>(instrument, feedName));
        }

        public void Unwatch(IInstrument instrument, string feedName)
        {
            lock (_watchList) _watchList.Remove(new KeyValuePair<IInstrument, string>(instrument, feedName));
        }

        internal bool IsWatched(IInstrument instrument, string feedName)
        {
            lock (_watchList) return _watchList.Contains(new KeyValuePair<IInstrument, string>(instrument, feedName));
        }
    }

    /// <summary>How fresh a quote is: the service's REST replies give delayed quotes, a quote that is pulled.</summary>
    internal static class MarketDataType
    {
        public const Level1Quote.QuoteUpdateType Delayed = Level1Quote.QuoteUpdateType.Pull;
    }

    internal static class InstrumentFeedExtensions
    {
        /// <summary>Whether the instrument is subscribed through a datafeed of that name.</summary>
        public static bool InstrumentSupportsFeed(this IInstrument instrument, string feedName) =>
            DatafeedManager.Instance.IsWatched(instrument, feedName);
    }
}
