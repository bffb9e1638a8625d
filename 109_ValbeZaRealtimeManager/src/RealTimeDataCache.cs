using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// Holds the option updates for one instrument: the current trading day's list plus a merged
    /// LastUpdate. Equality and hash depend only on the instrument.
    /// </summary>
    internal class RealTimeDataCache
    {
        /// <summary>
        /// Instrument for which cached into.
        /// </summary>
        private readonly IInstrument instrument;

        /// <summary>
        /// Release copy of last OptionUpdate for crossed date but keep for crossed time.
        /// </summary>
        public readonly List<OptionUpdate> LastOptionUpdates = new List<OptionUpdate>();

        /// <summary>
        /// Last OptionUpdate for accumulated fields
        /// </summary>
        public OptionUpdate LastUpdate;

        public RealTimeDataCache (IInstrument instrument)
        {
            this.instrument = instrument;
        }

        public override int GetHashCode ()
            => instrument.GetHashCode();

        public override bool Equals (object obj)
        {
            var instrumentRequestInfo = obj as RealTimeDataCache;
            return instrumentRequestInfo != null
                && instrumentRequestInfo.instrument.Equals(instrument);
        }

        public override string ToString ()
        {
            return instrument.Name;
        }

        public void Cache (OptionUpdate update)
        {
            // An update from a later calendar date than the last cached one starts a new day: the
            // history is replaced by that update alone and the merged state by a clone of it.
            if (LastOptionUpdates.Any() && LastOptionUpdates.Last().Time.Date < update.Time.Date)
            {
                LastOptionUpdates.Clear();
                LastOptionUpdates.Add(update);
                LastUpdate = update.Clone<OptionUpdate>();
            }
            else
            {
                // Updates from the same date or an earlier one are appended and merged into the
                // running state.
                LastOptionUpdates.Add(update);
                LastUpdate = CombineWithUpdate(update);
            }
        }

        /// <summary>
        /// Returns a new object and never changes LastUpdate or the update passed in. With nothing
        /// cached, it returns a plain clone of the update.
        /// </summary>
        public OptionUpdate CombineWithUpdate (OptionUpdate update)
        {
            var cachedItem = LastUpdate;

            if (cachedItem == null)
            { 
                return (OptionUpdate)update.Clone();
            }

            var clone = (OptionUpdate)cachedItem.Clone();
            // Only fields flagged Has* overwrite the cached values. For example, a cached Bid of
            // 1.2 with an update that has only Ask 1.3 gives Bid 1.2 and Ask 1.3.
            if (update.HasAsk)
            {
                clone.Ask = update.Ask;
            }

            if (update.HasAskExchange)
            {
                clone.AskExchange = update.AskExchange;
            }

            if (update.HasAskSize)
            {
                clone.AskSize = update.AskSize;
            }
            if (update.HasBid)
            {
                clone.Bid = update.Bid;
            }

            if (update.HasBidExchange)
            {
                clone.BidExchange = update.BidExchange;
            }

            if (update.HasBidSize)
            {
                clone.BidSize = update.BidSize;
            }

            if (update.HasClose)
            {
                clone.Close = update.Close;
            }

            if (update.HasGamma)
            {
                clone.Gamma = update.Gamma;
            }

            if (update.HasHigh)
            {
                clone.High = update.High;
            }

            if (update.HasImpliedVol)
            {
                clone.ImpliedVol = update.ImpliedVol;
            }

            if (update.HasLast)
            {
                clone.Last = update.Last;
            }

            if (update.HasLastExchange)
            {
                clone.LastExchange = update.LastExchange;
            }

            if (update.HasLastSize)
            {
                clone.LastSize = update.LastSize;
            }

            if (update.HasLow)
            {
                clone.Low = update.Low;
            }

            if (update.HasOpen)
            {
                clone.Open = update.Open;
            }

            if (update.HasOpenInterest)
            {
                clone.OpenInterest = update.OpenInterest;
            }

            if (update.HasOptPrice)
            {
                clone.OptPrice = update.OptPrice;
            }

            if (update.HasPvDividend)
            {
                clone.PvDividend = update.PvDividend;
            }

            if (update.HasTheta)
            {
                clone.Theta = update.Theta;
            }

            if (update.HasUndPrice)
            {
                clone.UndPrice = update.UndPrice;
            }

            if (update.HasVega)
            {
                clone.Vega = update.Vega;
            }

            if (update.HasVolume)
            {
                clone.Volume = update.Volume;
            }

            if (update.HasBidToAskSizeUpdate)
            {
                clone.BidToAskSizeUpdate = update.BidToAskSizeUpdate;
            }

            if (update.HasCallOrPutOptionUpdate)
            {
                clone.CallOrPutOptionUpdate = update.CallOrPutOptionUpdate;
            }

            return clone;
        }
    }
}
