#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using DRASALIA.Tags;
using Nevron.UI.WinForm.Controls;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's menu (the context menu that SingletonServicesControl holds for every chart): the indicator
    /// dialog, the trend-line drawing tool, the trade markers.
    /// </summary>
    public sealed partial class CtlChart
    {
        private static SingletonServicesControl _services;
        private ChartDrawingObjects _drawingObjects;
        private readonly ChartDrawings _drawingsOfInstruments = new ChartDrawings();
        private readonly List<IChartPanelObject> _tradeMarkers = new List<IChartPanelObject>();
        private ChartTradeMarkersViewMode _tradeMarkersViewMode = ChartTradeMarkersViewMode.Hidden;

        /// <summary>
        /// The menu and toolbar commands that all charts share, created with the first chart.
        /// </summary>
        internal static SingletonServicesControl Services
        {
            get { return _services ?? (_services = new SingletonServicesControl()); }
        }

        /// <summary>
        /// The drawings the user put on the chart, kept with the workspace.
        /// </summary>
        internal ChartDrawingObjects DrawingObjects
        {
            get { return _drawingObjects ?? (_drawingObjects = new ChartDrawingObjects(_chart)); }
        }

        /// <summary>
        /// Runs a command of the chart's menu; argument is the name of the template that the command works on.
        /// </summary>
        internal void ExecuteCommand(string command, string argument)
        {
            switch (command)
            {
                case nameof(SingletonServicesControl.cmdReloadChart):
                    ReloadChart();
                    break;
                case nameof(SingletonServicesControl.cmdQuickTraderProperties):
                    OpenQuickTraderSettings();
                    break;
                case nameof(SingletonServicesControl.cmdCandleProperties):
                    ShowChartProperties();
                    break;
                case nameof(SingletonServicesControl.cmdDrawingProperties) when _menuDrawing != null:
                    ShowProperties("Drawing", _menuDrawing);
                    break;
                case nameof(SingletonServicesControl.cmdIndicators):
                    var chosen = _core.ChartManager.ShowEditIndicatorsWindow(_indicators.ToList());
                    if (chosen != null)
                        SetIndicators(chosen);
                    break;
                case nameof(SingletonServicesControl.cmdAddPriceAlert):
                    AddPriceAlert(_menuPrice);
                    break;
                case nameof(SingletonServicesControl.cmdOrdersTemplatesCreate):
                    _core.ChartManager.OrdersTemplatesGuiHandler.ProcessCreate(this, WorkingOrders(), _priceAlertTracker.Alerts);
                    break;
                case nameof(SingletonServicesControl.cmdOrdersTemplatesDelete):
                    _core.ChartManager.OrdersTemplatesGuiHandler.ProcessDelete(this);
                    break;
                case nameof(SingletonServicesControl.cmdOrdersTemplates):
                    _core.ChartManager.OrdersTemplatesGuiHandler.ProcessApply(this, argument);
                    break;
                case nameof(SingletonServicesControl.cmdShareChartAnalysisToZendaRia):
                    _core.SnManager?.ZendaRia?.Post(FindForm(), ((IChart)this).GetChartPostWithAnalytics(false), true);
                    break;
                case nameof(SingletonServicesControl.cmdShareChartOrdersSetupToZendaRia):
                    _core.SnManager?.ZendaRia?.Post(FindForm(), ((IChart)this).GetChartPostWithOrdersSetup(false), true);
                    break;
                case nameof(SingletonServicesControl.cmdRemoveAllObjects):
                    DrawingObjects.Clear();
                    break;
                case nameof(SingletonServicesControl.cmdTemplateLoad):
                    ApplyTemplate(_core.TemplateManager.LoadTemplate(TemplateCategory, argument));
                    break;
                case nameof(SingletonServicesControl.cmdTemplateSave) when !string.IsNullOrEmpty(_templateName):
                    SaveTemplate(_templateName);
                    break;
                case nameof(SingletonServicesControl.cmdTemplateSave):
                case nameof(SingletonServicesControl.cmdTemplateSaveAs):
                    NInputDialog.ShowInputDialog("Please enter template name:", "Save As ...", _templateName ?? string.Empty, "OK", "Cancel");
                    var dialog = NInputDialog.LastInputDialog;
                    dialog.Closed += (s, e) =>
                    {
                        if (dialog.DialogResult != ResultButton.OK)
                            return;
                        // A name the template manager refuses keeps the dialog open.
                        e.CancelClosing = !_core.TemplateManager.IsValidName(dialog.CommandItem.Text.Trim());
                        if (!e.CancelClosing)
                            SaveTemplate(dialog.CommandItem.Text.Trim());
                    };
                    break;
                case nameof(SingletonServicesControl.cmdTemplateRemove):
                    _core.TemplateManager.DeleteTemplate(TemplateCategory, argument);
                    if (argument == _templateName)
                        _templateName = null;
                    break;
                case nameof(SingletonServicesControl.cmdShowEntryExitMarkers):
                    TradeMarkersViewMode = _tradeMarkersViewMode ^ ChartTradeMarkersViewMode.Trades;
                    break;
                case nameof(SingletonServicesControl.cmdShowTradeLines):
                    TradeMarkersViewMode = _tradeMarkersViewMode ^ ChartTradeMarkersViewMode.TradesLines;
                    break;
                default:
                    // The drawing tools: a drawing of the command's type in drawing mode, drawn with the mouse.
                    var tool = Services.DrawingCommands.FirstOrDefault(c => c.menuItem.Name == command);
                    if (tool.type != null)
                        AddDrawing((IChartDrawing)Activator.CreateInstance(tool.type, new object[] { true }));
                    break;
            }
        }

        /// <summary>
        /// The chart's posts for the social networks: the picture the chart draws, with its drawings as the shared
        /// analysis, or with the working orders (and their trading setup) for an orders setup.
        /// </summary>
        SocialNetworkPost IChart.GetChartPost(bool? forChartGroup) => _core.SnManager.PostCreator.GetPostForChart(this, null, true, forChartGroup);
        SocialNetworkPost IChart.GetChartPostWithAnalytics(bool? forChartGroup)
        {
            var post = _core.SnManager.PostCreator.GetPostForChart(this, null, true, forChartGroup);
            post.Document = new ZendaRia.SharedContentModels.AnalysisSharedContent(this);
            return post;
        }
        SocialNetworkPost IChart.GetChartPostWithOrdersSetup(bool? forChartGroup)
        {
            var orders = WorkingOrders().ToList();
            var post = _core.SnManager.PostCreator.GetPostForChart(this, orders, true, forChartGroup);
            post.Document = new ZendaRia.SharedContentModels.TradingSetupSharedContent(Instrument, TimeFrame, orders, null);
            return post;
        }

        /// <summary>
        /// Shows the chart's state in the shared menu as it opens over the chart.
        /// </summary>
        private IChartDrawing _menuDrawing;

        /// <summary>
        /// The chart's parameters and candle properties (CtlChartParametersAndCandleProperties) in a dialog over the
        /// chart; OK applies the candle colours and, when the time frame or days back changed, loads the chart again.
        /// </summary>
        private void ShowChartProperties()
        {
            using (var properties = new Settings.CtlChartParametersAndCandleProperties(IntervalType, this) { Dock = DockStyle.Fill })
            using (var form = new Form { Text = properties.GetTitle(), StartPosition = FormStartPosition.CenterParent, Size = new Size(360, 420), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                form.Controls.Add(properties);
                if (form.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                ApplyChartProperties(properties);
            }
        }

        internal void ApplyChartProperties(Settings.CtlChartParametersAndCandleProperties properties)
        {
            var template = properties.chartSettings.Template;
            if (template != null)
            {
                UpColor = template.UpTickColor;
                DownColor = template.DownTickColor;
            }
            var request = properties.HistoryRequest;
            if (request != null && !request.Equals(HistoryRequest))
                HistoryRequest = request;
        }

        /// <summary>
        /// The object's properties in a dialog over the chart; they apply as they are changed, and the chart is
        /// painted again.
        /// </summary>
        private void ShowProperties(string title, object target)
        {
            using (var form = new Form { Text = title, StartPosition = FormStartPosition.CenterParent, Size = new Size(320, 400), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
                grid.SelectedObject = target;
                grid.PropertyValueChanged += (s, e) =>
                {
                    _chart.Mark2Invalidate(true);
                    _chart.Invalidate();
                };
                form.Controls.Add(grid);
                form.ShowDialog(FindForm());
            }
        }

        internal void UpdateMenu(SingletonServicesControl services)
        {
            // Load and Remove list the saved chart templates.
            var templates = _core?.TemplateManager?.GetTemplates(TemplateCategory).ToList() ?? new List<string>();
            foreach (var list in new[] { services.cmdTemplateLoad, services.cmdTemplateRemove })
            {
                list.DropDownItems.Clear();
                foreach (var name in templates)
                    list.DropDownItems.Add(new ToolStripMenuItem(name) { Name = name, Checked = name == _templateName });
                list.Enabled = templates.Count > 0;
            }
            KeepMenuPrice();
            // Drawing properties are those of the drawing the menu opens on (or the one selected).
            _menuDrawing = _chart.MouseHoverObject as IChartDrawing ?? _chart.SelectedObject as IChartDrawing;
            services.cmdDrawingProperties.Enabled = _menuDrawing != null;
            _toolTips.HandleMouseMove(-1, -1);
            // Orders templates lists the templates after Create and Delete; one clicked is applied on the chart.
            var ordersTemplates = services.cmdOrdersTemplates.DropDownItems;
            while (ordersTemplates.Count > 3)
                ordersTemplates.RemoveAt(3);
            foreach (var name in _core?.ChartManager?.OrdersTemplatesGuiHandler?.GetTemplates() ?? Enumerable.Empty<string>())
            {
                var template = name;
                ordersTemplates.Add(new ToolStripMenuItem(name, null, (s, e) => ExecuteCommand(nameof(SingletonServicesControl.cmdOrdersTemplates), template)) { Name = name });
            }
            // The registered trading pads: one clicked shows its pad beside the chart, or hides it; a pad whose
            // provider's licence check refuses is greyed out.
            var items = services.CmnChart.Items;
            int padIndex = items.IndexOf(services.cmdTradingPadsStartDelimiter);
            while (items[padIndex + 1] != services.cmdTradingPadsEndDelimiter)
                items.RemoveAt(padIndex + 1);
            var pads = _core?.ChartManager?.TradingPadTemplates?.ToList() ?? new List<IChartTradingPadTemplate>();
            foreach (var pad in pads)
                items.Insert(++padIndex, new ToolStripMenuItem(pad.Parameters.Name, null, (s, e) => ShowHideTradingPanel(pad)) { Name = pad.Parameters.Name, Enabled = pad.Provider.CheckLicense() });
            services.cmdTradingPadsStartDelimiter.Available = pads.Count > 0;
            services.cmdShowEntryExitMarkers.Checked = (_tradeMarkersViewMode & ChartTradeMarkersViewMode.Trades) != 0;
            services.cmdShowTradeLines.Checked = (_tradeMarkersViewMode & ChartTradeMarkersViewMode.TradesLines) != 0;
            // A chart of a group ends the menu with the group's item (its templates, print).
            foreach (var old in services.CmnChart.Items.OfType<ToolStripMenuItem>().Where(item => item.Name == nameof(ChartGroup)).ToList())
            {
                services.CmnChart.Items.Remove(old);
                (old.Tag as IChartGroup)?.ReleaseChartGroupMenuItem(old);
            }
            var groupItem = ChartGroup?.CreateChartGroupMenuItem(this);
            if (groupItem != null)
            {
                groupItem.Name = nameof(ChartGroup);
                groupItem.Tag = ChartGroup;
                services.CmnChart.Items.Add(groupItem);
            }
        }

        /// <summary>
        /// Saves the chart as the chart template of the given name, which becomes the chart's template.
        /// </summary>
        private void SaveTemplate(string name)
        {
            var template = GetTemplate();
            template.Name = _templateName = name;
            _core.TemplateManager.SaveTemplate(TemplateCategory, name, template);
        }

        /// <summary>
        /// Puts the given indicators on the chart in place of the ones it has, and paints them again; the drawings of
        /// those it had go with them (the ones kept draw theirs again).
        /// </summary>
        private void SetIndicators(IEnumerable<IIndicator> indicators)
        {
            var list = indicators.ToList();
            foreach (var drawing in _drawObjects.Where(d => _indicators.Any(i => d.Owner == i as IIndicatorStrategy)).ToList())
                RemoveDrawObject(drawing);
            _indicators.Clear();
            _indicatorsById.Clear();
            RecalculateBars();
            foreach (var indicator in list)
                AddIndicator(indicator);
        }

        /// <summary>
        /// Puts a drawing on the price panel; one made in drawing mode takes its points from the mouse.
        /// </summary>
        internal void AddDrawing(IChartDrawing drawing)
        {
            DrawingObjects.AddFinishedDrawing(drawing);
        }

        /// <summary>
        /// Ends the chart's mouse action: no object keeps the mouse.
        /// </summary>
        internal void ResetMouseAction()
        {
            _chart.MouseCaptureObject = null;
            _chart.MouseCapturePanel = null;
        }

        /// <summary>
        /// When the chart shows another instrument: keeps the drawings of the one it showed, and draws those the
        /// new one had.
        /// </summary>
        private void SwitchDrawings(Instrument from, Instrument to)
        {
            if (from == null || Equals(from, to))
                return;
            _drawingsOfInstruments.InsertDrawings(DrawingObjects.GetDrawingsForInstrument(from));
            DrawingObjects.Clear();
            _drawingsOfInstruments.GetDrawings(to)?.DrawToChart(this);
        }

        /// <summary>
        /// The chart's drawings as the workspace keeps them: the workspace items of the chart's instrument.
        /// </summary>
        internal NewChartDrawingsForInstrumentWorkspaceItem GetDrawingsWorkspaceItem()
        {
            return DrawingObjects.GetDrawingsForInstrument(Instrument).GetChartDrawingsForInstrumentWorkspaceItem();
        }

        /// <summary>
        /// Draws again the drawings the workspace kept: its items, and the trend lines that older workspaces kept
        /// as point pairs.
        /// </summary>
        internal void RestoreDrawings(NewChartDrawingsForInstrumentWorkspaceItem drawings, IList<DrawingPoint> points)
        {
            if (drawings != null)
                new ChartDrawingsForInstrument(drawings, _core).DrawToChart(this);
            for (int i = 0; points != null && i + 1 < points.Count; i += 2)
                AddDrawing(new ChartTrendLine(points[i].Time, points[i].Price, points[i + 1].Time, points[i + 1].Price));
        }

        /// <summary>
        /// Marks the trades of the chart's instrument: an arrow at each entry (up for a long, down for a short) and
        /// at each exit, and with the trade lines a line from the entry to the exit (or to the last bar while open).
        /// </summary>
        private void PaintTradeMarkers()
        {
            if (_chart.Panels.Count == 0 || _bars == null || _bars.Count == 0)
                return;
            var panel = _chart.MainPanel;
            foreach (var marker in _tradeMarkers)
                panel.Objects.Remove(marker);
            _tradeMarkers.Clear();
            var trades = _core?.TradingManager?.GetOpenedTradesForInstrumentAndRelated(Instrument) ?? Enumerable.Empty<ITradingTrade>();
            foreach (var trade in trades.Where(t => Equals(t.Instrument, Instrument)))
            {
                bool closed = trade.ExitPrice > 0;
                var exitTime = closed ? trade.LastChangeDateTime : _bars[_bars.Count - 1].Timestamp;
                var exitPrice = closed ? trade.ExitPrice : _bars[_bars.Count - 1].Close;
                if ((_tradeMarkersViewMode & ChartTradeMarkersViewMode.Trades) != 0)
                {
                    bool isLong = trade.Type == PositionType.Long;
                    _tradeMarkers.Add(new ChartSignal(trade.CreatedDateTime, trade.EntryPrice, isLong ? ChartSignalType.ArrowUp : ChartSignalType.ArrowDown) { Color = isLong ? Color.Green : Color.Red });
                    if (closed)
                        _tradeMarkers.Add(new ChartSignal(exitTime, exitPrice, isLong ? ChartSignalType.ArrowDown : ChartSignalType.ArrowUp) { Color = Color.Blue });
                }
                if ((_tradeMarkersViewMode & ChartTradeMarkersViewMode.TradesLines) != 0)
                {
                    var line = new ChartTrendLine(trade.CreatedDateTime, trade.EntryPrice, exitTime, exitPrice);
                    line.AddTag(new TagDrawingProperties(new Pen(trade.ProfitLoss >= 0 ? Color.Green : Color.Red, 1)));
                    _tradeMarkers.Add(line);
                }
            }
            foreach (var marker in _tradeMarkers)
            {
                // A trade's markers show where it was, so the mouse doesn't move them.
                ((Taggable)marker).IsLocked = true;
                panel.Objects.Add(marker);
            }
            _chart.Mark2Invalidate(true);
        }
    }
}
