using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart manager plug-in (ICore.ChartManager): creates the chart windows, each showing the bars
    /// of its history request, and keeps the list of open charts.
    /// </summary>
    public sealed class ChartManager : PluginBaseImpl, IChartManager
    {
        internal static readonly Guid PluginId = new Guid("5C1E7A2B-8D3F-4E96-A4B0-27D9F6C31E58");

        private readonly List<IChart> _charts = new List<IChart>();

        public ChartManager()
        {
            _tradingPads = new ChartTradingPads.ChartTradingPadManager(this);
        }

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "ChartManager"; }
        }

        public override string Description
        {
            get { return "Charts of instruments"; }
        }

        public string TemplatesCategory
        {
            get { return "Chart"; }
        }

        public IEnumerable<IChart> AllCharts
        {
            get { return _charts.ToList(); }
        }

        public event EventHandler<EventArgs<IChart>> ChartAdded;
        public event EventHandler<EventArgs<IChart>> ChartRemoved;

        public IChart CreateChart(DatafeedHistoryRequest parameters)
        {
            return CreateChart(parameters, (TemplateItem)null, true);
        }

        public IChart CreateChart(DatafeedHistoryRequest parameters, bool enableBarUpdate)
        {
            return CreateChart(parameters, (TemplateItem)null, enableBarUpdate);
        }

        public IChart CreateChart(DatafeedHistoryRequest parameters, string template)
        {
            return CreateChart(parameters, template, true);
        }

        public IChart CreateChart(DatafeedHistoryRequest parameters, string template, bool enableBarUpdate)
        {
            return CreateChart(parameters, template == null ? null : Core.TemplateManager?.LoadTemplate(TemplatesCategory, template), enableBarUpdate);
        }

        public IChart CreateChart(DatafeedHistoryRequest parameters, TemplateItem template)
        {
            return CreateChart(parameters, template, true);
        }

        /// <summary>
        /// Opens the chart in a document of the main window, with the template applied when one is given.
        /// </summary>
        public IChart CreateChart(DatafeedHistoryRequest parameters, TemplateItem template, bool enableBarUpdate)
        {
            var chart = new CtlChart(Core, parameters, enableBarUpdate);
            if (template != null)
                chart.ApplyTemplate(template);
            _charts.Add(chart);
            RestoreGroupChartDrawings(chart);
            chart.Disposed += (s, e) =>
            {
                _charts.Remove(chart);
                ChartRemoved?.Invoke(this, new EventArgs<IChart>(chart));
            };
            Core.GuiManager?.HostManager?.AddControl(chart, FormatWindowCaption2HistoryRequest(parameters), parameters.Instrument?.ToString());
            // A document still named after its request takes the name of the new one; a renamed one keeps its name.
            chart.HistoryRequestChanged += (s, e) =>
            {
                if (chart.ControlHost != null && e.OldRequest != null && e.NewRequest != null && IsSameWindowCaption(chart.ControlHost.Text, e.OldRequest))
                    chart.ControlHost.Text = FormatWindowCaption2HistoryRequest(e.NewRequest);
            };
            ChartAdded?.Invoke(this, new EventArgs<IChart>(chart));
            return chart;
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            BaseWorkspaceItemState.RegisterType(typeof(ChartManagerWorkspaceItemState));
            TemplateItem.RegisterType(typeof(ChartTemplateItem));
            TemplateItem.RegisterType(typeof(OrdersTemplateItem));
        }

        /// <summary>
        /// The chart templates' category, once every main plug-in (the template manager too) is there; the providers
        /// of the chart analyses, signals and trading setups shared through the community.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Core.TemplateManager?.RegisterTemplateCategory(TemplatesCategory);
            OrdersTemplatesGuiHandler.Init();
            var sharing = Core.ZendaRiaManager?.SharingManager;
            sharing?.RegisterProvider(new SharedAnalysisProviders.AnalysisSharedDataProvider(Core));
            sharing?.RegisterProvider(new ZendaRiaSignals.SignalsDataProvider(Core));
            sharing?.RegisterProvider(new SharedTradesProviders.TradesSharedDataProvider(Core));
        }

        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            var state = new ChartManagerWorkspaceItemState();
            foreach (var chart in _charts.OfType<CtlChart>().Where(c => c.HistoryRequest?.Instrument != null))
                (chart.ChartGroup == null ? state.Charts : state.GroupCharts).Add(new ChartManagerWorkspaceItemState.OpenChart
                {
                    Id = chart.Id,
                    Symbol = chart.HistoryRequest.Instrument.Symbol,
                    Periodicity = chart.HistoryRequest.TimeFrame.Periodicity,
                    PeriodicityValue = (chart.HistoryRequest.TimeFrame as TimeFrame)?.PeriodicityValue ?? 1,
                    BarsCount = chart.HistoryRequest.BarsCount > 0 ? chart.HistoryRequest.BarsCount : chart.Bars?.Count ?? 0,
                    Drawings = chart.GetDrawingsWorkspaceItem(),
                    Indicators = (chart.GetTemplate() as ChartTemplateItem)?.Indicators
                });
            return state;
        }

        /// <summary>
        /// Opens again the charts that were open when the workspace was saved.
        /// </summary>
        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            foreach (var chart in (state as ChartManagerWorkspaceItemState)?.Charts ?? new List<ChartManagerWorkspaceItemState.OpenChart>())
            {
                var instrument = Core.InstrumentManager?.GetInstrument(chart.Symbol);
                if (instrument == null)
                    continue;
                // A chart whose history came back empty was saved with no bar count (the history manager sets its
                // request's to 0); it asks again for the 300 bars a new chart asks for.
                var restored = (CtlChart)CreateChart(new DatafeedHistoryRequest(instrument, new TimeFrame(chart.Periodicity, chart.PeriodicityValue), chart.BarsCount > 0 ? chart.BarsCount : 300));
                restored.Id = chart.Id ?? restored.Id;
                restored.RestoreDrawings(chart.Drawings, chart.TrendLines);
                if (chart.Indicators != null)
                    restored.ApplyTemplatePart(new ChartTemplateItem { Indicators = chart.Indicators }, ChartTemplatePart.Indicators);
            }
            // The groups' charts may stand already or come later (a tab loads its charts when first selected).
            _groupChartDrawings = ((state as ChartManagerWorkspaceItemState)?.GroupCharts ?? new List<ChartManagerWorkspaceItemState.OpenChart>()).ToList();
            foreach (var chart in _charts.OfType<CtlChart>().Where(c => c.ChartGroup != null))
                RestoreGroupChartDrawings(chart);
        }

        private List<ChartManagerWorkspaceItemState.OpenChart> _groupChartDrawings = new List<ChartManagerWorkspaceItemState.OpenChart>();

        /// <summary>
        /// Gives a chart the id and drawings kept for a group's chart of its instrument and time frame, once.
        /// </summary>
        private void RestoreGroupChartDrawings(CtlChart chart)
        {
            var request = chart.HistoryRequest;
            var kept = _groupChartDrawings.FirstOrDefault(c => c.Symbol == request?.Instrument?.Symbol && c.Periodicity == request.TimeFrame.Periodicity
                && c.PeriodicityValue == ((request.TimeFrame as TimeFrame)?.PeriodicityValue ?? 1));
            if (kept == null)
                return;
            _groupChartDrawings.Remove(kept);
            chart.Id = kept.Id ?? chart.Id;
            chart.RestoreDrawings(kept.Drawings, kept.TrendLines);
            if (kept.Indicators != null)
                chart.ApplyTemplatePart(new ChartTemplateItem { Indicators = kept.Indicators }, ChartTemplatePart.Indicators);
        }

        public string FormatWindowCaption2HistoryRequest(DatafeedHistoryRequest request, IDatafeedHistory datafeed = null)
        {
            var caption = request.Instrument?.Symbol + " (" + request.TimeFrame + ")";
            return datafeed == null ? caption : caption + " " + datafeed.Name;
        }

        public bool IsSameWindowCaption(string oldCaption, DatafeedHistoryRequest request)
        {
            return oldCaption == FormatWindowCaption2HistoryRequest(request);
        }

        /// <summary>
        /// Ends the mouse action of every open chart (the drawing templates' editor, after a save).
        /// </summary>
        public void ResetMouseAction()
        {
            foreach (var chart in _charts.OfType<CtlChart>())
                chart.ResetMouseAction();
        }

        /// <summary>
        /// Reloads the bars of every open chart of the instrument.
        /// </summary>
        public void ReloadCharts(IInstrument instrument)
        {
            foreach (var chart in AllCharts.Where(c => Equals(c.HistoryRequest?.Instrument, instrument)))
                chart.ReloadChart();
        }

        /// <summary>
        /// The indicator dialog: the chart's new list of indicators, or null when it is cancelled.
        /// </summary>
        public IEnumerable<IIndicator> ShowEditIndicatorsWindow(IEnumerable<IIndicator> indicators)
        {
            using (var dialog = new FrmEditIndicators(Core.ApiManager, indicators))
                return dialog.ShowDialog(Core.GuiManager?.MainWindow as System.Windows.Forms.IWin32Window) == System.Windows.Forms.DialogResult.OK ? dialog.Indicators : null;
        }

        #region Not in the build yet

        // The strategy dialog, chart groups and action-bar drawings belong to parts of the chart window that stay
        // out of the build (see the project file); the trading pads' registry and the orders templates are in.

        public IEnumerable<IChartTradingPadTemplate> TradingPadTemplates
        {
            get { return _tradingPads.GetTemplates(); }
        }

        private readonly ChartTradingPads.ChartTradingPadManager _tradingPads;

        public IOrdersTemplatesGuiHandler OrdersTemplatesGuiHandler
        {
            get { return _ordersTemplates ?? (_ordersTemplates = new OrdersTemplatesGuiHandler(Core)); }
        }

        private OrdersTemplatesGuiHandler _ordersTemplates;

        /// <summary>
        /// The default pad's template (TradingPadIdentifiers2.DefaultTradingPadId), else the first registered one.
        /// </summary>
        public IChartTradingPadTemplate TradingPadTemplate
        {
            get
            {
                var templates = TradingPadTemplates.ToList();
                return templates.FirstOrDefault(t => t.SubId == TradingPadIdentifiers.TradingPadIdentifiers2.DefaultTradingPadId) ?? templates.FirstOrDefault();
            }
        }


        public bool ShowEditStrategiesWindow(IEnumerable<IStrategy> strategies, bool allowTimeFrame, out IEnumerable<IStrategy> selectedStrategies)
        {
            throw new NotSupportedException();
        }

        public void RegisterTradingPad(ChartTradingPadRegistrationParameters parameters)
        {
            _tradingPads.RegisterTemplate(parameters);
        }

        public void RemoveFromChartGroup(string tabName, Instrument instrument)
        {
            throw new NotSupportedException();
        }

        public void AddToChartGroup(string tabName, Instrument instrument)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ActionBarChartDrawingDesc> GetAllActionBarChartDrawingDescriptions()
        {
            return Enumerable.Empty<ActionBarChartDrawingDesc>();
        }

        #endregion
    }
}
