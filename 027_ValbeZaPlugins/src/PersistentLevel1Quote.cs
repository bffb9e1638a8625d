/*
 * A serializable Level1Quote whose constructors hand straight to the matching base constructors.
 * Its setter overrides only call the base setter, so each one still raises its field's change
 * flag. On top of the base type it adds the time a quote was read back from a replay recording,
 * price scaling for stocks, and correction of the last price.
 */
using System;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class PersistentLevel1Quote : Level1Quote
    {
        /// <summary>
        /// The base copy constructor sets every update flag (UpdateType.All), whatever flags the
        /// source had. It does not copy the auto-properties such as Open, High, FeedName,
        /// VolumeLast or MisingBar, and RateUpdateHistoryQuote starts at default(DateTime).
        /// </summary>
        public PersistentLevel1Quote(Level1Quote quote)
            : base(quote)
        { }

        /// <summary>
        /// When the quote was read back from a replay recording.
        /// </summary>
        public DateTime RateUpdateHistoryQuote { get; set; }

        public PersistentLevel1Quote(Level1Quote quote, IInstrument instrument)
            : base(quote, instrument)
        { }

        public PersistentLevel1Quote(Level1Quote quote, IInstrument instrument, Exchanges exchange)
            : base(quote, instrument, exchange)
        { }

		public PersistentLevel1Quote(IInstrument instrument, double lastPrice, long volume, DateTime timestamp, bool isRealTimeQuote)
            : base(instrument, lastPrice, volume, timestamp, isRealTimeQuote)
		{ }

        public PersistentLevel1Quote(IInstrument instrument, double askPrice, double bidPrice, double lastPrice, int askSize, int bidSize, long volume, DateTime timestamp)
            : base(instrument, askPrice, bidPrice, lastPrice, askSize, bidSize, volume, timestamp)
        { }

        public PersistentLevel1Quote(IInstrument instrument, double askPrice, double bidPrice, double lastPrice, int askSize, int bidSize, long volume, DateTime timestamp, Exchanges exchange)
            : base(instrument, askPrice, bidPrice, lastPrice, askSize, bidSize, volume, timestamp, exchange)
        { }

        /// <summary>
        /// Passes default(DateTime) as the session date. The base constructor then picks Push when
        /// isRealTimeQuote is true and Pull otherwise.
        /// </summary>
        public PersistentLevel1Quote(IInstrument instrument, double askPrice, double bidPrice, double lastPrice, int askSize, int bidSize, long volume, DateTime timestamp, Exchanges exchange, UpdateType update, bool isRealTimeQuote)
            : base(instrument, askPrice, bidPrice, lastPrice, askSize, bidSize, volume, timestamp, exchange, update, default(DateTime), isRealTimeQuote)
        { }

		public override void SetAskPrice(double askPrice)
		{
			base.SetAskPrice(askPrice);
		}

		public override void SetAskSize(int askSize)
		{
			base.SetAskSize(askSize);
		}

		public override void SetBidPrice(double bidPrice)
		{
			base.SetBidPrice(bidPrice);
		}

		public override void SetBidSize(int bidSize)
		{
			base.SetBidSize(bidSize);
		}

		public override void SetExchange(Exchanges exchange)
		{
			base.SetExchange(exchange);
		}

		public override void SetInstrument(IInstrument instrument)
		{
			base.SetInstrument(instrument);
		}

		public override void SetLastPrice(double lastPrice)
		{
			base.SetLastPrice(lastPrice);
		}

		public override void SetTimestamp(DateTime timestamp)
		{
			base.SetTimestamp(timestamp);
		}

		public override void SetUpdate(UpdateType update)
		{
			base.SetUpdate(update);
		}

		public override void SetVolume(long volume)
		{
			base.SetVolume(volume);
		}

        public override void SetSessionDate(DateTime sessionDate)
        {
            base.SetSessionDate(sessionDate);
        }

		/// <summary>
		/// Converts prices with the correct multiplier
		/// </summary>
		/// <param name="priceMultiplier">Price multiplier</param>
		public void ConvertDatafeedPrices(double priceMultiplier)
		{
			// Only stock instruments are scaled, and Instrument must be non-null here. For
			// example, with a multiplier of 0.01 an ask of 12345 becomes 123.45. Each setter also
			// raises its own flag, and sizes and volume are left unscaled.
			if (Instrument.InstrumentType == InstrumentType.Stock)
			{
				SetAskPrice(AskPrice * priceMultiplier);
                SetBidPrice(BidPrice * priceMultiplier);
                SetLastPrice(LastPrice * priceMultiplier);
			}			
		}

        /// <summary>
        /// Corrects the last price if a quote's has been recognized as irregular.
        /// </summary>
        /// <param name="lastPrice">Corrected last price</param>
        public void CorrectLastPrice(double lastPrice)
        {
            // Goes through SetLastPrice so the LastPrice flag is set, which makes
            // IsLastPriceChanged and IsClosingPriceUpdate report true afterwards.
            SetLastPrice(lastPrice);
        }      
    }
}
