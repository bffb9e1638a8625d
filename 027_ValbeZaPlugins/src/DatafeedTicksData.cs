using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents single tick data that normally received from data feed.
    /// </summary>
    [DebuggerDisplay("Timestamp = {Timestamp.ToString(\"yyyy-MM-dd HH:mm:ss.fff\")}, Price = {Price}, Volume = {Volume}")]
    public class DatafeedTickData
    {
        /// <summary>
        /// Kept as UTC; mixing local times breaks ordering against other ticks.
        /// </summary>
        public DateTime Timestamp;                  // The DataTime UTC object this tick was created.
        public double Price;                        // The price the security currently trading at
        /// <summary>
        /// Volume is long while the bid and ask sizes below are int, so large accumulated totals
        /// fit.
        /// </summary>
        public long Volume;                         // The accumulated volume of the trading

        /// <summary>
        /// Default constructor without arguments
        /// </summary>
        public DatafeedTickData()
        {
        }

        public DatafeedTickData(DateTime timestamp, double price, long volume)
        {
            Timestamp = timestamp;
            Price = price;
            Volume = volume;
        }

        /// <summary>
        /// Copy constructor.
        /// <inheritdoc cref="DatafeedTickData"/>
        /// </summary>
        public DatafeedTickData(DatafeedTickData tickData)
            : this(tickData.Timestamp, tickData.Price, tickData.Volume)
        {
        }
    }

    /// <summary>
    /// Provides data for the Datafeed.TickDataReceived event.
    /// </summary>
    public class DatafeedTickDataEx : DatafeedTickData
    {
        /// <summary>
        /// Quote fields are added on top of the last-trade fields of the base tick.
        /// </summary>
        public double AskPrice;                     // The price to which the security is offered
        public int AskSize;                         // The size of the offer from the Seller
        public double BidPrice;                     // The price to which the security is bid
        public int BidSize;                         // The size of the bid from the Buyer

        /// <summary>
        /// Default constructor without arguments
        /// </summary>
        public DatafeedTickDataEx()
        {

        }

        /// <summary>
        /// Default constructor with arguments
        /// </summary>
        public DatafeedTickDataEx(DateTime timestamp, double price, long volume, double askPrice, int askSize, double bidPrice, int bidSize)
            : base(timestamp, price, volume)
        {
            AskPrice = askPrice;
            AskSize = askSize;
            BidPrice = bidPrice;
            BidSize = bidSize;
        }


        /// <summary>
        /// Copy constructor.
        /// <inheritdoc cref="DatafeedTickDataEx"/>
        /// </summary>
        /// <param name="tickData"></param>
        public DatafeedTickDataEx(DatafeedTickDataEx tickData)
            : this(tickData.Timestamp, tickData.Price, tickData.Volume, tickData.AskPrice, tickData.AskSize, tickData.BidPrice, tickData.BidSize)
        {
        }
    }

    /// <summary>
    /// Represents tick data for single instrument.
    /// </summary>
    public class DatafeedTicksData : List<DatafeedTickData>
    {
        /// <summary>
        /// Typed as the concrete Instrument, while InstrumentBarData holds an IInstrument.
        /// </summary>
        private Instrument _instrument;
        /// <summary>
        /// Free slot for any caller object; see AddTagFromDatafeed to combine tags from several
        /// feeds.
        /// </summary>
        private object _tag;

        /// <summary>
        /// The instrument to which the tick data belongs.
        /// </summary>
        public Instrument Instrument
        {
            get => _instrument;
            set => _instrument = value;
        }

        /// <summary>
        /// Allows to attach any object to tick data.
        /// </summary>
        public object Tag
        {
            get => _tag;
            set => _tag = value;
        }

        /// <summary>
        /// Default constructor without arguments.
        /// </summary>
        public DatafeedTicksData()
        {
        }

        /// <summary>
        /// Default constructor wit arguments.
        /// </summary>
        public DatafeedTicksData(Instrument instrument)
        {
        }
        
        /// <summary>
        /// Copy constructor.
        /// <inheritdoc cref="DatafeedTicksData"/>
        /// </summary>
        /// <param name="ticksData"></param>
        public DatafeedTicksData(DatafeedTicksData ticksData)
        {
        }

        /// <summary>
        /// Attaches a tag on behalf of one datafeed, in place of a plain assignment to Tag.
        /// </summary>
        public void SetTagFromDatafeed(IDatafeed df, object tag)
        {
        }

        /// <summary>
        /// Returns new instance of tag object that can be assigned to DatafeedTicksData.Tag
        /// containing existing tag (if any) + tag object itself.
        /// </summary>
        /// <param name="existingTag"></param>
        /// <param name="datafeed"></param>
        /// <param name="datafeedTag"></param>
        /// <returns></returns>
        public static object AddTagFromDatafeed(object existingTag, IDatafeed datafeed, object datafeedTag)
        {
            // Static so a tag can be built before a DatafeedTicksData instance exists.
            return default;
        }
    }
}
