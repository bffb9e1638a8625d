using System;
using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// This class provides an enumerable <i>time</i> series implementation suitable for
    /// use with the Bars class. This is necessary beause Bars derives from BindingList&lt;Bar&gt;
    /// and so it is not possble to cast the "time" propert of the bar elements.
    /// </summary>
    internal sealed class BarsTimeSeries : ITimeSeries
    {
        /// <summary>
        /// The series keeps no copy of the times. Each enumeration reads the live bars store.
        /// </summary>
        private readonly Bars _barsStore;

        #region Constructor

        /// <summary>
        /// No null check: a null store fails on the first MoveNext, not here.
        /// </summary>
        public BarsTimeSeries(Bars barsStore)
        {
            _barsStore = barsStore;
        }

        #endregion

        #region ISeries Implementation

        /// <summary>
        /// Gets the number of elements in the series
        /// </summary>
        public int Count
        {
            get
            {
                return _barsStore.Count;
            }
        }

        /// <summary>
        /// Gets the index containing the given barsAgo element in the series.
        /// </summary>
        /// <param name="barsAgo">The barsAgo to index by.</param>
        public DateTime this[int barsAgo]
        {
            // barsAgo counts back from the bar being processed, as the bars' price series do.
            get
            {
                return GetByIndex(_barsStore.ProcessingBarIndex - barsAgo);
            }
        }

        /// <summary>
        /// Gets the value assocated with the given bar index.
        /// </summary>
        /// <param name="index">The barsAgo of the series to lookup on.</param>
        public DateTime GetByIndex(int index)
        {
            if (index < 0 || index >= _barsStore.Count)
                return new DateTime();
            return _barsStore.GetTime(index);
        }

        #endregion

        #region IEnumerable Implementation

        /// <summary>
        /// Returns an enumerator that allows iteration over the data series.
        /// </summary>
        /// <returns>An enumerator</returns>
        public IEnumerator<DateTime> GetEnumerator()
        {
            // Count is re-read on each step, so bars added during enumeration are included.
            // Removing bars can shift the index past items.
            for (int i = 0; i < _barsStore.Count; ++i)
                yield return _barsStore[i].Time;
        }

        /// <summary>
        /// Delegates so both interfaces yield the same times.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
