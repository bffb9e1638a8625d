using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Holds a data series with its own and its parent's combine. All three are public readonly
    /// fields fixed at construction, and none is checked for null.
    /// </summary>
    public sealed class DataSeriesWrapper : IDataSeries
    {
        public readonly IApiDataCombine DataCombine;
        public readonly IApiDataCombine ParentDataCombine;
        public readonly DataSeries DataSeries;

        public DataSeriesWrapper(IApiDataCombine dataCombine, IApiDataCombine parentDataCombine, DataSeries dataSeries)
        {
            DataCombine = dataCombine;
            ParentDataCombine = parentDataCombine;
            DataSeries = dataSeries;
        }

        #region ISeries Implementation

        /// <summary>
        /// Gets the number of SERIES. Indicator series can only ever be <c>1</c>.
        /// </summary>
        public int Count
        {
            // Always 0 here, while the enumerator yields one value. Count and enumeration
            // therefore disagree by one.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns 0 for every barsAgo, without any range check.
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

        #region IEnumerable Implementation

        /// <summary>
        /// Returns an enumerator that allows iteration over the data series.
        /// </summary>
        /// <returns>An enumerator</returns>
        public IEnumerator<double> GetEnumerator()
        {
            // Always yields exactly one value, 0, whatever DataSeries holds.
            yield return 0;
        }

        /// <summary>
        /// Delegates so non-generic callers see the same single value.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
