using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Controls;
using ValbeZa.ChartManager.Settings;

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

        /// <summary>
        /// The getter always reports true and the setter discards its value, so assigning false has
        /// no effect on later reads.
        /// </summary>
        public bool CopyrightWatermark
        {
            get { return true; }
            set { }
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
        /// Always returns null whatever the flags are, so callers must handle a null image before
        /// saving, copying or drawing it.
        /// </summary>
        public Image Draw2Image(bool drawWatermark, bool drawWhiteBackground)
        {
            return null;
        }

        #endregion

        #region Bitmap

        /// <summary>
        /// Writes nothing and does not check the file name, so an empty or null path raises no
        /// error here.
        /// </summary>
        public void SaveChart(string fileName)
        {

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
        /// The template is not read, so null is accepted and behaves the same as the overload
        /// without arguments.
        /// </summary>
        public void ShowHideTradingPanel(IChartTradingPadTemplate template)
        {

        }

        public void ShowHideTradingPanel()
        {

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
        /// Always true, with no check of connection or instrument state, so it cannot be relied on
        /// to block order entry.
        /// </summary>
        internal bool CanTrade()
        {
            return true;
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
        /// Reports true for both values of growOnly, so a caller cannot use the result to tell
        /// whether any panel was rescaled.
        /// </summary>
        public bool AutoScaleChart(bool growOnly)
        {
            return true;
        }

        /// <summary>
        /// The panel index is not checked, so out-of-range or negative values are accepted without
        /// error.
        /// </summary>
        public void AutoScalePanel(int pnl, bool growOnly)
        {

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

        private void ConnectDataFeed()
        {

        }

        private void DisconnectDataFeed()
        {

        }

        private void OnConnectionStatusChanged(object sender, EventArgs e)
        {

        }

        private void UpdateConnectionStatus()
        {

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
        /// The order type and event arguments are not used, so no order is submitted from here.
        /// </summary>
        private void SubmitOrder(DRASALIA.ChartQuickTrader.OrderEventArgs e, OrderType orderType)
        {
        }

        #endregion

        #region Level2

        /// <summary>
        /// The operation is ignored, so adds, updates and removals all leave the book unchanged.
        /// </summary>
        private void ApplyLevel2Update(DatafeedLevel2Update datafeedLevel, Operation operation)
        {

        }

        /// <summary>
        /// Returns null rather than an empty sequence for both bids and asks, so enumerate the
        /// result only after a null check.
        /// </summary>
        private IEnumerable<KeyValuePair<double, long>> GetVolumeProfile(bool doGetBids)
        {
            return null;
        }

        /// <summary>
        /// The entries dictionary is not read and null is always returned, so a null dictionary is
        /// accepted.
        /// </summary>
        private IEnumerable<KeyValuePair<double, long>> BuildVolumeProfile(bool doGetBids, SortedDictionary<double, long> entries)
        {
            return null;
        }

        #endregion

        void OnChartMouseDown2(object sender, MouseEventArgs e)
        {

        }

        #region SetBarTimerPosition

        /// <summary>
        /// Any dock position, including an undefined enum value, is accepted without effect.
        /// </summary>
        public void SetBarTimerPosition(DRASALIA.DockPosition location)
        {
        }

        /// <summary>
        /// Any timer style is accepted without effect.
        /// </summary>
        public void SetBarTimerStyle(DRASALIA.ChartBarTimer.TimerStyle style)
        {
        }

        #endregion

        void MarketChart_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void OnBarTimerTick(object sender, EventArgs e)
        {

        }

        private void UpdateBarTimer()
        {

        }

        private void OnActionBarSettingsChanged(object sender, ChartActionBarSettings settings)
        {

        }

        internal void UpdateActionBar()
        {

        }

        #region Open/Close QuickTrader

        public void OpenQuickTraderSettings()
        {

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

        private void ApplyQuickTraderSettings(QuickTraderSettings settings)
        {

        }

        private void SaveTraderSettings()
        {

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
