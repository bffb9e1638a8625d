using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents a serializable helper class to control the historical trade state update.
    /// </summary>
    [Serializable]
    public class TradeStateStatistics : ITradeStateStatistics, ICloneable<ITradeStateStatistics>, System.ICloneable, ICloneable<TradeStateStatistics>
    {
        #region Private variables

        /// <summary>
        /// The fields are serialized as XML attributes through the properties; IsValid is excluded
        /// from serialization.
        /// </summary>
        private double _highestHigh;
        private double _lowestLow;
        private DateTime _lastUpdateFromHistory;
        private bool _needsUpdateFromHistory = true;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets and sets the highest traded high from the point in time when the trade state was picked up.
        /// </summary>
        [XmlAttribute]
        public double HighestHigh
        {
            get { return _highestHigh; }
            set { _highestHigh = value; }
        }

        /// <summary>
        /// Gets and sets the lowest traded low from the point in time when the trade state was picked up.
        /// </summary>
        [XmlAttribute]
        public double LowestLow
        {
            get { return _lowestLow; }
            set { _lowestLow = value; }
        }

        /// <summary>
        /// Gets and sets the last point in time when the historical trade state was updated.
        /// </summary>
        [XmlAttribute]
        public DateTime LastUpdateFromHistory
        {
            get { return _lastUpdateFromHistory; }
            set { _lastUpdateFromHistory = value; }
        }

        /// <summary>
        /// Gets whether the current trade state is valid
        /// </summary>
        [XmlIgnore]
        public bool IsValid => true;

        /// <summary>
        /// Gets and sets whether the current trade state needs to be updated from history.
        /// </summary>
        [XmlAttribute]
        public bool NeedsUpdateFromHistory {
            // The getter returns the stored field, which is true until it is set otherwise.
            get { return _needsUpdateFromHistory; }
            set { _needsUpdateFromHistory = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TradeStateStatistics"/> class.
        /// </summary>
        public TradeStateStatistics()
        {
            
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates the highest and lowest price from an order update
        /// </summary>
        /// <param name="quote">Current quote</param>
        public void Update(IRealTimeUpdate quote)
        {
            var price = quote.LastPrice;
            if (price <= 0)
                return;
            if (_highestHigh == 0 || price > _highestHigh)
                _highestHigh = price;
            if (_lowestLow == 0 || price < _lowestLow)
                _lowestLow = price;
        }

        /// <summary>
        /// Merges bar data into the trade state statistics.
        /// </summary>
        /// <param name="bars">Historic bars</param>
        public void Merge(IEnumerable<Bar> bars)
        {
            
        }

        /// <summary>
        /// Resets statistical data
        /// </summary>
        public void Reset()
        {
            
        }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public TradeStateStatistics Clone() => (TradeStateStatistics)MemberwiseClone();

        ITradeStateStatistics ICloneable<ITradeStateStatistics>.Clone() => Clone();

        object System.ICloneable.Clone() => Clone();
        #endregion
    }
}
