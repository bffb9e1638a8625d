using System;
namespace ValbeZa.Plugins
{
    /// <summary>
    /// One trade reported by the data feed: instrument, time, price, size and exchange. Timestamp
    /// is in the server's time zone, not local time or UTC, so convert it before comparing with
    /// DateTime.Now.
    /// </summary>
    public class DatafeedTimeSalesInfo
    {
        #region Instance Fields
        /// <summary>
        /// Instrument the data in this class belongs to
        /// </summary>
        public IInstrument Instrument;

        /// <summary>
        /// The timestamp (DateTime) for which these prices are valid (this is server time in Server timezone!)
        /// </summary>
        public DateTime Timestamp;

        /// <summary>
        /// Price
        /// </summary>
        public double Price;

        /// <summary>
        /// Size
        /// </summary>
        public int Size;

        /// <summary>
        /// Exchange
        /// </summary>
        public Exchanges Exchange;

        // The names a datafeed's event converter writes the trade under (RalvoZa, 107).
        public const int DataTypeTimeSales = 1;
        public int DataType;
        public bool IsHistory;
        public string ExchangeCode;
        public DateTime Time { get { return Timestamp; } set { Timestamp = value; } }


        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedTimeSalesInfo"/> class.
        /// </summary>
        public DatafeedTimeSalesInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedTimeSalesInfo"/> class.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="price">The price.</param>
        /// <param name="size">The size.</param>
        /// <param name="exchange">The exchange.</param>
        public DatafeedTimeSalesInfo(IInstrument instrument, DateTime timestamp, double price, int size, Exchanges exchange)
        {
            Instrument = instrument;
            Timestamp = timestamp;
            Price = price;
            Size = size;
            Exchange = exchange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedTimeSalesInfo"/> class.
        /// </summary>
        /// <param name="other">An instance to override.</param>
        public DatafeedTimeSalesInfo(DatafeedTimeSalesInfo other)
            : this(other.Instrument, other.Timestamp, other.Price, other.Size, other.Exchange)
        {
        }

        #endregion
    }
}
