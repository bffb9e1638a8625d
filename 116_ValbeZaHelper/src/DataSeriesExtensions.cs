using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class DataSeriesExtensions
    {
        /// <summary>
        /// The values of the series in index order (GetByIndex 0 first).
        /// </summary>
        public static List<double> GetDataList(this IDataSeries series)
        {
            var list = new List<double>(series.Count);

            for (var i = 0; i < series.Count; i++)
                list.Add(series.GetByIndex(i));

            return list;
        }
    }
}
