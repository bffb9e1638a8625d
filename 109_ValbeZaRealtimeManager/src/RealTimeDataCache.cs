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
            if (LastOptionUpdates.Any() && LastOptionUpdates.Last().Timestamp.Date < update.Timestamp.Date)
            {
                LastOptionUpdates.Clear();
                LastOptionUpdates.Add(update);
                LastUpdate = (OptionUpdate)update.Clone();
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
            // Only fields flagged as changed overwrite the cached values; the fields that
            // OptionUpdate doesn't hold (exchanges, day bar, option price, dividend, underlying
            // price, size and call/put updates) stay under UNRESOLVED_API.
            //  For example, a cached Bid of
            // 1.2 with an update that has only Ask 1.3 gives Bid 1.2 and Ask 1.3.
            if (update.IsAskChanged)
            {
                clone.SetAskPrice(update.AskPrice);
            }

#if UNRESOLVED_API
            if (update.HasAskExchange)
            {
                clone.AskExchange = update.AskExchange;
            }
#endif

            if (update.IsAskSizeChanged)
            {
                clone.SetAskSize(update.AskSize);
            }
            if (update.IsBidChanged)
            {
                clone.SetBidPrice(update.BidPrice);
            }

#if UNRESOLVED_API
            if (update.HasBidExchange)
            {
                clone.BidExchange = update.BidExchange;
            }
#endif

            if (update.IsBidSizeChanged)
            {
                clone.SetBidSize(update.BidSize);
            }

#if UNRESOLVED_API
            if (update.HasClose)
            {
                clone.Close = update.Close;
            }
#endif

            if (update.IsDeltaChanged)
            {
                clone.SetDelta(update.Delta);
            }

            if (update.IsGammaChanged)
            {
                clone.SetGamma(update.Gamma);
            }

#if UNRESOLVED_API
            if (update.HasHigh)
            {
                clone.High = update.High;
            }
#endif

            if (update.IsImpliedVolatilityChanged)
            {
                clone.SetImpliedVolatility(update.ImpliedVolatility);
            }

            if (update.IsLastChanged)
            {
                clone.SetLastPrice(update.LastPrice);
            }

#if UNRESOLVED_API
            if (update.HasLastExchange)
            {
                clone.LastExchange = update.LastExchange;
            }
#endif

#if UNRESOLVED_API
            if (update.HasLastSize)
            {
                clone.LastSize = update.LastSize;
            }
#endif

#if UNRESOLVED_API
            if (update.HasLow)
            {
                clone.Low = update.Low;
            }
#endif

#if UNRESOLVED_API
            if (update.HasOpen)
            {
                clone.Open = update.Open;
            }
#endif

            if (update.IsOpenInterestChanged)
            {
                clone.SetOpenInterest(update.OpenInterest);
            }

#if UNRESOLVED_API
            if (update.HasOptPrice)
            {
                clone.OptPrice = update.OptPrice;
            }
#endif

#if UNRESOLVED_API
            if (update.HasPvDividend)
            {
                clone.PvDividend = update.PvDividend;
            }
#endif

            if (update.IsThetaChanged)
            {
                clone.SetTheta(update.Theta);
            }

#if UNRESOLVED_API
            if (update.HasUndPrice)
            {
                clone.UndPrice = update.UndPrice;
            }
#endif

            if (update.IsVegaChanged)
            {
                clone.SetVega(update.Vega);
            }

            if (update.IsVolumeChanged)
            {
                clone.SetVolume(update.Volume);
            }

#if UNRESOLVED_API
            if (update.HasBidToAskSizeUpdate)
            {
                clone.BidToAskSizeUpdate = update.BidToAskSizeUpdate;
            }
#endif

#if UNRESOLVED_API
            if (update.HasCallOrPutOptionUpdate)
            {
                clone.CallOrPutOptionUpdate = update.CallOrPutOptionUpdate;
            }
#endif

            return clone;
        }
    }
}
