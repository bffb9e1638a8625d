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
            public IBarStore Bars;
        }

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
            if (dataSource != null)
            {
                ShowSecondarySerie(serie, dataSource.Store);
                return;
            }
            var request = new DatafeedHistoryRequest(_historyRequest) { Instrument = instrument };
            _core.HistoryManager.GetHistoryAsync(request).ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion)
                    return;
                if (IsHandleCreated)
                    BeginInvoke((Action)(() => ShowSecondarySerie(serie, t.Result)));
                else
                    ShowSecondarySerie(serie, t.Result);
            });
        }

        private void ShowSecondarySerie(SecondarySerie serie, IBarStore bars)
        {
            if (!_secondarySeries.Contains(serie))
                return;
            serie.Bars = bars;
            if (_bars != null)
                PaintSecondarySerie(serie);
        }

        private void PaintSecondarySeries()
        {
            foreach (var serie in _secondarySeries.Where(s => s.Bars != null))
                PaintSecondarySerie(serie);
        }

        /// <summary>
        /// The serie's close at each of the chart's bars (none where the instrument has no bar at that time).
        /// </summary>
        private void PaintSecondarySerie(SecondarySerie serie)
        {
            var closes = new Dictionary<DateTime, double>();
            foreach (var bar in serie.Bars)
                closes[bar.Timestamp] = bar.Close;
            var line = new DataChart { Period = _chart.MasterDataChart.Period };
            line.AddTag(new TagDrawingProperties(new Pen(serie.Color, 1)));
            foreach (var bar in _bars)
            {
                double close;
                line.Add(new TickBar(bar.Timestamp, closes.TryGetValue(bar.Timestamp, out close) ? close : double.NaN));
            }
            _chart.AddPanel(0.3).Objects.Add(line);
            _chart.Mark2Invalidate(true);
        }
    }
}
