using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Represents a series (in plugin standards) for an <see cref="Indicator"/>.
    /// An indicator should have one IndicatorSeries exposed for each line.
    /// </summary>
    public sealed class IndicatorSeries : IDataSeries
    {
        /// <summary>
        /// Read-only after construction. The enumerator walks this store, and a null store fails
        /// only when enumeration starts.
        /// </summary>
        private readonly Bars _barsStore;
        private readonly PriceType _dataType;
        public Bars Bars { get { return _barsStore; } }

        public PriceType PriceType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// Neither argument is checked here.
        /// </summary>
        public IndicatorSeries(Bars barsStore, PriceType dataType)
        { 
            _barsStore = barsStore;
            _dataType = dataType;
        }

        #region ISeries Implementation

        /// <summary>
        /// Gets the number of SERIES. Indicator series can only ever be <c>1</c>.
        /// </summary>
        public int Count
        {
            // Always 0 here, whatever the bars store holds. Callers looping up to Count therefore
            // do nothing.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns 0 for any barsAgo, including negative or out-of-range values, without throwing.
        /// </summary>
        public double this[int barsAgo]
        {
            get
            {
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Gets the value assocated with the given bar index. 0 is the most recent bar, and counts down towards the oldest bar in the series.
        /// </summary>
        /// <param name="index">The barsAgo of the series to lookup on.</param>
        public double GetByIndex(int index)
        {
            return 0;
        }

        /// <summary>
        /// Always 0, so every value the enumerator yields is 0.
        /// </summary>
        private double GetValue(Bar bar)
        {
            return 0;
        }

        #region IEnumerable Implementation

        /// <summary>
        /// Returns an enumerator that allows iteration over the data series.
        /// </summary>
        /// <returns>An enumerator</returns>
        public IEnumerator<double> GetEnumerator()
        {
            // Yields one value per bar, in the store's own order. Because the body is an iterator,
            // it runs only on the first MoveNext. An empty store yields nothing.
            foreach (Bar bar in _barsStore)
                yield return GetValue(bar);
        }

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so foreach over either interface sees
        /// the same values.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
