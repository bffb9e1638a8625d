namespace ValbeZa.Plugins
{
	#region Using Declarations


	using System;
    using Instruments;

    #endregion Using Directives

	/// <summary>
	/// Summary Level 1 Quote Data class
	/// </summary>
	[Serializable]
	public class Level1Quote : IRealTimeUpdate, ICloneable
	{
		#region Enumeration

		/// <summary>
		/// Enumeration for Quote update types
		/// </summary>
		public enum QuoteUpdateType
		{
			Push,
			Pull
		};

		/// <summary>
		/// Enumeration for price update field flags
		/// </summary>
		[Flags]
		public enum UpdateType : byte
		{
			/// <summary>
			/// Each field flag is a single bit so flags can be combined; six bits are used, which
			/// fits in the byte base type.
			/// </summary>
			None = 0,
			LastPrice = 1 << 0,
			Volume = 1 << 1,
			AskPrice = 1 << 2,
			AskSize = 1 << 3,
			BidPrice = 1 << 4,
			BidSize = 1 << 5,
			/// <summary>
			/// Composite masks: Last = 1|2 = 3, Ask = 4|8 = 12, Bid = 16|32 = 48, All = 63.
			/// </summary>
			Last = LastPrice | Volume,
			Ask = AskPrice | AskSize,
			Bid = BidPrice | BidSize,
			All = Last | Ask | Bid
		};

		#endregion

		#region Private Fields
		private IInstrument _instrument;
		private DateTime _timestamp;
		private Exchanges _exchange;
		private UpdateType _update;
		private double _askPrice;
		private int    _askSize;
		private double _bidPrice;
		private int    _bidSize;
		private double _lastPrice;
		private long   _volume;
		private bool   _isRealTimeQuote;
		private DateTime _sessionDate;
		private QuoteUpdateType _quoteUpdateType;
		#endregion

		#region Properties

		public bool IsRealTimeQuote
		{
			get { return _isRealTimeQuote; }
		}

		public QuoteUpdateType QuoteUpdateMethod
		{
			get { return _quoteUpdateType; }
		}

		/// <summary>
		/// Data Instrument
		/// </summary>
		public IInstrument Instrument
		{
			get { return _instrument; }
		}

		/// <summary>
		/// Data Timestamp (server time)
		/// </summary>
		public DateTime Timestamp
		{
			get { return _timestamp; }
		}

		/// <summary>
		/// Data exchange
		/// </summary>
		public Exchanges Exchange
		{
			get { return _exchange; }
		}

		/// <summary>
		/// Data update flags
		/// </summary>
		public UpdateType Update
		{
			get { return _update; }
		}

		/// <summary>
		/// Lowest ask price
		/// </summary>
		public double AskPrice
		{
			get { return _askPrice; }
		}

		public bool IsAskPriceChanged
		{
			// Any nonzero result means the bit is set; the byte base type keeps the value from
			// going negative.
			get { return ((_update & UpdateType.AskPrice) > 0); }
		}

		/// <summary>
		/// Ask quantity
		/// </summary>
		public int AskSize
		{
			get { return _askSize; }
			set { SetAskSize(value); }
		}

		public bool IsAskSizeChanged
		{
			get { return ((_update & UpdateType.AskSize) > 0); }
		}

		/// <summary>
		/// Highest bid price
		/// </summary>
		public double BidPrice
		{
			get { return _bidPrice; }
		}

		public bool IsBidPriceChanged
		{
			get { return ((_update & UpdateType.BidPrice) > 0); }
		}

		/// <summary>
		/// Bid quantity
		/// </summary>
		public int BidSize
		{
			get { return _bidSize; }
			set { SetBidSize(value); }
		}

		public bool IsBidSizeChanged
		{
			get { return ((_update & UpdateType.BidSize) > 0); }
		}

		/// <summary>
		/// Price difference between the ask and bid price
		/// </summary>
		public double Spread
		{
			// Spread is worked out from the stored prices whatever the change flags say; it is
			// negative when bid is above ask.
			get { return (_askPrice - _bidPrice); }
		}

		/// <summary>
		/// Last traded price
		/// </summary>
		public double LastPrice
		{
			get { return _lastPrice; }
		}

		public bool IsLastPriceChanged
		{
			get { return ((_update & UpdateType.LastPrice) > 0); }
		}

		/// <summary>
		/// The quote carries a new last price, which closes the forming bar; a quote of bid and ask alone does not.
		/// </summary>
		public bool IsClosingPriceUpdate
		{
			get { return IsLastPriceChanged; }
		}

		/// <summary>
		/// The total volume of shares traded
		/// </summary>
		public long Volume
		{
			get { return _volume; }
			set { SetVolume(value); }
		}

		public bool IsVolumeChanged
		{
			get { return ((_update & UpdateType.Volume) > 0); }
		}

		public bool IsLastChanged
		{
			// True when either the last price or the volume flag is set, not only when both are.
			get { return ((_update & (UpdateType.LastPrice | UpdateType.Volume)) > 0); }
		}

		public DateTime SessionDate
		{
			get { return _sessionDate; }
		}

		// The names a datafeed's event converter writes the quote under (RalvoZa, 107); each sets its field's change
		// flag like the setter it stands for.
		public double Last { get { return _lastPrice; } set { SetLastPrice(value); } }
		public double Bid { get { return _bidPrice; } set { SetBidPrice(value); } }
		public double Ask { get { return _askPrice; } set { SetAskPrice(value); } }
		public DateTime Time { get { return _timestamp; } set { SetTimestamp(value); } }
		// The names a tick download writes its quotes under (103's TickDownloader): the time, the bid and ask with their
		// sizes, and the mark of a placeholder sent where a slice has no bar.
		public DateTime DateTime { get { return _timestamp; } set { SetTimestamp(value); } }
		public bool MisingBar { get; set; }
		public TimeBidAsk BidAskData
		{
			get { return new TimeBidAsk { BidPrice = _bidPrice, BidSize = _bidSize, AskPrice = _askPrice, AskSize = _askSize, Time = _timestamp }; }
			set
			{
				SetBidPrice(value.BidPrice);
				SetBidSize(value.BidSize);
				SetAskPrice(value.AskPrice);
				SetAskSize(value.AskSize);
			}
		}
		public QuoteUpdateType MarketDataType { get { return _quoteUpdateType; } set { _quoteUpdateType = value; } }
		public double Open { get; set; }
		public double High { get; set; }
		public double Low { get; set; }
		public double Settle { get; set; }
		public long OpenInterest { get; set; }
		public double ImpliedVolatility { get; set; }
		public double Delta { get; set; }
		public double Gamma { get; set; }
		public double Theta { get; set; }
		public double Vega { get; set; }
		public double Rho { get; set; }

		public void RestoreBidAsk(out double bid, out double ask)
		{
			bid = _bidPrice;
			ask = _askPrice;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the instrument
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <summary>
		/// Name of the datafeed the quote came from, as a replay recording stores it.
		/// </summary>
		public string FeedName { get; set; }

		/// <summary>
		/// Volume of the last trade, as a replay recording stores it.
		/// </summary>
		public int VolumeLast { get; set; }

		public virtual void SetInstrument(IInstrument instrument)
		{
			_instrument = instrument;
		}

		/// <summary>
		/// Sets the timestamp
		/// </summary>
		/// <param name="timestamp">Timestamp</param>
		public virtual void SetTimestamp(DateTime timestamp)
		{
			_timestamp = timestamp;
		}

		/// <summary>
		/// Sets the exchange
		/// </summary>
		/// <param name="exchange">Exchange</param>
		public virtual void SetExchange(Exchanges exchange)
		{
			_exchange = exchange;
		}

		/// <summary>
		/// Sets the update flags
		/// </summary>
		/// <param name="update">Update type</param>
		public virtual void SetUpdate(UpdateType update)
		{
			_update = update;
		}

		/// <summary>
		/// Resets the update flags field
		/// </summary>
		public virtual void ResetUpdate()
		{
			SetUpdate(UpdateType.None);
		}

		/// <summary>
		/// Sets the given update flag
		/// </summary>
		/// <param name="flag">Update type</param>
		public void SetUpdateFlag(UpdateType flag)
		{
			// Flags are ORed in, so repeated setter calls build up a set of changed fields until
			// ResetUpdate clears them.
			_update |= flag;
		}

		/// <summary>
		/// Clears the given update flag
		/// </summary>
		/// <param name="flag">Update type</param>
		public void ResetUpdateFlag(UpdateType flag)
		{
			// Clears only the given bits; passing a composite such as Ask clears both price and
			// size.
			_update &= ~flag;
		}

		/// <summary>
		/// Sets the lowest ask price
		/// </summary>
		/// <param name="askPrice">Ask price</param>
		public virtual void SetAskPrice(double askPrice)
		{
			// Every value setter marks its own field as changed; the flag stays set until it is
			// cleared.
			_askPrice = askPrice;
			SetUpdateFlag(UpdateType.AskPrice);
		}

		/// <summary>
		/// Sets the highest bid price
		/// </summary>
		/// <param name="bidPrice">Bid price</param>
		public virtual void SetBidPrice(double bidPrice)
		{
			_bidPrice = bidPrice;
			SetUpdateFlag(UpdateType.BidPrice);
		}

		/// <summary>
		/// Sets the last traded price
		/// </summary>
		/// <param name="lastPrice">Last price</param>
		public virtual void SetLastPrice(double lastPrice)
		{
			_lastPrice = lastPrice;
			SetUpdateFlag(UpdateType.LastPrice);
		}

		/// <summary>
		/// Sets the total traded volume
		/// </summary>
		/// <param name="volume">Volume</param>
		public virtual  void SetVolume(long volume)
		{
			_volume = volume;
			SetUpdateFlag(UpdateType.Volume);
		}

		/// <summary>
		/// Sets the ask volume
		/// </summary>
		/// <param name="askSize">Ask volume</param>
		public virtual void SetAskSize(int askSize)
		{
			_askSize = askSize;
			SetUpdateFlag(UpdateType.AskSize);
		}

		/// <summary>
		/// Sets the bid volume
		/// </summary>
		/// <param name="bidSize">Bid volume</param>
		public virtual void SetBidSize(int bidSize)
		{
			_bidSize = bidSize;
			SetUpdateFlag(UpdateType.BidSize);
		}

		public virtual void SetIsRealTimeQuote(bool isRealTimeQuote)
		{
			_isRealTimeQuote = isRealTimeQuote;
		}

		public void SetQuoteUpdateType(QuoteUpdateType quoteUpdateType)
		{
			_quoteUpdateType = quoteUpdateType;
		}

		public virtual void SetSessionDate(DateTime sessionDate)
		{
			_sessionDate = sessionDate;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Fullquote constructor with update flags and session date
		/// </summary>
		public Level1Quote(IInstrument instrument, double askPrice, double bidPrice,
			double lastPrice, int askSize, int bidSize, long volume,
			DateTime timestamp, Exchanges exchange, UpdateType update,
			DateTime sessionDate, bool isRealTimeQuote)
		{
			_instrument = instrument;
			_askPrice = askPrice;
			_bidPrice = bidPrice;
			_lastPrice = lastPrice;
			_askSize = askSize;
			_bidSize = bidSize;
			_volume = volume;
			_timestamp = timestamp;
			_exchange = exchange;
			_update = update;
			_sessionDate = sessionDate;
			_isRealTimeQuote = isRealTimeQuote;
			// A real-time quote is marked Push, any other quote Pull.
			_quoteUpdateType = isRealTimeQuote ? QuoteUpdateType.Push : QuoteUpdateType.Pull;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public Level1Quote()
		{ ;}

		/// <summary>
		/// Empty request constructor
		/// </summary>
		/// <param name="instrument">Instrument</param>
		public Level1Quote(IInstrument instrument)
		{
			_instrument = instrument;
		}

		/// <summary>
		/// Last price and volume constructor
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <param name="lastPrice">Last price</param>
		/// <param name="volume">Volume</param>
		/// <param name="timestamp">Timestamp</param>
		/// <param name="isRealTimeQuote">Whether the quote is a snapshot or part of a continuous stream of quotes</param>
		public Level1Quote(IInstrument instrument, double lastPrice,
			long volume, DateTime timestamp, bool isRealTimeQuote)
		{
			_instrument = instrument;
			_lastPrice = lastPrice;
			_volume = volume;
			_timestamp = timestamp;
			_exchange = Exchanges.Unknown;
			// Only last price and volume are supplied, so only the Last flags are set; ask and bid
			// stay zero.
			_update = UpdateType.Last;
			_isRealTimeQuote = isRealTimeQuote;
			_quoteUpdateType = isRealTimeQuote ? QuoteUpdateType.Push : QuoteUpdateType.Pull;
		}

		/// <summary>
		/// Fullquote constructor
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <param name="askPrice">Ask price</param>
		/// <param name="bidPrice">Bid price</param>
		/// <param name="lastPrice">Last price</param>
		/// <param name="askSize">Ask volume</param>
		/// <param name="bidSize">Bid volume</param>
		/// <param name="volume">Total volume</param>
		/// <param name="timestamp">Timestamp</param>
		public Level1Quote(IInstrument instrument, double askPrice, double bidPrice,
			double lastPrice, int askSize, int bidSize, long volume,
			DateTime timestamp)
		{
			_instrument = instrument;
			_askPrice = askPrice;
			_bidPrice = bidPrice;
			_lastPrice = lastPrice;
			_askSize = askSize;
			_bidSize = bidSize;
			_volume = volume;
			_timestamp = timestamp;
			_exchange = Exchanges.Unknown;
			// All prices and sizes are supplied, so every flag is set; the session date stays at
			// its default.
			_update = UpdateType.All;
		}

		/// <summary>
		/// Fullquote constructor
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <param name="askPrice">Ask price</param>
		/// <param name="bidPrice">Bid price</param>
		/// <param name="lastPrice">Last price</param>
		/// <param name="askSize">Ask volume</param>
		/// <param name="bidSize">Bid volume</param>
		/// <param name="volume">Total volume</param>
		/// <param name="timestamp">Timestamp</param>
		/// <param name="exchange">Exchange</param>
		public Level1Quote(IInstrument instrument, double askPrice, double bidPrice,
			double lastPrice, int askSize, int bidSize, long volume,
			DateTime timestamp, Exchanges exchange)
		{
			_instrument = instrument;
			_askPrice = askPrice;
			_bidPrice = bidPrice;
			_lastPrice = lastPrice;
			_askSize = askSize;
			_bidSize = bidSize;
			_volume = volume;
			_timestamp = timestamp;
			_exchange = exchange;
			_update = UpdateType.All;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public Level1Quote(Level1Quote other)
		{
			_instrument = other._instrument;
			_isRealTimeQuote = other._isRealTimeQuote;
			_askPrice = other._askPrice;
			_bidPrice = other._bidPrice;
			_lastPrice = other._lastPrice;
			_askSize = other._askSize;
			_bidSize = other._bidSize;
			_volume = other._volume;
			_timestamp = other._timestamp;
			_exchange = other._exchange;
			// A copy marks every field as changed, whatever flags the source had, so a receiver
			// treats it as a full update.
			_update = UpdateType.All;
			_sessionDate = other._sessionDate;
			_quoteUpdateType = other._quoteUpdateType;
		}

		public Level1Quote(Level1Quote other, IInstrument instrument)
		{
			// Same as the copy constructor, except the instrument is replaced.
			_instrument = instrument;
			_isRealTimeQuote = other._isRealTimeQuote;
			_askPrice = other._askPrice;
			_bidPrice = other._bidPrice;
			_lastPrice = other._lastPrice;
			_askSize = other._askSize;
			_bidSize = other._bidSize;
			_volume = other._volume;
			_timestamp = other._timestamp;
			_exchange = other._exchange;
			_update = UpdateType.All;
			_sessionDate = other._sessionDate;
			_quoteUpdateType = other._quoteUpdateType;
		}

		public Level1Quote(Level1Quote other, IInstrument instrument, Exchanges exchange)
		{
			// Copies prices, sizes and times, but replaces both the instrument and the exchange.
			_instrument = instrument;
			_isRealTimeQuote = other._isRealTimeQuote;
			_askPrice = other._askPrice;
			_bidPrice = other._bidPrice;
			_lastPrice = other._lastPrice;
			_askSize = other._askSize;
			_bidSize = other._bidSize;
			_volume = other._volume;
			_timestamp = other._timestamp;
			_exchange = exchange;
			_update = UpdateType.All;
			_sessionDate = other._sessionDate;
			_quoteUpdateType = other._quoteUpdateType;
		}

		public object Clone()
		{
			return new Level1Quote(this);
		}
		#endregion

		#region Overrides

		public override string ToString()
		{
			// FFF drops trailing zeros of the milliseconds, and leaves out the fraction entirely
			// when it is zero.
			return String.Format("t={0}, px={1}", _timestamp.ToString("MM/dd/yy H:mm:ss.FFF"), _lastPrice);
		}
		#endregion

        public PersistentLevel1Quote ToPersistent()
        {
            return new PersistentLevel1Quote(this);
        }

        public PersistentLevel1Quote ToPersistentWithInstrument(IInstrument instrument)
        {
            return new PersistentLevel1Quote(this, instrument);
        }

        public bool IsMarketTimeQuote()
        {
            // Quotes delivered by Pull count as market time quotes; Push quotes do not.
            return QuoteUpdateMethod == QuoteUpdateType.Pull;
        }


    }
}
