#region Using declarations


#endregion // using

#region namespaces

using System;

namespace ValbeZa.Plugins
{
    /// <summary>   Daten eines Level2-Updates. </summary>
    public class DatafeedLevel2Update
    {
        /// <summary>   The instrument object. </summary>
        public IInstrument Instrument;
        /// <summary>   Name of the market maker. </summary>
        public string MarketMaker;
        /// <summary>   The timestamp. </summary>
        public DateTime Timestamp;
        /// <summary>   The price. </summary>
        public double Price;
        /// <summary>   The size. </summary>
        public int Size;
        /// <summary>   Type of the update. </summary>
        public Level2UpdateType UpdateType;
        /// <summary>   The exchange. </summary>
        public Exchanges Exchange;

        // The names a datafeed's event converter writes the update under (RalvoZa, 107).
        public const int DataTypeLevel2Update = 2;
        public int DataType;
        public Level2OperationType OperationType;
        public int Position;
        public bool IsBid;
        public string MarketMakerID { get { return MarketMaker; } set { MarketMaker = value; } }
        public DateTime Time { get { return Timestamp; } set { Timestamp = value; } }
        public Level2UpdateType Type { get { return UpdateType; } set { UpdateType = value; } }

        /// <summary>   Initializes a new instance of the DatafeedLevel2Update class. </summary>
        public DatafeedLevel2Update()
        { }
        /// <summary>   Initializes a new instance of the DatafeedLevel2Update class. </summary>
        /// <param name="instrument">   The instrument. </param>
        /// <param name="marketMaker">  Name of the market maker. </param>
        /// <param name="timestamp">    The timestamp. </param>
        /// <param name="price">        The price. </param>
        /// <param name="size">         The size. </param>
        /// <param name="updateType">   Type of the update. </param>
        /// <param name="exchange">     The exchange. </param>
        public DatafeedLevel2Update(IInstrument instrument, string marketMaker, DateTime timestamp, double price, int size, Level2UpdateType updateType, Exchanges exchange)
        {
            Instrument = instrument;
            MarketMaker = marketMaker;
            Timestamp = timestamp;
            Price = price;
            Size = size;
            UpdateType = updateType;
            Exchange = exchange;
        }
        /// <summary>   Initializes a new instance of the DatafeedLevel2Update class. </summary>
        /// <param name="other">    The other. </param>
        public DatafeedLevel2Update(DatafeedLevel2Update other)
            : this(other.Instrument, other.MarketMaker, other.Timestamp, other.Price, other.Size, other.UpdateType, other.Exchange)
        {
        }
    }
}
#endregion // namespaces
