using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// Level1 information of a datafeed. If violent changes happen to the price (i.e. spikes), the callback 
	/// can be delayed (e.g. in <see cref="DatafeedQuoteUpdate">DatafeedQuoteUpdate</see>) until calmer periods are reached
	/// </summary>
	public class Level1Args
	{
        /// <summary>
        /// The constructor never assigns this field, and Quote below returns null instead of
        /// reading it.
        /// </summary>
        private readonly ValbeZa.Plugins.Level1Quote mQuote;
        /// <summary>
        /// Quote is null for every instance, whatever quote was passed to the constructor.
        /// </summary>
        public Plugins.Level1Quote Quote => null;

	    /// <summary>
		/// Initializes a new instance of the <see cref="Level1Args"/> class.
		/// </summary>
		/// <param name="quote">The quote.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Level1Args(Level1Quote quote) {}

		/// <summary>
		/// Underlying instrument
		/// </summary>
		/// <value>The instrument.</value>
        public IInstrument Instrument => null;

	    /// <summary>
		/// current ask price
		/// </summary>
		/// <value>The ask.</value>
        public double AskPrice => 0;

	    /// <summary>
		/// current bid price
		/// </summary>
		/// <value>The bid.</value>
        public double BidPrice => 0;

	    /// <summary>
		/// last price (where last ticked)
		/// </summary>
		/// <value>The last.</value>
        public double LastPrice => 0;

	    /// <summary>
		/// ask size/volume in shares
		/// </summary>
		public int AskSize => 0;

	    /// <summary>
		/// bid size/volume in shares
		/// </summary>
        public int BidSize => 0;

	    /// <summary>
		/// spread between the last tick's ask and its bid
		/// </summary>
		/// <value>The spread.</value>
        public double Spread => 0;

	    /// <summary>
		/// Last volume available
		/// </summary>
		/// <value>The volume.</value>
        public long Volume => 0L;

	    /// <summary>
		/// timestamp of the quote
		/// </summary>
		/// <value>The time.</value>
        public DateTime Time => default(DateTime);

	    /// <summary>
		/// current price (according to the price base in the formatting of the instrument the data stream was opened with)
		/// </summary>
		/// <value>The price.</value>
        public double Price => 0;

	    /// <summary>
		/// Specifies the type of the updated price (Last or Bid/Ask)
		/// </summary>
		/// <value>The Update Type of the incoming quote</value>
        public Level1Quote.UpdateType UpdateType => default(Level1Quote.UpdateType);
	    /// <summary>
		/// Gets the type of the market data.
		/// </summary>
		/// <value>The type of the market data.</value>
		public MarketDataType MarketDataType => default(MarketDataType);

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
