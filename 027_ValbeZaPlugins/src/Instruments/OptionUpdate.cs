/*
 * Holds one market-data snapshot for an option instrument: quotes, sizes, last price, volume,
 * greeks, implied volatility and open interest. Each Set method stores a value and, when the value
 * differs from the stored one, ORs a bit into the Update mask. The Is*Changed properties read
 * those bits back. Bits build up across calls until ResetUpdate clears them. Constructors assign
 * fields directly and take the mask from their argument, and Clone copies every field, the mask
 * included.
 */
using System;
using System.Linq;

namespace ValbeZa.Plugins.Instruments
{
    [Serializable]
    public class OptionUpdate : IRealTimeUpdate, ICloneable
    {
        /// <summary>
        /// Readonly and shared by reference with clones. Middle and ToString dereference it, so a
        /// null instrument makes them throw.
        /// </summary>
        private readonly IInstrument _instrument;
        private DateTime _timestamp;
        private double _implied_volatility;
        private double _ask;
        private double _bid;
        private double _ask_size;
        private double _bid_size;
        private double _gamma;
        private double _vega;
        private double _theta;
        private double _open_interest;
        private double _volume;
        private double _last;
        private double _delta;
        /// <summary>
        /// Bit mask of OptionUpdateType values. SetUpdateFlag combines it with OR, and
        /// IsUpdateFlagSet tests it.
        /// </summary>
        private OptionUpdateType _update;
        private bool _is_realtime_update;

        public IInstrument Instrument
        {
            get { return _instrument;  }
        }

        /// <summary>
        /// Each Is*Changed property tests one bit. A bit stays set even if a later call restores
        /// the old value, until ResetUpdate runs.
        /// </summary>
        public bool IsAskChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Ask); }
        }

        public bool IsAskSizeChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.AskSize); }
        }

        public bool IsBidChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Bid); }
        }

        public bool IsBidSizeChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.BidSize); }
        }

        public bool IsLastChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Last); }
        }

        public bool IsVolumeChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Volume); }
        }

        public bool IsGammaChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Gamma); }
        }

        public bool IsDeltaChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Delta); }
        }

        public bool IsThetaChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Theta); }
        }

        public bool IsVegaChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.Vega); }
        }

        public bool IsImpliedVolatilityChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.ImpliedVolatility); }
        }

        public bool IsOpenInterestChanged
        {
            get { return IsUpdateFlagSet(OptionUpdateType.OpenInterest); }
        }

        #region Public Properties

        public DateTime Timestamp
        {
            get { return _timestamp; }
            private set { _timestamp = value; }
        }

        public double ImpliedVolatility
        {
            get { return _implied_volatility; }
            private set { _implied_volatility = value; }
        }

        public double AskPrice
        {
            get { return _ask; }
            private set { _ask = value; }
        }

        public double BidPrice
        {
            get { return _bid; }
            private set { _bid = value; }
        }

        public double AskSize
        {
            get { return _ask_size; }
            private set { _ask_size = value; }
        }

        public double BidSize
        {
            get { return _bid_size; }
            private set { _bid_size = value; }
        }

        public double Gamma
        {
            get { return _gamma; }
            private set { _gamma = value; }
        }

        public double Vega
        {
            get { return _vega; }
            private set { _vega = value; }
        }

        public double Theta
        {
            get { return _theta; }
            private set { _theta = value; }
        }

        public double OpenInterest
        {
            get { return _open_interest; }
            private set { _open_interest = value; }
        }

        public double Volume
        {
            get { return _volume; }
            private set { _volume = value; }
        }

        public double LastPrice
        {
            get { return _last; }
            private set { _last = value; }
        }

        public double Delta
        {
            get { return _delta; }
            private set { _delta = value; }
        }

        /// <summary>
        /// Rounds the midpoint to Instrument.Digits decimals with Math.Round's default to-even
        /// rule, e.g. ask 1.30 and bid 1.20 with one digit give 1.25, which rounds to 1.2. Unlike
        /// Spread, zero prices are not excluded: ask 2 and bid 0 give 1.
        /// </summary>
        public double Middle { get { return Math.Round((AskPrice + BidPrice)/ 2, Instrument.Digits); } }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Shows which fields changed since construction or the last ResetUpdate; only the methods
        /// of this class can assign it.
        /// </summary>
        public OptionUpdateType Update
        {
            get { return _update; }
            private set { _update = value; }
        }

        /// <summary>
        /// Every public constructor sets this to false. Only SetIsRealTime changes it, and Clone
        /// carries it over.
        /// </summary>
        public bool IsRealTimeUpdate
        {
            get { return _is_realtime_update; }
            private set { _is_realtime_update = value; }
        }

        #endregion

        /// <summary>
        /// True only when every bit in type is present, so passing a combined mask asks whether all
        /// of those fields changed.
        /// </summary>
        private bool IsUpdateFlagSet(OptionUpdateType type)
        {
            return ((Update & type) == type);
        }

        /// <summary>
        /// The timestamp flag is set unconditionally, unlike the other setters, so re-sending the
        /// same time still marks an update.
        /// </summary>
        public void SetTimestamp(DateTime timestamp)
        {
            SetUpdateFlag(OptionUpdateType.Timestamp);
            Timestamp = timestamp;
        }

        /// <summary>
        /// The flag is set only on a change, using exact double comparison: 1.2 versus 1.2000001
        /// counts as a change, and NaN never equals itself, so setting NaN flags every time. The
        /// setters below follow the same pattern.
        /// </summary>
        public void SetAskPrice(double ask)
        {
            if (_ask != ask)
                SetUpdateFlag(OptionUpdateType.Ask);
            AskPrice = ask;
        }

        public void SetBidPrice(double bid)
        {
            if (_bid != bid)
                SetUpdateFlag(OptionUpdateType.Bid);
            BidPrice = bid;
        }

        public void SetAskSize(double askSize)
        {
            if(_ask_size != askSize)
                SetUpdateFlag(OptionUpdateType.AskSize);
            AskSize = askSize;
        }

        public void SetBidSize(double bidSize)
        {
            if (_bid_size != bidSize)
                SetUpdateFlag(OptionUpdateType.BidSize);
            BidSize = bidSize;
        }

        /// <summary>
        /// Greeks use the same change check, so a feed repeating unchanged greeks leaves their
        /// flags as they were.
        /// </summary>
        public void SetGamma(double gamma)
        {
            if (_gamma != gamma)
                SetUpdateFlag(OptionUpdateType.Gamma);
            Gamma = gamma;
        }

        public void SetVega(double vega)
        {
            if (_vega != vega)
                SetUpdateFlag(OptionUpdateType.Vega);
            Vega = vega;
        }

        public void SetTheta(double theta)
        {
            if (_theta != theta)
                SetUpdateFlag(OptionUpdateType.Theta);
            Theta = theta;
        }

        public void SetOpenInterest(double openInterest)
        {
            if (_open_interest != openInterest)
                SetUpdateFlag(OptionUpdateType.OpenInterest);
            OpenInterest = openInterest;
        }

        public void SetImpliedVolatility(double volatility)
        {
            if (_implied_volatility != volatility)
                SetUpdateFlag(OptionUpdateType.ImpliedVolatility);
            ImpliedVolatility = volatility;
        }

        public void SetVolume(double volume)
        {
            if (_volume != volume)
                SetUpdateFlag(OptionUpdateType.Volume);
            Volume = volume;
        }

        public void SetLastPrice(double last)
        {
            if (_last != last)
                SetUpdateFlag(OptionUpdateType.Last);
            LastPrice = last;
        }

        public void SetDelta(double delta)
        {
            if(_delta != delta)
                SetUpdateFlag(OptionUpdateType.Delta);
            Delta = delta;
        }

        /// <summary>
        /// Public so callers can mark a field as updated without changing its value. OR only adds
        /// bits and never removes them.
        /// </summary>
        public void SetUpdateFlag(OptionUpdateType type)
        {
            Update |= type;
        }

        public virtual void SetIsRealTime(bool isRealTime)
        {
            IsRealTimeUpdate = isRealTime;
        }

        /// <summary>
        /// Assigns None, the only way to clear bits once set, so the next Set calls report only
        /// changes made after this point.
        /// </summary>
        public void ResetUpdate()
        {
            Update = OptionUpdateType.None;
        }

        #region Constructors

        /// <summary>
        /// All prices, sizes and greeks start at zero with no flags. A later SetAskPrice(0)
        /// therefore raises no flag.
        /// </summary>
        public OptionUpdate(DateTime time, IInstrument instrument)
            : this(time, instrument, 0, 0, 0, 0, 0, 0, OptionUpdateType.None)
        {
        }

        /// <summary>
        /// Passes zero for delta, implied volatility, gamma, theta, vega and open interest. In the
        /// full constructor delta sits between last and volume, which is why a 0 appears between
        /// them here.
        /// </summary>
        public OptionUpdate(DateTime time, IInstrument instrument, double ask, double bid, double askSize, double bidSize, double last, double volume, OptionUpdateType update)
            : this(time, instrument, ask, bid, askSize, bidSize, last, 0, volume, 0, 0, 0, 0, 0, update)
        {
        }

        /// <summary>
        /// Values go through the private setters and bypass the change check, so the flags come
        /// only from the update argument.
        /// </summary>
        public OptionUpdate(DateTime time, IInstrument instrument,
                            double ask, double bid,
                            double askSize, double bidSize,
                            double last, double delta,
                            double volume,
                            double impliedVolatility,
                            double gamma,
                            double theta,
                            double vega,
                            double openInterest,
                            OptionUpdateType update)
        {
            Timestamp = time;
            _instrument = instrument;
            ImpliedVolatility = impliedVolatility;
            AskPrice = ask;
            BidPrice = bid;
            AskSize = askSize;
            BidSize = bidSize;
            LastPrice = last;
            Volume = volume;
            Gamma = gamma;
            Vega = vega;
            Theta = theta;
            OpenInterest = openInterest;
            Delta = delta;
            Update = update;
            IsRealTimeUpdate = false;
        }

        /// <summary>
        /// Copy constructor used for <see cref="Clone"/> operation.
        /// </summary>
        /// <param name="other"></param>
        private OptionUpdate(OptionUpdate other)
        {
            Timestamp = other.Timestamp;
            // The instrument reference is shared with the source, not copied.
            _instrument = other._instrument;
            AskPrice = other.AskPrice;
            BidPrice = other.BidPrice;
            AskSize = other.AskSize;
            BidSize = other.BidSize;
            LastPrice = other.LastPrice;
            Volume = other.Volume;
            ImpliedVolatility = other.ImpliedVolatility;
            Gamma = other.Gamma;
            Vega = other.Vega;
            Theta = other.Theta;
            OpenInterest = other.OpenInterest;
            Delta = other.Delta;
            // Copying the mask and the real-time mark makes the clone report the same changes as
            // the source until either is reset.
            Update = other.Update;
            IsRealTimeUpdate = other.IsRealTimeUpdate;
        }
        #endregion

        /// <summary>
        /// Returns object to satisfy ICloneable, so callers cast the result back to OptionUpdate.
        /// </summary>
        public object Clone()
        {
            return new OptionUpdate(this);
        }

        public override string ToString()
        {
            // Reads Instrument.Symbol, so this throws if the instrument is null.
            return string.Format("{0} {1} Ask: {2} {3} Bid: {4} {5} Last: {6} Volume: {7}", Timestamp, Instrument.Symbol, AskPrice, AskSize, BidPrice, BidSize, LastPrice, Volume);
        }

        /// <summary>
        /// Returns null unless both ask and bid are positive. The percentage form is a fraction of
        /// the midpoint, not multiplied by 100: ask 1.10 and bid 0.90 give 0.20 / (0.5 * 2.00) =
        /// 0.20, and the plain form also gives 0.20. Crossed quotes give a negative result.
        /// </summary>
        public double? Spread(bool isPercentage)
        {
            if (AskPrice > 0 && BidPrice > 0 && isPercentage)
                return (AskPrice - BidPrice) / (0.5 * (AskPrice + BidPrice));
            else if (AskPrice > 0 && BidPrice > 0)
                return AskPrice - BidPrice;
            else
                return null;
        }
    }
}
