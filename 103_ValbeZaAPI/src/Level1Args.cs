using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.UserCode;

namespace ValbeZa.API
{
	/// <summary>
	/// Level1 information of a datafeed. If violent changes happen to the price (i.e. spikes), the callback 
	/// can be delayed (e.g. in <see cref="DatafeedQuoteUpdate">DatafeedQuoteUpdate</see>) until calmer periods are reached
	/// </summary>
	public class Level1Args
	{
        private readonly ValbeZa.Plugins.Level1Quote mQuote;
        public Plugins.Level1Quote Quote => mQuote;

	    /// <summary>
		/// Initializes a new instance of the <see cref="Level1Args"/> class.
		/// </summary>
		/// <param name="quote">The quote.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Level1Args(Level1Quote quote) { mQuote = quote; }

		/// <summary>
		/// Underlying instrument
		/// </summary>
		/// <value>The instrument.</value>
        public IInstrument Instrument => mQuote?.Instrument;

	    /// <summary>
		/// current ask price
		/// </summary>
		/// <value>The ask.</value>
        public double AskPrice => mQuote != null ? mQuote.AskPrice : 0;

	    /// <summary>
		/// current bid price
		/// </summary>
		/// <value>The bid.</value>
        public double BidPrice => mQuote != null ? mQuote.BidPrice : 0;

	    /// <summary>
		/// last price (where last ticked)
		/// </summary>
		/// <value>The last.</value>
        public double LastPrice => mQuote != null ? mQuote.LastPrice : 0;

	    /// <summary>
		/// ask size/volume in shares
		/// </summary>
		public int AskSize => mQuote != null ? mQuote.AskSize : 0;

	    /// <summary>
		/// bid size/volume in shares
		/// </summary>
        public int BidSize => mQuote != null ? mQuote.BidSize : 0;

	    /// <summary>
		/// spread between the last tick's ask and its bid
		/// </summary>
		/// <value>The spread.</value>
        public double Spread => mQuote != null ? mQuote.Spread : 0;

	    /// <summary>
		/// Last volume available
		/// </summary>
		/// <value>The volume.</value>
        public long Volume => mQuote != null ? mQuote.Volume : 0L;

	    /// <summary>
		/// timestamp of the quote
		/// </summary>
		/// <value>The time.</value>
        public DateTime Time => mQuote != null ? mQuote.Timestamp : default(DateTime);

	    /// <summary>
		/// current price (according to the price base in the formatting of the instrument the data stream was opened with)
		/// </summary>
		/// <value>The price.</value>
        public double Price
        {
            get
            {
                switch (MarketDataType)
                {
                    case MarketDataType.Ask: return AskPrice;
                    case MarketDataType.Bid: return BidPrice;
                    default: return LastPrice;
                }
            }
        }

	    /// <summary>
		/// Specifies the type of the updated price (Last or Bid/Ask)
		/// </summary>
		/// <value>The Update Type of the incoming quote</value>
        public Level1Quote.UpdateType UpdateType => mQuote != null ? mQuote.Update : default(Level1Quote.UpdateType);
	    /// <summary>
		/// Gets the type of the market data.
		/// </summary>
		/// <value>The type of the market data.</value>
		public MarketDataType MarketDataType
		{
			get
			{
				// The first price the update carries names it: a trade, else the ask, else the bid.
				Level1Quote.UpdateType update = UpdateType;
				if ((update & Level1Quote.UpdateType.LastPrice) != 0) return MarketDataType.Last;
				if ((update & Level1Quote.UpdateType.AskPrice) != 0) return MarketDataType.Ask;
				if ((update & Level1Quote.UpdateType.BidPrice) != 0) return MarketDataType.Bid;
				if ((update & Level1Quote.UpdateType.AskSize) != 0) return MarketDataType.AskSize;
				if ((update & Level1Quote.UpdateType.BidSize) != 0) return MarketDataType.BidSize;
				return update == Level1Quote.UpdateType.Volume ? MarketDataType.Volume : MarketDataType.Last;
			}
		}

	    /// <summary>
		/// Gets the tick size of the instrument.
		/// </summary>
		public double Tick => Instrument != null ? Instrument.TickSize : 0;

	    /// <summary>
		/// Gets the count of decimals the instrument's prices have.
		/// </summary>
		public int Decimals => Instrument != null ? Instrument.Digits : 0;
	}
}
