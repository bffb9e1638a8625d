#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DRASALIA;
using DRASALIA.Tags;
using ValbeZa.API;
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart window: 135's MarketChart filled with the bars that the history manager holds for the
    /// chart's history request. The first-commit CtlChart.cs declares the class with its fields (most of
    /// another generation, unused) and emptied members; the members of IChart that nothing in the build
    /// calls throw NotSupportedException (CtlChart.Unsupported.cs), save the fonts, candle border and back
    /// colour, whose emptied first-commit members stand in CtlChart.cs.
    /// </summary>
    public sealed partial class CtlChart
    {
        private readonly ICore _core;
        private readonly MarketChart _chart;
        private readonly List<IIndicator> _indicators = new List<IIndicator>();
        private DatafeedHistoryRequest _historyRequest;
        private IBarStore _bars;
        private string _templateName;

        public CtlChart(ICore core, DatafeedHistoryRequest request, bool enableBarUpdate)
        {
            _core = core;
            EnableBarUpdate = enableBarUpdate;
            _chart = new MarketChart { Dock = DockStyle.Fill, ChartProperties = this, ContextMenuStrip = Services.CmnChart };
            _chart.MouseDown += OnChartPanelMouseDown;
            _chart.MouseMove += OnChartPanelMouseMove;
            _chart.MouseDoubleClick += OnChartPanelMouseDoubleClick;
            Controls.Add(_chart);
            InitAlerts();
            InitActionBar();
            // The chart's window is made on the thread that makes the chart, so that its bars are shown on that
            // thread, after what the chart manager gives the new chart (its group's drawings), and not beside it.
            CreateHandle();
            HistoryRequest = request;
            _zendaRiaConnector = new ZendaRiaBridge.ZendaRiaConnector(this);
        }

        /// <summary>
        /// Shows on the chart the signals shared through the community for its instrument and time frame.
        /// </summary>
        private readonly ZendaRiaBridge.ZendaRiaConnector _zendaRiaConnector;

        private string _id = Guid.NewGuid().ToString();

        /// <summary>
        /// The chart's id (kept in the workspace); the chart shows the price alerts that name it.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                if (_alertManager != null)
                    _priceAlertTracker.SetAlerts(_alertManager.PriceAlerts.ToList());
            }
        }

        #region IChart

        public IChartGroup ChartGroup { get; set; }
        public DatafeedHistoryRequest HistoryRequestPending { get; private set; }
        public IList<IIndicator> Indicators { get { return _indicators; } }
        public int PanelsCount { get { return _chart.Panels.Count; } }
        public string TemplateCategory { get { return _core?.ChartManager?.TemplatesCategory; } }


        /// <summary>
        /// Setting the request loads its bars from the history manager.
        /// </summary>
        public DatafeedHistoryRequest HistoryRequest
        {
            get { return _historyRequest; }
            set
            {
                var args = new HistoryRequestChangedEventArgs(_historyRequest, value);
                HistoryRequestChanging?.Invoke(this, args);
                SwitchDrawings(_historyRequest?.Instrument as Instrument, value?.Instrument as Instrument);
                // Another time frame's bars are shown from the last one: the scroll position of the old bars may lie past them.
                if (!Equals(_historyRequest?.TimeFrame, value?.TimeFrame))
                    ShiftCols = 0;
                _historyRequest = value;
                Text = value?.Instrument?.Symbol;
                HistoryRequestChanged?.Invoke(this, args);
                ReloadChart();
            }
        }

        /// <summary>
        /// Asks the history manager for the request's bars; they are shown when they come.
        /// </summary>
        public void ReloadChart()
        {
            var request = _historyRequest;
            if (request == null || _core?.HistoryManager == null)
                return;
            HistoryRequestPending = request;
            _core.HistoryManager.GetHistoryAsync(request).ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion || request != _historyRequest)
                    return;
                // The chart shows them on its own thread; a chart whose window is gone shows nothing more.
                if (IsHandleCreated)
                    BeginInvoke((Action)(() => SetBars(request, t.Result)));
            });
        }

        /// <summary>
        /// Shows the bars as candles in the chart's price panel, the last ones in view.
        /// </summary>
        private void SetBars(DatafeedHistoryRequest request, IBarStore bars)
        {
            _bars = bars;
            _timeFrameBars.Clear();
            RecalculateBars();
            // The request stays pending until its bars and what stands on them are on the chart.
            HistoryRequestPending = null;
            OnHistoryLoaded?.Invoke(this, request);
        }

        private ChartPriceLine _priceLine;
        private bool _showPriceLine;

        /// <summary>
        /// Whether the last close stands on the price axis (a chart template's ShowPriceLine).
        /// </summary>
        internal bool ShowPriceLine
        {
            get { return _showPriceLine; }
            set
            {
                _showPriceLine = value;
                PutPriceLine();
            }
        }

        /// <summary>
        /// Puts the price line at the last close on the price panel, or takes it off.
        /// </summary>
        private void PutPriceLine()
        {
            if (_chart.Panels.Count == 0)
                return;
            var panel = _chart.MainPanel;
            if (_priceLine != null)
            {
                _priceLine.RemoveDrawing(panel);
                panel.Objects.Remove(_priceLine);
                _priceLine = null;
            }
            if (_showPriceLine && _bars != null && _bars.Count > 0)
                panel.Objects.Add(_priceLine = new ChartPriceLine(_bars[_bars.Count - 1].Close) { ShowLine = true, ShowPrice = true });
            _chart.Mark2Invalidate(true);
        }

        /// <summary>
        /// The indicators on the chart by the ids that AddIndicator gave them.
        /// </summary>
        private readonly Dictionary<int, IIndicator> _indicatorsById = new Dictionary<int, IIndicator>();
        private int _lastIndicatorId;

        /// <summary>
        /// Puts the indicator on the chart; answers its id, by which it is removed.
        /// </summary>
        public int AddIndicator(IIndicator indicator)
        {
            _indicators.Add(indicator);
            _indicatorsById.Add(++_lastIndicatorId, indicator);
            if (_bars != null)
                PaintIndicator(indicator);
            IndicatorAdded?.Invoke(this, new ChartIndicatorEventArgs(_lastIndicatorId, indicator));
            return _lastIndicatorId;
        }

        /// <summary>
        /// Takes the indicator of the id off the chart, with its plots, its panel and its drawings; the chart's template
        /// no longer holds it. An id of no indicator on the chart does nothing.
        /// </summary>
        public void RemoveIndicator(int indicatorId)
        {
            IIndicator indicator;
            if (!_indicatorsById.TryGetValue(indicatorId, out indicator))
                return;
            _indicatorsById.Remove(indicatorId);
            _indicators.Remove(indicator);
            foreach (var drawing in _drawObjects.Where(d => d.Owner == indicator as IIndicatorStrategy).ToList())
                RemoveDrawObject(drawing);
            RecalculateBars();
            IndicatorRemoved?.Invoke(this, new ChartIndicatorEventArgs(indicatorId, indicator));
        }

        /// <summary>
        /// The chart's mode, as its chart group sets it on its charts.
        /// </summary>
        public ChartMode ChartMode { get; set; }

        /// <summary>
        /// Takes the bar range (days back and end) of another chart's request of the chart's instrument and time frame,
        /// and loads the chart again; a request of another instrument or time frame leaves the chart as it is.
        /// </summary>
        public void SynchronizeHistoryRequest(DatafeedHistoryRequest request)
        {
            if (_historyRequest == null)
                return;
            var synchronized = new DatafeedHistoryRequest(_historyRequest);
            synchronized.SyncBarsRangeParams(request);
            if (!synchronized.Equals(_historyRequest))
                HistoryRequest = synchronized;
        }

        /// <summary>
        /// How the chart shows the profit or loss of a trade: as the preferences say (in amount without them).
        /// </summary>
        public ProfitLossOption GetProfitLossOption(ITradingTrade trade)
        {
            return _core?.PreferenceManager?.ProfitLossOption ?? ProfitLossOption.Amount;
        }

        /// <summary>
        /// Computes the indicator over the chart's bars and adds each of its plots, in the pen and draw style of its output, to the
        /// price panel, or to a panel of its own when the indicator is no overlay (an oscillator).
        /// </summary>
        private void PaintIndicator(IIndicator indicator)
        {
            var api = indicator as IndicatorBase;
            if (api == null)
                return;
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new ValbeZa.API.Bars(_bars));
            api.MultiBars = multiBars;
            // An indicator that keeps its instrument in a property of its own (AvailablePositionSize) gets the chart's.
            if (api.Instrument == null)
                api.Instrument = _bars.Instrument;
            // The other time frames and instruments the indicator asks for (OnBarsRequirements) come from the history
            // manager; the indicator is painted once they are there.
            api.SetUpRequirements();
            foreach (var series in api.UsedBarsSeries)
            {
                var instrument = series.Instrument ?? _bars.Instrument;
                if (multiBars.IsBarsExists(instrument, series.TimeFrame))
                    continue;
                IBarStore bars;
                if (!_timeFrameBars.TryGetValue(Tuple.Create(instrument, series.TimeFrame), out bars))
                {
                    LoadTimeFrameBars(instrument, series.TimeFrame, indicator);
                    return;
                }
                if (bars != null)
                    multiBars.AddBars(new ValbeZa.API.Bars(bars));
            }
            // The indicator's drawings (arrows, lines, texts) stand on the price panel, or on the indicator's own
            // panel when it adds them there.
            api.SetChart(this, 0);
            api.Update();
            ChartPanel panel = api.IsOverlay ? _chart.MainPanel : _chart.AddPanel(0.3);
            if (!api.IsOverlay && !api.IsAddDrawingsToPricePanel)
                MoveDrawObjects(api, _chart.Panels.IndexOf(panel));
            var plots = new List<DataChart>();
            for (int i = 0; i < api.Outputs.Count; i++)
            {
                var output = api.Outputs[i];
                var descriptor = api.OutputDescriptors[i];
                var style = descriptor.OutputSerieDrawStyle;
                var plot = new DataChart { Period = _chart.MasterDataChart.Period };
                for (int c = 0; c < _bars.Count; c++)
                {
                    var bar = new TickBar(_bars[c].Timestamp, output.IsElementVisibleByIndex(c) ? output.GetByIndex(c) : double.NaN);
                    var color = output.GetElementColorByIndex(c);
                    if (!color.IsEmpty)
                        bar.AddTag(new TagDrawingProperties(new Pen(color, descriptor.Pen?.Width ?? 1)));
                    plot.Add(bar);
                    // Triangles are marks at the values that are set.
                    if ((style == OutputSerieDrawStyle.TriangleUp || style == OutputSerieDrawStyle.TriangleDown) && !double.IsNaN(bar.Value))
                    {
                        var mark = style == OutputSerieDrawStyle.TriangleUp ? (ChartDrawingOne)new ChartTriangleUp(bar.Date, bar.Value) : new ChartTriangleDown(bar.Date, bar.Value);
                        mark.AddTag(new TagDrawingProperties(null, new SolidBrush(color.IsEmpty ? descriptor.PlotColor : color)));
                        AddPanelObject(mark, panel, ZOrderLevel.Standart);
                    }
                }
                plot.AddTag(new TagDrawingProperties(descriptor.Pen));
                var look = Appearance(style);
                if (look != null)
                    plot.AddTag(look);
                plots.Add(plot);
            }
            // A region indicator's bands are filled in each colour that is set, the area between its outer bands under
            // the two halves.
            var region = indicator as IRegionIndicator;
            if (region != null)
            {
                FillRegion(panel, plots[region.UpperIndex], plots[region.LowerIndex], region.UpperLowerBandsColor, region.Transparency);
                FillRegion(panel, plots[region.UpperIndex], plots[region.MiddleIndex], region.UpperMiddleBandsColor, region.Transparency);
                FillRegion(panel, plots[region.MiddleIndex], plots[region.LowerIndex], region.LowerMiddleBandsColor, region.Transparency);
            }
            // The plots stand over the bars and the fills, and under the drawings.
            foreach (var plot in plots)
                AddPanelObject(plot, panel, ZOrderLevel.Standart);
            if (IndicatorPaintObject.PaintsItself(api))
                AddPanelObject(new IndicatorPaintObject(api), panel, ZOrderLevel.Standart);
        }

        /// <summary>
        /// Fills the area between two plots in the colour at the alpha (0..255); a colour left empty fills nothing.
        /// </summary>
        private void FillRegion(ChartPanel panel, DataChart border, DataChart border2, Color color, int alpha)
        {
            if (color.IsEmpty)
                return;
            var fill = new RegionDataIndicator { Source = border, Source2 = border2, Behavior = RegionDataIndicatorBehavior.Default };
            fill.AddTag(new TagDrawingProperties(new SolidBrush(Color.FromArgb(alpha, color))));
            AddPanelObject(fill, panel, ZOrderLevel.Standart);
        }

        private readonly Dictionary<Tuple<IInstrument, ITimeFrame>, IBarStore> _timeFrameBars = new Dictionary<Tuple<IInstrument, ITimeFrame>, IBarStore>();

        /// <summary>
        /// Asks the history manager for an instrument (the chart's or another) in a time frame over the chart's range,
        /// then paints the indicator.
        /// </summary>
        private void LoadTimeFrameBars(IInstrument instrument, ITimeFrame timeFrame, IIndicator indicator)
        {
            var key = Tuple.Create(instrument, timeFrame);
            if (_historyRequest == null || _core?.HistoryManager == null)
            {
                _timeFrameBars[key] = null;
                PaintIndicator(indicator);
                return;
            }
            var chartInstrument = _historyRequest.Instrument;
            var request = new DatafeedHistoryRequest(_historyRequest) { Instrument = instrument, TimeFrame = timeFrame };
            _core.HistoryManager.GetHistoryAsync(request).ContinueWith(t =>
            {
                Action paint = () =>
                {
                    if (chartInstrument != _historyRequest?.Instrument || !_indicators.Contains(indicator))
                        return;
                    _timeFrameBars[key] = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                    PaintIndicator(indicator);
                };
                if (IsHandleCreated)
                    BeginInvoke(paint);
                else
                    paint();
            });
        }

        /// <summary>
        /// The chart's tick appearance for an output's draw style; none (a line) for a line.
        /// </summary>
        private static TagTickAppearance Appearance(OutputSerieDrawStyle style)
        {
            switch (style)
            {
                case OutputSerieDrawStyle.Bar: return new TagTickAppearanceBar();
                case OutputSerieDrawStyle.Block: return new TagTickAppearanceBlock();
                case OutputSerieDrawStyle.Cross: return new TagTickAppearanceCross();
                case OutputSerieDrawStyle.Dot:
                case OutputSerieDrawStyle.Circles: return new TagTickAppearanceDot();
                case OutputSerieDrawStyle.Hash: return new TagTickAppearanceHash();
                case OutputSerieDrawStyle.HLine: return new TagTickAppearanceHLine();
                case OutputSerieDrawStyle.Square: return new TagTickAppearanceSquare();
                case OutputSerieDrawStyle.TriangleUp:
                case OutputSerieDrawStyle.TriangleDown: return new TagTickHide();
                default: return null;
            }
        }

        public int ZoomFactor { get { return (int)Math.Round(ShowCols); } }

        /// <summary>
        /// Shows the given number of bars across the chart.
        /// </summary>
        public void Zoom(int zoomFactor)
        {
            ShowCols = Math.Max(MinShowCols, zoomFactor);
            _chart.Invalidate();
        }

        /// <summary>
        /// The time of the bar at the index, or none without bars.
        /// </summary>
        private DateTime BarTime(int index)
        {
            return _bars != null && index >= 0 && index < _bars.Count ? _bars[index].Timestamp : default(DateTime);
        }

        #endregion

        #region IWorkspaceItem, ITemplatable


        #endregion

        #region IMarketChartInstrumentPropertiesProvider

        public double PointValue { get { return 1; } }
        public int Digits { get { return 2; } }
        public double ShowCols { get; set; } = 80;
        public double ShiftCols { get; set; }
        public double StartCol { get; set; }
        public double MinShowCols { get { return 3; } }
        public int TicksForVisibleColumns { get; set; }
        public DateTime EndDateInUtc { get; set; }
        public void ScrollChartToDate(DateTime date) { }
        public bool AntiAliasing { get; set; }
        public bool SelectionMode { get; set; }
        public bool ShowSessionBreak { get { return false; } }
        public bool ShouldShowEmptySessions { get { return false; } }
        public bool AutoscalePricePanel { get { return true; } }
        public string Symbol { get { return _historyRequest?.Instrument?.Symbol; } set { } }
        public DatafeedHistoryPeriodicity IntervalType { get { return _historyRequest?.TimeFrame?.Periodicity ?? DatafeedHistoryPeriodicity.Day; } set { } }
        public int IntervalWidth { get; set; }
        public ChartDataSerie BaseDataSerie { get; } = new ChartDataSerie();
        public ChartDataSerie DefaultDataSerie { get { return BaseDataSerie; } }
        public IChartDataSeriesProvider DataSeriesProvider { get { return null; } }
        public double ReversalTick { get; set; }
        public double KagiBarTickStep { get; set; }
        public double KagiBarReferencePrice { get; set; }
        public int KagiBarReversalAmountType { get; set; }
        public double KagiBarReversalAmount { get; set; }
        public int LineBreakRange { get; set; }
        public event EventHandler InstrumentPropertiesSaving;
        public void FireChartSettingsChangedByUserEvent() { InstrumentPropertiesSaving?.Invoke(this, EventArgs.Empty); }

        #endregion
    }
}
