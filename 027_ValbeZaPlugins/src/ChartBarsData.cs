using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The bars of a chart, as the core gives them for the chart in front (the last one opened).
    /// Only the main series holds bars.
    /// </summary>
    public sealed class ChartBarsData : IBarsData, IBarsSeries
    {
        private readonly IChart _chart;

        private ChartBarsData(IChart chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// The chart in front of the chart manager, or null when there is none.
        /// </summary>
        public static IBarsData Of(IChartManager chartManager)
        {
            var chart = chartManager?.AllCharts?.LastOrDefault(c => c.HistoryRequest != null);
            return chart == null ? null : new ChartBarsData(chart);
        }

        public IInstrument Instrument => _chart.HistoryRequest.Instrument;

        public ITimeFrame TimeFrame => _chart.HistoryRequest.TimeFrame;

        public string BarType => _chart.BarType;

        public IBarsSeries this[int dataSeries] => dataSeries == 0 ? this : null;

        public BarsList LoadData(DatafeedHistoryRequest request)
        {
            var bars = _chart.Bars ?? Enumerable.Empty<Bar>();
            return new BarsList(request == null ? bars : bars.Where(b => b.Timestamp >= request.FromDate && b.Timestamp <= request.ToDate));
        }
    }
}
