using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Controls;
using ValbeZa.ChartManager.Settings;
using ValbeZa.ChartManager.ActionBar;

namespace ValbeZa.ChartManager
{
    public sealed partial class CtlChart : AlroniaBaseUserControl, IChart, IPluginResource, IWorkspaceItem, IControl, IDisposable, ITemplatable, IInstrumentHolder, DRASALIA.IMarketChartInstrumentPropertiesProvider
    {
        #region Layout

        internal void InitializeChartLayout()
        {

        }

        private void ReleaseChartResources()
        {

        }

        internal void RefreshPanels2()
        {

        }

        internal void UpdateCursorState()
        {

        }

        internal void ResetZoom2()
        {

        }

        private void UnsubscribeChartEvents()
        {

        }

        /// <summary>
        /// Leaves HasMorePages at its default of false, so printing ends after one page.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {

        }

        internal void ClearBars()
        {

        }

        #endregion

        #region Public Properties

        private bool _copyrightWatermark = true;

        /// <summary>
        /// Whether the chart's picture carries the watermark; on by default.
        /// </summary>
        public bool CopyrightWatermark
        {
            get { return _copyrightWatermark; }
            set { _copyrightWatermark = value; }
        }

        /// <summary>
        /// Always reads as null and ignores assignment, so code that reads it must treat a missing
        /// brand as the normal case.
        /// </summary>
        public ConnectionBrandDescription ConnectionBrandCenterWatermark
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Same contract as the center watermark: reads are always null and writes are dropped.
        /// </summary>
        public ConnectionBrandDescription ConnectionBrandBottomLogo
        {
            get { return null; }
            set { }
        }

        #endregion

        #region Get Image

        /// <summary>
        /// The predicate is never invoked here, so passing null does not throw.
        /// </summary>
        void RemoveWatersigns(Func<DRASALIA.ChartWatersign, bool> checkAv)
        {

        }

        /// <summary>
        /// Returns null for every location, including ones that have a brand assigned through the
        /// properties above.
        /// </summary>
        private ConnectionBrandDescription GetBrandAt(BrandLocation location)
        {
            return null;
        }

        /// <summary>
        /// The result starts as null and is never reassigned, so the predicate is never called and
        /// no watersign is ever found.
        /// </summary>
        DRASALIA.ChartWatersign FindWatersign(Func<DRASALIA.ChartWatersign, bool> checkAv)
        {
            DRASALIA.ChartWatersign result = null;

            return result;
        }

        /// <summary>
        /// The chart's picture at the window's size, on white when asked.
        /// </summary>
        public Image Draw2Image(bool drawWatermark, bool drawWhiteBackground)
        {
            _chart.Size = ClientSize;
            return _chart.Draw2Image(drawWhiteBackground);
        }

        #endregion

        #region Bitmap

        /// <summary>
        /// Writes the chart's picture, on a white background, to the file (PNG).
        /// </summary>
        public void SaveChart(string fileName)
        {
            using (Image image = Draw2Image(true, true))
                image.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        #endregion

        #region Chart Commands

        private void ApplyTemplate2()
        {

        }

        internal void SetupHotkeys()
        {

        }

        internal void CloseTradingPanels()
        {

        }

        internal void StartTimers()
        {

        }

        internal void StopTimers()
        {

        }

        internal void HideCrosshair()
        {

        }

        internal void ShowCrosshair()
        {

        }

        internal void LockScrolling()
        {

        }

        internal void UnlockScrolling()
        {

        }

        internal void InvalidateCharts2()
        {

        }

        internal void RedrawPanels2()
        {

        }

        internal void SyncInstruments()
        {

        }

        internal void ReloadData()
        {

        }

        internal void ClearDrawings2()
        {

        }

        internal void ResetIndicators2()
        {

        }

        internal void SaveWorkspace()
        {

        }

        internal void LoadWorkspace()
        {

        }

        internal void ApplyColors()
        {

        }

        internal void ApplyFonts()
        {

        }

        internal void ApplyLayoutSettings()
        {

        }

        internal void ExportData()
        {

        }

        internal void ImportData()
        {

        }

        internal void ShowTooltip()
        {

        }

        internal void HideTooltip()
        {

        }

        internal void FocusChart()
        {

        }

        internal void MaximizeChart()
        {

        }

        internal void RestoreChart()
        {

        }

        internal void ZoomIn2()
        {

        }

        internal void ZoomOut()
        {

        }

        internal void FitToScreen()
        {

        }

        internal void PanLeft()
        {

        }

        internal void PanRight()
        {

        }

        internal void EnableAutoScroll2()
        {

        }

        internal void DisableAutoScroll()
        {

        }

        private void HandleError(Exception exception)
        {

        }

        #endregion

        #region ShowHide Trading Panel

        /// <summary>
        /// Applies the trading pad template, then shows or hides the pad as the overload without arguments.
        /// </summary>
        public void ShowHideTradingPanel(IChartTradingPadTemplate template)
        {
            ApplyTradingPadTemplate(template);
            ShowHideTradingPanel();
        }

        /// <summary>
        /// Shows the chart's trading pad when it is hidden, hides it when it is shown.
        /// </summary>
        public void ShowHideTradingPanel()
        {
            var control = _tradingPad as Control;
            if (control != null)
                control.Visible = !control.Visible;
        }

        #endregion

        #region Panel Events

        private void OnPanelResized2(object sender, EventArgs e)
        {

        }

        private void OnPanelClosed2(object sender, EventArgs e)
        {

        }

        private void OnSettingsChanged3(object sender, EventArgs e)
        {

        }

        private void OnThemeChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Status

        internal void SetTitle(string title)
        {

        }

        internal void SetSubtitle(string subtitle)
        {

        }

        internal void UpdatePriceScale()
        {

        }

        internal void UpdateTimeScale()
        {

        }

        /// <summary>
        /// Always true, so code waiting on this check proceeds at once, even before bars are
        /// loaded.
        /// </summary>
        internal bool IsChartReady()
        {
            return true;
        }

        internal void ShowLoading()
        {

        }

        internal void HideLoading()
        {

        }

        internal void RefreshQuotes()
        {

        }

        internal void StartRealtime()
        {

        }

        internal void StopRealtime()
        {

        }

        internal void CollapseOrderBook()
        {

        }

        internal void ExpandOrderBook()
        {

        }

        /// <summary>
        /// The trading manager can trade the chart's instrument (an account of a connected broker holds it).
        /// </summary>
        internal bool CanTrade()
        {
            var trading = _core?.TradingManager;
            return trading != null && Instrument != null && trading.CanTrade(Instrument);
        }

        internal void ShowMessage(string message)
        {

        }

        private void LogMessage(string message)
        {

        }

        private void ShowWarning(string message)
        {

        }

        private void AttachStrategy(IRunningStrategy strategy)
        {

        }

        internal void OpenChartSettings()
        {

        }

        internal void CloseChartSettings()
        {

        }

        internal void UpdateOrderMarkers()
        {

        }

        internal void ClearOrderMarkers()
        {

        }

        internal void AddPositionLine()
        {

        }

        internal void RemovePositionLine()
        {

        }

        private void SetCursorType(CursorType cursorType)
        {

        }

        private void SetGridVisible(bool visible)
        {

        }

        private void SetScaleVisible(bool visible)
        {

        }

        #endregion

        #region Trading Panel Events

        private void OnTradingPanelShown(object sender, EventArgs e)
        {

        }

        private void OnTradingPanelHidden(object sender, EventArgs e)
        {

        }

        private void OnQuickTradeClicked(object sender, EventArgs e)
        {

        }

        internal void ResetPanelLayout()
        {

        }

        private void SetPriceLevel(double price)
        {

        }

        internal void RecalculateIndicators()
        {

        }

        private void UpdatePanelPrice(double price, DRASALIA.ChartPanel panel)
        {

        }

        #endregion

        #region MarketChart Handles

        private void MarketChart_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        private void MarketChart_ControlRemoved(object sender, ControlEventArgs e)
        {

        }

        /// <summary>
        /// Both flags are ignored, so replay and failed loads get the same handling as live
        /// successful loads.
        /// </summary>
        private void ApplyDisplayOptions(bool hasBeenSuccessefull, bool isReplay)
        {

        }

        #endregion

        #region Autoscale panel

        /// <summary>
        /// Fits every panel's price range to what stands on it in the visible bars; answers whether the chart has
        /// panels to fit.
        /// </summary>
        public bool AutoScaleChart(bool growOnly)
        {
            for (int i = 0; i < _chart.Panels.Count; i++)
                AutoScalePanel(i, growOnly);
            return _chart.Panels.Count > 0;
        }

        /// <summary>
        /// Fits the panel's price range to what stands on it in the visible bars (an index of no panel does
        /// nothing).
        /// </summary>
        public void AutoScalePanel(int pnl, bool growOnly)
        {
            if (pnl < 0 || pnl >= _chart.Panels.Count)
                return;
            _chart.Panels[pnl].ScaleToObjects();
            MarkAsInvalidate();
        }

        #endregion

        #region Events

        private void OnInstrumentChanged2(object sender, EventArgs e)
        {

        }

        private void OnBarsLoaded(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler and its "changing" counterpart take no action, so a view change cannot be
        /// cancelled or adjusted here.
        /// </summary>
        void OnPanelViewChanged(object sender, DRASALIA.MarketChart.PanelViewChangeEventArgs e)
        {

        }

        void OnPanelViewChanging(object sender, DRASALIA.MarketChart.PanelViewChangeEventArgs e)
        {

        }

        private void OnChartActivated2(object sender, EventArgs e)
        {

        }

        private void OnChartDeactivated(object sender, EventArgs e)
        {

        }

        private void OnDataChanged(object sender, EventArgs e)
        {

        }

        private void ResetBarCache()
        {

        }

        #endregion

        #region Drag and Drop

        void OnDragEnter(object sender, DragEventArgs e)
        {

        }

        void OnDragDrop(object sender, DragEventArgs e)
        {

        }

        #endregion

        private void OnLayoutChanged3(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fixed at true, so trader bar visibility never changes through this property.
        /// </summary>
        private bool IsTraderBarVisible => true;

        private void OnMarketDataUpdated(object sender, EventArgs e)
        {

        }

        private void ClearCache()
        {

        }

        private void CreateLayout()
        {

        }

        private void DestroyLayout()
        {

        }

        #region Datafeed

        private ITradingManager _tradingManager;

        /// <summary>
        /// Follows the trading manager's brokers (an account that connects or disconnects): the action bar's Buy and
        /// Sell follow CanTrade.
        /// </summary>
        private void ConnectDataFeed()
        {
            _tradingManager = _core?.TradingManager;
            if (_tradingManager != null)
                _tradingManager.TradingDatafeedChanged += OnConnectionStatusChanged;
        }

        private void DisconnectDataFeed()
        {
            if (_tradingManager != null)
                _tradingManager.TradingDatafeedChanged -= OnConnectionStatusChanged;
        }

        private void OnConnectionStatusChanged(object sender, EventArgs e)
        {
            OnUiThread(UpdateConnectionStatus);
        }

        private void UpdateConnectionStatus()
        {
            _actionBar.Invalidate();
        }

        private void OnSessionEnded(object sender, EventArgs e)
        {

        }

        void OnStatusTextChanged(object sender, EventArgs<string> e)
        {

        }

        void OnBarCountChanged(object sender, EventArgs<int> e)
        {

        }

        private void OnStrategyEventRaised(object sender, RunningStrategyEventArgs e)
        {

        }

        #endregion

        #region Trading Orders

        private void OnOrderPlaced(object sender, DRASALIA.ChartQuickTrader.OrderEventArgs e)
        {

        }

        private void OnOrderModified(object sender, DRASALIA.ChartQuickTrader.OrderEventArgs e)
        {

        }

        private void OnOrderCancelled(object sender, DRASALIA.ChartQuickTrader.OrderEventArgs e)
        {

        }

        private void OnOrderFilled2(object sender, DRASALIA.ChartQuickTrader.OrderEventArgs e)
        {

        }

        /// <summary>
        /// An order of the chart's instrument, of the type, through the trading manager when it can trade the
        /// instrument: bought or sold as the quick trader's click says, of its quantity and strategy unless the
        /// arguments name them, a limit at the bid for a buy (the ask for a sell), a stop at the ask for a buy (the
        /// bid for a sell).
        /// </summary>
        private void SubmitOrder(DRASALIA.ChartQuickTrader.OrderEventArgs e, OrderType orderType)
        {
            var trading = _core?.TradingManager;
            if (trading == null || Instrument == null || !trading.CanTrade(Instrument))
                return;
            var strategy = e.Strategy ?? _quickTrader?.SelectedStrategy;
            double near = e.IsBuyOrder ? _quickTrader?.BidPrice ?? 0 : _quickTrader?.AskPrice ?? 0;
            double far = e.IsBuyOrder ? _quickTrader?.AskPrice ?? 0 : _quickTrader?.BidPrice ?? 0;
            trading.SubmitOrder(new Order4Place
            {
                Instrument = Instrument,
                OrderDirection = e.IsBuyOrder ? OrderDirection.Buy : OrderDirection.Sell,
                Quantity = e.Quantity > 0 ? e.Quantity : _quickTrader?.Quantity ?? 1,
                Type = orderType,
                Price = e.Price > 0 ? e.Price : orderType == OrderType.Limit || orderType == OrderType.StopLimit ? near : 0,
                StopPrice = orderType == OrderType.Stop || orderType == OrderType.StopLimit ? far : 0,
                Strategies = string.IsNullOrEmpty(strategy) ? null : new[] { strategy },
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Day
            }, true);
        }

        #endregion

        #region Level2

        private readonly SortedDictionary<double, long> _level2Bids = new SortedDictionary<double, long>(), _level2Asks = new SortedDictionary<double, long>();

        /// <summary>
        /// Puts the update in the chart's order book (bids or asks): its size at its price, or the price out of
        /// the book when it is removed; the quick trader's bid and ask are the book's best.
        /// </summary>
        private void ApplyLevel2Update(DatafeedLevel2Update datafeedLevel, Operation operation)
        {
            var book = datafeedLevel.UpdateType == Level2UpdateType.Bid ? _level2Bids : _level2Asks;
            lock (book)
            {
                if (operation == Operation.Remove)
                    book.Remove(datafeedLevel.Price);
                else
                    book[datafeedLevel.Price] = datafeedLevel.Size;
            }
            if (_quickTrader == null)
                return;
            var best = GetVolumeProfile(datafeedLevel.UpdateType == Level2UpdateType.Bid).Select(l => l.Key).DefaultIfEmpty().First();
            if (datafeedLevel.UpdateType == Level2UpdateType.Bid)
                _quickTrader.BidPrice = best;
            else
                _quickTrader.AskPrice = best;
            MarkAsInvalidate();
        }

        /// <summary>
        /// The book's bids, the best (highest) first, or its asks, the best (lowest) first.
        /// </summary>
        private IEnumerable<KeyValuePair<double, long>> GetVolumeProfile(bool doGetBids)
        {
            return BuildVolumeProfile(doGetBids, doGetBids ? _level2Bids : _level2Asks);
        }

        private IEnumerable<KeyValuePair<double, long>> BuildVolumeProfile(bool doGetBids, SortedDictionary<double, long> entries)
        {
            lock (entries)
                return (doGetBids ? entries.Reverse() : entries).ToList();
        }

        #endregion

        void OnChartMouseDown2(object sender, MouseEventArgs e)
        {

        }

        #region SetBarTimerPosition

        /// <summary>
        /// The bar timer's settings that the chart template keeps (none: no timer), the timer on the price panel and
        /// the clock that moves it on each second.
        /// </summary>
        private ChartBarTimerSettings _barTimerSettings;
        private DRASALIA.ChartBarTimer _barTimer;
        private Timer _barTimerClock;

        /// <summary>
        /// Docks the bar timer at the given place of the price panel; the template keeps it.
        /// </summary>
        public void SetBarTimerPosition(DRASALIA.DockPosition location)
        {
            (_barTimerSettings ?? (_barTimerSettings = new ChartBarTimerSettings())).Position = location;
            PutBarTimer();
        }

        /// <summary>
        /// Shows the bar timer as text or as a bar of sections; the template keeps it.
        /// </summary>
        public void SetBarTimerStyle(DRASALIA.ChartBarTimer.TimerStyle style)
        {
            (_barTimerSettings ?? (_barTimerSettings = new ChartBarTimerSettings())).Style = style;
            PutBarTimer();
        }

        /// <summary>
        /// Puts the bar timer on the price panel at its settings' place and style when they show it, and runs its
        /// clock; otherwise takes it off and stops the clock.
        /// </summary>
        private void PutBarTimer()
        {
            if (_barTimer != null)
            {
                foreach (DRASALIA.ChartPanel panel in _chart.Panels)
                    panel.Objects.Remove(_barTimer);
            }
            bool show = _barTimerSettings != null && _barTimerSettings.IsVisible && _chart.Panels.Count > 0;
            if (show)
            {
                if (_barTimer == null)
                {
                    _barTimer = new DRASALIA.ChartBarTimer { Enabled = true };
                    Disposed += (s, e) => _barTimer.Dispose();
                }
                _barTimer.DockPosition = _barTimerSettings.Position;
                _barTimer.Style = _barTimerSettings.Style;
                UpdateBarTimer();
                _chart.MainPanel.Objects.Add(_barTimer);
                if (_barTimerClock == null)
                {
                    _barTimerClock = new Timer { Interval = 1000 };
                    _barTimerClock.Tick += OnBarTimerTick;
                    Disposed += (s, e) => _barTimerClock.Dispose();
                }
                _barTimerClock.Start();
            }
            else
                _barTimerClock?.Stop();
            _chart.Mark2Invalidate(true);
            _chart.Invalidate();
        }

        #endregion

        void MarketChart_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void OnBarTimerTick(object sender, EventArgs e)
        {
            UpdateBarTimer();
            _chart.Invalidate();
        }

        /// <summary>
        /// Sets the timer to the time left of the last bar (its start and the chart's time frame) and the part of it
        /// that has passed.
        /// </summary>
        private void UpdateBarTimer()
        {
            if (_barTimer == null || _bars == null || _bars.Count == 0 || _historyRequest?.TimeFrame == null)
                return;
            double period = _historyRequest.TimeFrame.GetSeconds();
            var end = _bars[_bars.Count - 1].Timestamp.AddSeconds(period);
            var left = end - DateTime.Now;
            if (left < TimeSpan.Zero)
                left = TimeSpan.Zero;
            if (left.TotalSeconds > period)
                left = TimeSpan.FromSeconds(period);
            _barTimer.Value = period > 0 ? (period - left.TotalSeconds) / period * 100 : 100;
            _barTimer.Text = left.TotalHours >= 1 ? string.Format("{0}:{1:mm\\:ss}", (int)left.TotalHours, left) : left.ToString("mm\\:ss");
        }

        private void OnActionBarSettingsChanged(object sender, ChartActionBarSettings settings)
        {

        }

        /// <summary>
        /// Fills the bar: the static instrument lists, one buy/sell entry (or one for each entry signal that a strategy
        /// set), the orders templates and
        /// the quick indicators of the preferences (or, when there are none, the first ten indicators the API
        /// manager knows), those on the chart marked.
        /// </summary>
        public void UpdateActionBar()
        {
            var lists = _core?.InstrumentManager?.GetStaticInstrumentLists() ?? Enumerable.Empty<IInstrumentsList>();
            _actionBar.InstListItems = lists.Select(l => new ActionInstListItem { Name = l.Name, InstrumentList = l, IsContains = Instrument != null && l.Contains(Instrument) }).ToList();
            _actionBar.BuySellItems = _buySellActions == null || _buySellActions.Count == 0
                ? new List<ActionBuySellItem> { new ActionBuySellItem { IsEnabled = true } }
                : _buySellActions.Select(a => new ActionBuySellItem { Desc = a, IsEnabled = true }).ToList();
            _actionBar.OrderTemplateItems = (_core?.ChartManager?.OrdersTemplatesGuiHandler?.GetTemplates() ?? Enumerable.Empty<string>())
                .Select(n => new ActionOrderTemplateItem { OrderTemplateName = n, IsEnabled = true }).ToList();
            var quick = (_core?.PreferenceManager?.ChartQuickIndicators ?? Enumerable.Empty<ChartQuickIndicator>())
                .Select(q => new ActionIndicatorsItem { Name = q.Caption, State = q.State }).ToList();
            if (quick.Count == 0)
                quick = (_core?.ApiManager?.Indicator ?? Enumerable.Empty<Type>()).Select(t => t.Name).OrderBy(n => n).Take(10)
                    .Select(n => new ActionIndicatorsItem { Name = n }).ToList();
            foreach (var item in quick)
                item.ExistsOnChart = _indicators.Any(i => i.GetType().Name == item.Name);
            _actionBar.IndicatorsItems = quick;
            _actionBar.Invalidate();
        }

        #region Open/Close QuickTrader

        /// <summary>
        /// The quick trader's settings (quantity, levels, distances, minimized) in a dialog; they apply as they are
        /// changed.
        /// </summary>
        public void OpenQuickTraderSettings()
        {
            if (_quickTrader != null)
                ShowProperties("Quick trader", _quickTrader);
        }

        public void CmdTraderBarSettingsOnClick()
        {
        }

        private void ApplyTraderBarSettings(TraderBarSettings ds)
        {
        }

        private void ResetTraderBar()
        {

        }

        #endregion

        #region Options

        /// <summary>
        /// Keeps the quick trader's settings (a template's) and gives them to the quick trader: its colours (those
        /// set), widths, distances, levels, minimized box and editor place.
        /// </summary>
        private void ApplyQuickTraderSettings(QuickTraderSettings settings)
        {
            if (settings == null)
                return;
            _quickTraderSettings = settings;
            var trader = _quickTrader;
            if (trader == null)
                return;
            if (!settings.BuyBackColor.IsEmpty)
                trader.BuyBackBrush = new SolidBrush(settings.BuyBackColor);
            if (!settings.BuyForeColor.IsEmpty)
                trader.BuyForeBrush = new SolidBrush(settings.BuyForeColor);
            if (!settings.SellBackColor.IsEmpty)
                trader.SellBackBrush = new SolidBrush(settings.SellBackColor);
            if (!settings.SellForeColor.IsEmpty)
                trader.SellForeBrush = new SolidBrush(settings.SellForeColor);
            trader.BuyLineWidth = settings.BuyWidth;
            trader.SellLineWidth = settings.SellWidth;
            trader.DistanceBetweenBuySell = settings.DistanceBetweenBuySell;
            trader.DistanceToPriceScale = settings.DistanceToPriceScale;
            trader.PriceLevels = settings.PriceLevels;
            trader.AutoScalePriceLevels = settings.AutoScalePriceLevels;
            trader.MinimizeQuickTraderBoxInChart = settings.MinimizeQuickTraderBoxInChart;
            trader.EditorLocation = settings.EditorLocation;
            MarkAsInvalidate();
        }

        /// <summary>
        /// Takes the quick trader's settings as they stand into those the chart's template keeps.
        /// </summary>
        private void SaveTraderSettings()
        {
            var trader = _quickTrader;
            if (trader == null)
                return;
            var settings = _quickTraderSettings ?? (_quickTraderSettings = new QuickTraderSettings());
            settings.BuyBackColor = trader.BuyBackBrush.Color;
            settings.BuyForeColor = trader.BuyForeBrush.Color;
            settings.SellBackColor = trader.SellBackBrush.Color;
            settings.SellForeColor = trader.SellForeBrush.Color;
            settings.BuyWidth = trader.BuyLineWidth;
            settings.SellWidth = trader.SellLineWidth;
            settings.DistanceBetweenBuySell = trader.DistanceBetweenBuySell;
            settings.DistanceToPriceScale = trader.DistanceToPriceScale;
            settings.PriceLevels = trader.PriceLevels;
            settings.AutoScalePriceLevels = trader.AutoScalePriceLevels;
            settings.MinimizeQuickTraderBoxInChart = trader.MinimizeQuickTraderBoxInChart;
            settings.EditorLocation = trader.EditorLocation;
        }

        private void ApplyCrossHairSettings(CrossHairSettings settings)
        {

        }

        /// <summary>
        /// Returns null, so whatever applies crosshair settings must handle a null argument.
        /// </summary>
        private CrossHairSettings GetCrossHairSettings()
        {
            return null;
        }

        /// <summary>
        /// Fixed at true, independent of any applied crosshair settings.
        /// </summary>
        private bool IsCrossHairEnabled => true;
        /// <summary>
        /// Always the default value of OptionsSplitterState, whatever state was applied or saved.
        /// </summary>
        private OptionsSplitterState GetOptionsSplitterState => default(OptionsSplitterState);

        private void OnOptionChainToggled(object sender, EventArgs e)
        {

        }

        public void HideShowOptionChain()
        {

        }

        internal void SetOptionUnderlying(IInstrument instrument)
        {

        }

        public void HideShowOptiofenneTia()
        {

        }

        private void ApplyOptionsSplitterState(OptionsSplitterState state)
        {

        }

        private void SaveOptionsSplitterState(OptionsSplitterState state)
        {

        }

        #endregion

        #region Show Option Chain

        private void HideOptionChain()
        {

        }

        private void ShowOptionChainPanel()
        {

        }

        private void DisposeOptionChain()
        {

        }

        private void ResetOptionChain()
        {

        }

        #endregion
    }
}
