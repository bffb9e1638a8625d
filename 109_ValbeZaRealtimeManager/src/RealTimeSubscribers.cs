using System;
using System.Collections.Generic;

using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// Subscribers per one particular instrument
    /// </summary>
    internal class RealTimeSubscribers
    {
        /// <summary>
        /// Instrument
        /// </summary>
        public readonly IInstrument Instrument;

        /// <summary>
        /// List of level 1 subscribers
        /// </summary>
        public volatile List<Level1SubscribeDelegate> L1Subscribers;

        /// <summary>
        /// List of level 2 subscribers
        /// </summary>
        public volatile List<Level2SubscribeDelegate> L2Subscribers;

        /// <summary>
        /// List of time and sales subscribers
        /// </summary>
        public volatile List<TimeSalesSubscribeDelegate> TSSubscribers;

        /// <summary>
        /// Last known day bar
        /// </summary>
        public volatile DayOHLCV DayOHLCV;

        /// <summary>
        /// List of price histogram subscribers
        /// </summary>
        public volatile List<PriceHistogramSubscribersHolder> PriceHistogramSubscribers;

        /// <summary>
        /// List of options subscribers
        /// </summary>
        public volatile List<OptionUpdatesSubscribeDelegate> OptionSubscribers;

        /// <summary>
        /// Last known quote
        /// </summary>
        public volatile Level1Quote LastQuote;

        /// <summary>
        /// Last known market makers
        /// </summary>
        public volatile MarketMakers MarketMakers;


        public RealTimeSubscribers (IInstrument instrument)
        {
            Instrument = instrument;
        }

        public override int GetHashCode ()
            => Instrument.GetHashCode();

        public override bool Equals (object obj)
        {
            var pairInfo = obj as RealTimeSubscribers;
            return pairInfo != null && pairInfo.Instrument.Equals(Instrument);
        }

        /// <summary>
        /// Returns string representation of this object
        /// </summary>
        public override string ToString ()
        {
            return Instrument.Name;
        }

        public PriceHistogramSubscribersHolder GetPriceHistogramSubscribersHolder (PriceHistogramParams parameters, bool createNew)
        {
            // Holders are matched with == on the parameters, so the match depends on how
            // PriceHistogramParams defines ==.
            var holder = PriceHistogramSubscribers != null
                ? PriceHistogramSubscribers.Find(s => s.Parameters == parameters)
                : null;

            if (holder == null && createNew)
            {
                holder = new PriceHistogramSubscribersHolder(parameters);
                if (PriceHistogramSubscribers == null)
                {
                    PriceHistogramSubscribers = new List<PriceHistogramSubscribersHolder>();
                }
                PriceHistogramSubscribers.Add(holder);
            }

            return holder;
        }

        /// <summary>
        /// Subscribers per price histogram
        /// </summary>
        internal sealed class PriceHistogramSubscribersHolder
        {
            /// <summary>
            /// Parameters
            /// </summary>
            public readonly PriceHistogramParams Parameters;

            /// <summary>
            /// Price histogram
            /// </summary>
            public volatile PriceHistogram PriceHistogram;

            /// <summary>
            /// Delegate which will be called if histogram is update for this parameters
            /// </summary>
            public volatile List<PriceHistogramSubscribeDelegate> Subscribers;

            /// <summary>
            /// Emulation of real-time price histogram, which is calculated from T&S (tick-by-tick updates),
            /// needed for Assets which provides T&S via LightSpeed from IQFeed (for ex. Interactive Brokers)
            /// </summary>
            public bool IsEmulation;
            public int EmulationHistReqId;
            public DateTime EmulationNewHistogramTimestamp;

            public PriceHistogramSubscribersHolder (PriceHistogramParams parameters)
            {
                Parameters = parameters;
            }

            /// <summary>
            /// EmulationNewHistogramTimestamp is not cleared here.
            /// </summary>
            public void Reset ()
            {
                PriceHistogram = null;
                Subscribers = null;

                IsEmulation = false;
                EmulationHistReqId = 0;
            }
        }
    }
}
