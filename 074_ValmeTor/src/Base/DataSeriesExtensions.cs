using System.Collections;
using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValmeTor.Base
{
    /// <summary>
    /// A copy of a series' values up to now (index 0 the oldest), readable both as a DoubleSeries
    /// and as an IDataSeries indexed by bars ago.
    /// </summary>
    public class ClippedSeries : DoubleSeries, IDataSeries
    {
        public ClippedSeries()
        {
        }

        public ClippedSeries(IDataSeries series) : base(series)
        {
        }

        int ISeries<double>.Count => Count();

        public double this[int barsAgo] => Get(Count() - 1 - barsAgo);

        public double GetByIndex(int index) => Get(index);

        public IEnumerator<double> GetEnumerator()
        {
            for (int i = 0; i < Count(); i++)
                yield return Get(i);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Series helpers the chart formation code calls on its input series.
    /// </summary>
    public static class DataSeriesExtensions
    {
        extension(IDataSeries series)
        {
            /// <summary>
            /// The number of values of the series so far.
            /// </summary>
            public int ValuesTillNow => series.Count;
        }

        /// <summary>
        /// The number of bars that lie before the current (newest) bar.
        /// </summary>
        public static int CalcBarsAgo(this IDataSeries series) => series.Count - 1;

        /// <summary>
        /// The value at the given index; a negative index counts from the end, so -1 is the newest.
        /// </summary>
        public static double GetValueAt(this IDataSeries series, int index) =>
            series.GetByIndex(index < 0 ? series.Count + index : index);

        public static ClippedSeries Clip(this IDataSeries series) => new ClippedSeries(series);

        public static ClippedSeries Clip(this DoubleSeries series)
        {
            var clip = new ClippedSeries();
            for (int i = 0; i < series.Count(); i++)
                clip.Set(series.Get(i));
            return clip;
        }

        /// <summary>
        /// Average of the last periods values.
        /// </summary>
        public static double Avg(this DoubleSeries series, int periods) => series.SMA(0, periods);

        /// <summary>
        /// The highest of the count values before index end, as { value, offset back from the newest
        /// of them }; the offset is -1 when there is none.
        /// </summary>
        public static double[] GetHighestValue(this IDataSeries series, int end, double count) => GetExtremeValue(series, end, count, 1);

        /// <summary>
        /// The lowest of the count values before index end, as GetHighestValue gives the highest.
        /// </summary>
        public static double[] GetLowestValue(this IDataSeries series, int end, double count) => GetExtremeValue(series, end, count, -1);

        private static double[] GetExtremeValue(IDataSeries series, int end, double count, int sign)
        {
            double extreme = double.NaN;
            int offset = -1;
            for (int back = 0; back < count && end - 1 - back >= 0; back++)
            {
                double value = series.GetByIndex(end - 1 - back);
                if (offset < 0 || sign * value > sign * extreme)
                {
                    extreme = value;
                    offset = back;
                }
            }
            return new[] { extreme, offset };
        }
    }

    /// <summary>
    /// Range series of the market: the high-low span of each bar.
    /// </summary>
    public class HelperIndicatorsRange
    {
        public static HelperIndicatorsRange Instance { get; } = new HelperIndicatorsRange();

        public DoubleSeries MarketAvgRange(DoubleSeries upper, DoubleSeries lower)
        {
            var range = new DoubleSeries();
            for (int i = 0; i < upper.Count() && i < lower.Count(); i++)
                range.Set(upper.Get(i) - lower.Get(i));
            return range;
        }
    }
}
