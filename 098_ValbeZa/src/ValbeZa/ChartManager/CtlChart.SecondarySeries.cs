#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using DRASALIA;
using DRASALIA.Tags;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's secondary series: other instruments' bars in the chart's time frame, from the history manager or an
    /// outside data source, each a line of its closes at the chart's bars, in a panel of its own.
    /// </summary>
    public sealed partial class CtlChart
    {
        private readonly List<SecondarySerie> _secondarySeries = new List<SecondarySerie>();

        private sealed class SecondarySerie
        {
            public Pair<IInstrument, ITimeFrame> Key;
            public Color Color;
            public SecondaryCharts.SecondaryChartLoader Loader;
        }

        /// <summary>
        /// The history manager the secondary series' loaders ask for their bars.
        /// </summary>
        internal IHistoryManager HistoryManager => _core?.HistoryManager;

        public IEnumerable<Pair<IInstrument, ITimeFrame>> SecondarySeries => _secondarySeries.Select(s => s.Key).ToArray();

        public void AddInstrument(IInstrument instrument)
        {
            LoadInstrument(instrument, null, null);
        }

        public void RemoveInstrument(IInstrument instrument)
        {
            if (_secondarySeries.RemoveAll(s => s.Key.First == instrument) > 0 && _bars != null)
                SetBars(_historyRequest, _bars);
        }

        public void LoadInstrument(IInstrument instrument, IExternalDataSource dataSource, Color? lineColor)
        {
            if (instrument == null || _historyRequest == null || _secondarySeries.Any(s => s.Key.First == instrument))
                return;
            var serie = new SecondarySerie { Key = new Pair<IInstrument, ITimeFrame>(instrument, _historyRequest.TimeFrame), Color = lineColor ?? Color.DarkOrange };
            _secondarySeries.Add(serie);
            // The serie's loader keeps its bars and puts them against the chart's (SecondaryChartLoader).
            var request = new DatafeedHistoryRequest(_historyRequest) { Instrument = instrument };
            serie.Loader = new SecondaryCharts.SecondaryChartLoader(this, request, null);
            if (dataSource != null)
                serie.Loader.AttachBarStore(dataSource.Store);
            else
                serie.Loader.StartLoading();
            if (_bars != null)
                PaintSecondarySerie(serie);
        }

        private void PaintSecondarySeries()
        {
            foreach (var serie in _secondarySeries)
                PaintSecondarySerie(serie);
        }

        /// <summary>
        /// Shows the serie of the loader once its bars have come, if it is still on the chart.
        /// </summary>
        internal void ShowSecondaryChart(SecondaryCharts.SecondaryChartLoader loader)
        {
            var serie = _secondarySeries.FirstOrDefault(s => s.Loader == loader);
            if (serie != null && _bars != null)
                PaintSecondarySerie(serie);
        }

        /// <summary>
        /// The serie's bars against the chart's, in a panel of their own, as its loader puts them.
        /// </summary>
        private void PaintSecondarySerie(SecondarySerie serie)
        {
            if (!serie.Loader.IsLoaded())
                return;
            var series = serie.Loader.GetSecondaryChart();
            series.GetTag<TagDrawingProperties>(true).Pen = new Pen(serie.Color, 1);
            serie.Loader.Refresh();
            ChartPanel panel = _chart.AddPanel(0.3);
            panel.Objects.Add(series);
            // The secondary chart leaves the vertical scale to the panel's other objects: its prices, not drawn, give it.
            var scale = new DataChart { Period = series.Period };
            for (int i = 0; i < series.Count; i++)
                scale.Add(new TickBar(series.GetDate(i), series.Get(i).Data));
            scale.AddTag(new TagTickHide());
            panel.Objects.Add(scale);
            _chart.Mark2Invalidate(true);
        }
    }
}
