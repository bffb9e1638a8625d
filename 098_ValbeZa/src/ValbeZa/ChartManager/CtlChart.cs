#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Controls;
using ValbeZa.Controls.Emulation;

using Nevron.UI.WinForm.Controls;
using DRASALIA;
using ValbeZa.API;
#endregion

namespace ValbeZa.ChartManager
{
    public sealed partial class
    CtlChart :
    AlroniaBaseUserControl,
    IChart,
    IPluginResource,
    IWorkspaceItem,
    IControl,
    IDisposable,
    ITemplatable,
    IInstrumentHolder,
    DRASALIA.IMarketChartInstrumentPropertiesProvider
    {
        #region Variables
        private static readonly System.Drawing.Brush CoralBrush;
        private static readonly System.Drawing.Pen TranslucentBlackPen;

        /// <summary>
        /// Only one custom paint object per chart.
        /// </summary>
        public ChartCustomPaintObject ChartCustomPaintObject;

        private readonly Dictionary<int, ITradingOrder> ordersById;

        // 135's imposition objects stay out of its build (see its project file); nothing sets or reads this field.
        private readonly DRASALIA.PanelObjects.ImpositionObjectsAdjuster objectsAdjuster;

        private bool isReady;
        private double zoomLevel;
        private IChartPanelObject activePanelObject;
        private OptionChainPanels.IOptionChainPanel optionChainPanel;
        /// <summary>
        /// Object to uniquely identify this specific instance of the CtlChart
        /// </summary>
        private Guid instanceId = Guid.Empty;
        private bool isInitialized;
        private int refreshCounter;
        private System.DateTime lastUpdateTime;
        private int pendingCount;

        private readonly ChartFormatting.PriceMarkerValueFormatter chartSettings;
        private readonly InstrumentPriceMarkers.InstrumentPriceMarkerFormatter dataProvider;
        private readonly DRASALIA.Tags.TagChartPriceMarkerFormatter priceMarkerFormatter;

        private bool isMouseDown;

        private Point lastMouseLocation;

        private bool? autoScrollOverride;

        private System.Windows.Forms.Panel chartPanel;
        private Nevron.UI.WinForm.Controls.NWaitingBar loadingBar;

        private List<IRunningStrategy> runningStrategies;

        private bool isUpdating;
        private int selectedIndex;
        private bool isHovering;
        private bool needsRedraw;
        private bool isFrozen;
        private System.DateTime lastRenderTime;

        private static readonly System.Globalization.GregorianCalendar Calendar = new GregorianCalendar();
        private readonly Dictionary<int, DrawingBase.DrawObjectBase> seriesById;
        private ChartDrawings drawings;
        private readonly List<string> symbolNames;
        private TemplateItem activeTemplate;
        private bool isTemplateDirty;
        private readonly List<TimeFrame> availableTimeFrames;
        private IChartDrawing selectedDrawing;
        private string activeSymbol;
        private Action<string> statusReporter;
        private ToolStripMenuItem contextMenuItem;
        private ToolbarCommand toolbarCommand;
        private readonly List<ChartPanelManager> pendingItems;
        private ChartTradeMarkers.ChartTradeMarkerManager interactionHandler;
        private ZendaRiaBridge.ZendaRiaConnector cursorController;
        private ChartOrders.ChartOrderManager scrollController;
        private PriceAlerts.PriceAlertTracker zoomController;
        private TimeAlerts.TimeAlertManager layoutManager;
        private readonly Dictionary<CtlChart.BarSeriesKey, List<long>> barIndexesByKey;
        private bool isSyncing;
        private bool isAnimating;
        private readonly ButtonGroups.ButtonEmulationPanel chartSession;
        private ButtonEmulation zoomInButton;
        private ButtonEmulation zoomOutButton;
        private ButtonEmulation scrollLeftButton;
        private bool isCrosshairVisible;
        private ButtonEmulation scrollRightButton;
        private ButtonEmulation fitButton;
        private ButtonEmulation resetButton;
        private ButtonEmulation settingsButton;
        private VScrollBarEmulation verticalScrollBar;
        // The trading-pad presenter stays out of the build (see the project file); nothing sets or reads this field.
        private ChartTradingPadHost.ChartTradingPadPresenter priceAxisHandler;
        private bool isPriceAxisLocked;
        private IRealSizeFormatter sizeFormatter;
        private CtlChart.QuickTraderAdapter timeAxisState;
        private bool isTrackingMouse;
        SortedDictionary<double, long> priceLevels;
        private bool isRedrawPending;
        SortedDictionary<double, long> volumeLevels;

        bool hasFocusLock;
        bool isPrinting;
        bool isDragging;
        bool isResizing;
        ChartToolTips.ChartToolTipHelper keyboardHandler;
        object userState;
        bool isLoadingHistory;
        bool isInitializing;
        bool isClosing;
        List<ValbeZa.API.StrategyBase> strategies;
        ChartTradingPadController.ChartTradingPadController2 tradingPadController;
        ChartIndicatorHosts.ChartIndicatorHost chartZoneManager;

        private List<double> priceSamples;
        bool showVolume;
        bool showGrid;
        bool showCrosshair;

        IChartPanelObject hoveredPanelObject;

        DRASALIA.ChartLastBarTracker lastBarTracker;

        DrawingTemplates.DrawingTemplateEditor chartTheme;

        string instrumentTitle;

        bool isTitleVisible;

        int visibleBarCount;

        bool isLegendVisible;

        bool isLogScale;

        readonly ZOrderManager frontZOrder;
        readonly ZOrderManager backZOrder;

        Point dragOrigin;

        ITextFixed titleText;

        ITextFixed subtitleText;

        double priceOffset;

        ChartAlertController barRenderer;

        internal readonly List<int> VisibleSeriesIds;

        private PriceScaleParams priceScaleParams;

        private IExternalChartDataSource externalDataSource;
        private IExternalChartDataSource secondaryDataSource;
        private ProfitLossOption profitLossDisplay;

        bool isMarkerVisible;

        List<long> selectedBarIds;

        bool isChartModeChanging;

        ChartMode chartMode;

        IChartGroup chartGroup;

        ValbeZa.Plugins.IDatafeedManager datafeedManager;

        string instrumentSymbol;

        ChartControllers.ChartDataController commandRouter;

        ChartManager manager;
        ChartTemplateItem defaultTemplate;
        bool isDefaultTemplate;
        bool isFirstLoad;
        bool isBusy;

        DateTime lastSaveTime;

        readonly List<Hosting.StrategyContext> pendingOverlays;

        bool isOverlayVisible;
        bool isSelected;
        bool isChartHovered;

        Popups.ControlPopup gridRenderer;
        InstrumentSearchPopups.InstrumentSearchPopup tooltipHandler;

        bool isToolbarVisible;
        bool isFocused;
        bool isResetting;

        ValbeZa.Plugins.ChartToolBarSettings toolBarSettings;
        bool isLocked;

        string statusText;
        System.EventHandler<ValbeZa.Plugins.HistoryRequestChangedEventArgs> historyRequestChangedHandler;
        System.EventHandler<ValbeZa.Plugins.HistoryRequestChangedEventArgs> historyRequestCompletedHandler;
        System.EventHandler<ValbeZa.Plugins.StrategyChangedEventArgs> strategyChangedHandler;
        System.EventHandler<ValbeZa.Plugins.EventArgs<bool>> visibilityChangedHandler;
        System.EventHandler<ValbeZa.Plugins.TradingPadChangedEventArgs> tradingPadChangedHandler;

        #region Chart Event Handlers
        System.Windows.Forms.MouseEventHandler mouseDownHandler;
        System.Windows.Forms.MouseEventHandler mouseUpHandler;
        System.Windows.Forms.MouseEventHandler mouseMoveHandler;

        System.EventHandler loadedHandler;
        System.EventHandler resizedHandler;
        System.EventHandler disposedHandler;
        System.EventHandler closingHandler;
        System.EventHandler focusHandler;
        System.EventHandler clickHandler;
        System.EventHandler paintHandler;

        System.EventHandler<ChartIndicatorEventArgs> indicatorAddedHandler;
        System.EventHandler<ChartIndicatorEventArgs> indicatorRemovedHandler;
        System.EventHandler<ChartIndicatorEventArgs> indicatorChangedHandler;

        #endregion Chart Event Handlers

        ValbeZa.Plugins.IBarStore barStore;

        DataSeries.ChartIndicatorManager barSeriesProvider;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TrackBar zoomTrackBar;
        private ActionBarControls.ActionBarControl statusBarHandler;
        private AlroniaTimer refreshTimer;
        private AlroniaTimer autoSaveTimer;
        private System.Windows.Forms.Panel topPanel;
        internal System.Windows.Forms.Panel ChartPanelHost;
        private AlroniaButton closeButton;
        internal System.Windows.Forms.Panel bottomPanel;

        #endregion

        #region Constructor

        private void ResetChartState2()
        {
        }

        private void RefreshPanels3()
        {
        }

        private void UpdateLayout()
        {
        }

        private void InitializeControls()
        {
        }

        private void ClearDrawings()
        {
        }

        private void SetWatermarkImage(System.Drawing.Image image)
        {
        }

        private void SetWatersignImage(DRASALIA.ChartWatersign watersign, System.Drawing.Image image)
        {
        }

        public ChartTemplateItem GetDefaultChartTemplate()
        {
            return null;
        }

        private void ApplyDefaultSettings()
        {
        }

        // Nothing calls it; its body reads ChartMode's Master and Normal, a static Core's CurrentWorkspace with its
        // MainChart and AdditionalCharts, IChartGroup.TraderBarTypeViewModes and GetChartGroupKey, which no ChartMode,
        // ICore, IChartGroup or part has.
#if UNRESOLVED_API
        /// <summary>
        /// Reports trader-bar visibility for the current chart mode: whether the bar is enabled and
        /// whether its Normal view mode is on. Only Master and Normal modes are handled; any other
        /// mode throws ArgumentException.
        /// </summary>
        private (bool enabled, bool showNormalMode) GetVisibilityFlags()
        {
            // Master mode is always enabled and takes the Normal flag from the workspace's main
            // chart.
            switch (this.chartMode)
            {
                case ChartMode.Master:
                    return (true, Core.CurrentWorkspace.MainChart.TraderBarTypeViewModes.Normal);
                case ChartMode.Normal:
                    // With no additional charts the group lookup is skipped and both flags come
                    // back false.
                    if (Core.CurrentWorkspace.AdditionalCharts.Count == 0)
                        return (false, false);

                    // TryGetValue leaves cg null when this chart's group key has no entry, so the
                    // next line checks for null.
                    Core.CurrentWorkspace.AdditionalCharts.TryGetValue(
                        GetChartGroupKey(), out IChartGroup cg);

                    // A Normal chart whose group is missing is still reported as enabled, but with
                    // the Normal view mode off.
                    return (true, cg != null ? cg.TraderBarTypeViewModes.Normal : false);
                default:
                    // The exception message is looked up by key in this control's string
                    // resources.
                    throw new ArgumentException(this.GetStringResources().GetString(
                        "6C652FD1393A15C7390BF78AAE6A1E8D04B371D597FAFCA6E03C424675A136616B6A0CF474E29CB71D267D349EB10F3F"));
            }
        }
#endif
        #endregion

        #region Candle Style

        private void SaveChartTemplate()
        {
        }

        // Nothing calls it; its body takes a TagCandleAppearance shadow appearance, which 135's tag doesn't have.
#if UNRESOLVED_API
        /// <summary>
        /// Keeps the shadow colour's RGB and forces it fully opaque. For example, ARGB (128, 10,
        /// 20, 30) becomes (255, 10, 20, 30). The colour is a struct, so the new value has to be
        /// assigned back. When shadowsAppearance is null, nothing changes.
        /// </summary>
        private static void ApplyCandleAppearance(DRASALIA.Tags.TagCandleAppearance appearance)
        {
            if (appearance.shadowsAppearance != null)
                appearance.shadowsAppearance.Color = Color.FromArgb(255, appearance.shadowsAppearance.Color.R, appearance.shadowsAppearance.Color.G, appearance.shadowsAppearance.Color.B);
        }
#endif
        #endregion

        #region Price Markers

        private void RestoreDefaultColors()
        {
        }

        #endregion

        #region Background

        private void SetGridColor(System.Drawing.Color color)
        {
        }

        private void SetAxisColor(System.Drawing.Color color)
        {
        }

        private void SetTextColor(System.Drawing.Color color)
        {
        }

        // Nothing calls it; its body sets a colour on 135's ChartPriceLine, which takes its look from its tags and has
        // no Color.
#if UNRESOLVED_API
        private static void SetPriceLineColor(DRASALIA.ChartPriceLine priceLine, System.Drawing.Color color)
        {
            priceLine.Color = color;
        }
#endif

        private void SetVolumeColor(System.Drawing.Color color)
        {
        }

        private void SetBullishColor(System.Drawing.Color color)
        {
        }

        private void SetBearishColor(System.Drawing.Color color)
        {
        }

        private void SetSelectionColor(System.Drawing.Color color)
        {
        }

        private void SetCrosshairColor(System.Drawing.Color color)
        {
        }

        public void SetBackColor(System.Drawing.Color backColor)
        {
        }
        #endregion

        #region Font

        private void ApplyFontAndColor(System.Drawing.Font font, System.Drawing.Color color)
        {
        }

        private void ApplyAxisFont(System.Drawing.Font font, System.Drawing.Color color)
        {
        }

        public void SetChartFont(System.Drawing.Font fnt, System.Drawing.Color color)
        {
        }

        private void ApplyTextRenderSettings(ValbeZa.Plugins.TextRenderSettings settings)
        {
        }

        #endregion

        #region Traderbar Time Settings
        private void SetAntiAliasing(bool enabled)
        {
        }
        #endregion

        #region Candle Border
        /// <summary>
        /// Omitted colours arrive as default(Color), which is Color.Empty. The auto flag is true
        /// unless the caller passes false.
        /// </summary>
        private void SetCandleColors(System.Drawing.Color topColor = default(System.Drawing.Color), System.Drawing.Color bottomColor = default(System.Drawing.Color), bool auto = true)
        {
        }

        private void SetVolumeColors(System.Drawing.Color topColor = default(System.Drawing.Color), System.Drawing.Color bottomColor = default(System.Drawing.Color), bool auto = true)
        {
        }
        #endregion

        #region Axis

        private void SetAutoScale(bool enabled)
        {
        }

        #endregion
        #region Price Scale Mode

        private void SetLogScale(bool enabled)
        {
        }

        private void SetPriceScaleMode(PriceScaleMode mode)
        {
        }
        #endregion

        private void SetInstrumentVisible(string setting, bool visible)
        {
        }

        private void SetShowVolume(bool show)
        {
        }

        private void SetLineWidth(string setting, int width)
        {
        }

        private void SetBarWidth(string setting, int width)
        {
        }

        public void SetCandleUpBorder(string barType, System.Drawing.Color color, int width)
        {
        }

        private void SetCandleDownBorder(string setting, System.Drawing.Color color, int width)
        {
        }

        private void SetCandleDownBottomBorder(string setting, System.Drawing.Color color, int width)
        {
        }

        private void SetCandleOutlineStyle(string setting, System.Drawing.Color color, int width)
        {
        }

        private void SetBarColor(string setting, System.Drawing.Color color)
        {
        }

        private void SetBarBorderColor(string setting, System.Drawing.Color color)
        {
        }

        private void SetBarFillColor(string setting, System.Drawing.Color color)
        {
        }

        private void SetBarGradientColors(string setting, System.Drawing.Color downColor, System.Drawing.Color upColor)
        {
        }

        private void SetBarTextColor(string setting, System.Drawing.Color color)
        {
        }

        // Nothing calls it; its body uses another generation's price text box (GetPriceTextBox, DRASALIA.ChartTextBox),
        // Chart1/Chart1Panel, GetChartSettings, CandleTemplate.SerializedTextValue and TagCandleAppearance's
        // five-argument constructor and shadow and glossiness fields, which stand nowhere.
#if UNRESOLVED_API
        /// <summary>
        /// Applies a candle appearance to the main panel and, when redraw is set, re-lays out the
        /// price text box from the template. The outcome depends on whether the panel already has a
        /// candle appearance tag and whether that tag equals the given appearance.
        /// </summary>
        private void ApplyCandleTemplate(CandleTemplate template, System.Drawing.Color color, DRASALIA.Tags.TagCandleAppearance appearance, bool redraw)
        {
            // Shared redraw step. It loads the price text box from the template, moves its last
            // marked point, then replaces the panel's candle appearance tag. The new tag takes
            // candle appearance and glossiness from x, and the shadow type and colour from the
            // method's own arguments.
            var draw = new Action<DRASALIA.Tags.TagCandleAppearance>((x) =>
            {
                var ptc = this.GetPriceTextBox();

                // The template's serialized text value is cast to string before the text box
                // parses it.
                ptc.FromSerializedTextValue((string)template.SerializedTextValue);

                // MarkedDataPoints - 1 addresses the last marked point. With no marked points the
                // index passed is -1.
                ptc.MoveIndex(
                    ptc.MarkedDataPoints - 1,
                    this.Chart1.MainPanel.YAxis.ValueToPosition(this.GetChartSettings().CurrentPrice - this.GetChartSettings().MarginAdjust / 2),
                    this.Chart1.MainPanel.XAxis.ValueToPosition(this.Chart1.CalculateDateValue())
                );

                // The existing tag is removed by type first, so the tag added next takes its
                // place.
                this.Chart1Panel.Tags.Remove(typeof(DRASALIA.Tags.TagCandleAppearance));
                this.Chart1Panel.Tags.Add(new DRASALIA.Tags.TagCandleAppearance(x.candleAppearance, x.glossinessType,
                    new DRASALIA.Tags.TagCandleAppearance.ShadowsAppearance(appearance.shadowsAppearance.Type), false, color));
            });

            // Only a panel that already carries a candle appearance tag goes through the
            // comparison below.
            if (this.Chart1Panel.Tags.Contains(typeof(DRASALIA.Tags.TagCandleAppearance)))
            {
                var tag = (DRASALIA.Tags.TagCandleAppearance)this.Chart1Panel.Tags[typeof(DRASALIA.Tags.TagCandleAppearance)];
                // If the current tag differs from the requested one, the redraw uses the current
                // tag's candle and glossiness settings. The method then returns without adding the
                // given appearance, whatever redraw says.
                if (!tag.Equals(appearance))
                {
                    draw(tag);
                    return;
                }
                else if (!redraw)
                {
                    DRASALIA.ChartTextBox ptc = this.GetPriceTextBox();
                    if (ptc != null)
                    {
                        ptc.NumberOfDataPoints = 0;
                        this.Chart1Panel.Tags.Remove(typeof(DRASALIA.Tags.TagCandleAppearance));
                    }
                }
            }

            // Reached when the panel had no candle appearance tag or had one equal to the given
            // appearance.
            this.Chart1Panel.Tags.Add(appearance);

            // Only the redraw path touches the text box position and rebuilds the tag.
            if (redraw)
                draw(appearance);
        }
#endif

        // Nothing calls it; its body uses the same members as ApplyCandleTemplate.
#if UNRESOLVED_API
        /// <summary>
        /// Follows the same steps and branches as ApplyCandleTemplate. A change in one leaves the
        /// two behaving differently unless it is repeated in the other.
        /// </summary>
        private void ApplyCandleAppearanceTemplate(CandleTemplate template, System.Drawing.Color color, DRASALIA.Tags.TagCandleAppearance appearance, bool redraw)
        {
            var draw = new Action<DRASALIA.Tags.TagCandleAppearance>((x) =>
            {
                var ptc = this.GetPriceTextBox();

                // The serialized text value is cast to string, as in ApplyCandleTemplate.
                ptc.FromSerializedTextValue((string)template.SerializedTextValue);

                // Moves the last marked point; with no marked points the index is -1.
                ptc.MoveIndex(
                    ptc.MarkedDataPoints - 1,
                    this.Chart1.MainPanel.YAxis.ValueToPosition(this.GetChartSettings().CurrentPrice - this.GetChartSettings().MarginAdjust / 2),
                    this.Chart1.MainPanel.XAxis.ValueToPosition(this.Chart1.CalculateDateValue())
                );

                this.Chart1Panel.Tags.Remove(typeof(DRASALIA.Tags.TagCandleAppearance));
                this.Chart1Panel.Tags.Add(new DRASALIA.Tags.TagCandleAppearance(x.candleAppearance, x.glossinessType,
                    new DRASALIA.Tags.TagCandleAppearance.ShadowsAppearance(appearance.shadowsAppearance.Type), false, color));
            });

            if (this.Chart1Panel.Tags.Contains(typeof(DRASALIA.Tags.TagCandleAppearance)))
            {
                var tag = (DRASALIA.Tags.TagCandleAppearance)this.Chart1Panel.Tags[typeof(DRASALIA.Tags.TagCandleAppearance)];
                // A differing existing tag drives the redraw and ends the method early.
                if (!tag.Equals(appearance))
                {
                    draw(tag);
                    return;
                }
                else if (!redraw)
                {
                    DRASALIA.ChartTextBox ptc = this.GetPriceTextBox();
                    if (ptc != null)
                    {
                        ptc.NumberOfDataPoints = 0;
                        this.Chart1Panel.Tags.Remove(typeof(DRASALIA.Tags.TagCandleAppearance));
                    }
                }
            }

            // Reached when there was no tag or the tag matched the requested appearance.
            this.Chart1Panel.Tags.Add(appearance);

            if (redraw)
                draw(appearance);
        }
#endif

        #region Constructor

        private void ResetTemplate()
        {
        }

        #endregion

        #region Template Parts

        private void ApplyTemplatePart2(ValbeZa.Plugins.ChartTemplatePart part)
        {
        }

        private void SetShowTraderBar(bool show)
        {
        }

        private void SetShowOrders(bool show)
        {
        }

        private void SetShowPositions(bool show)
        {
        }

        private void SetShowAlerts(bool show)
        {
        }

        /// <summary>
        /// Shows the bar timer as the settings (a chart template's) say, or takes it off without them.
        /// </summary>
        private void ApplyBarTimerSettings(ChartBarTimerSettings settings)
        {
            _barTimerSettings = settings?.Clone();
            PutBarTimer();
        }

        private void SetShowBarTimer(bool show)
        {
        }

        public void SetShowTraderBarTypes(ValbeZa.Plugins.ChartTraderBarTypeViewModes traderBarTypesViewModes, bool reset = false)
        {
        }

        private void SetShowPriceMarkers(bool show)
        {
        }

        private void RebuildMenus()
        {
        }

        private void RemovePriceLine(DRASALIA.ChartPriceLine priceLine)
        {
        }

        #endregion

        #region Handlers

        private void OnChartException(object sender, DRASALIA.ExceptionEventArgs e)
        {
        }

        private void DisposeResources()
        {
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void OnHostResized(object sender, System.EventArgs e)
        {
        }

        private void OnHostLoaded(object sender, System.EventArgs e)
        {
        }

        private void OnHostClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Always allows closing.
        /// </summary>
        internal bool CanClose()
        {
            return true;
        }

        #endregion Handlers

        #region Action Bar

        private void UpdateActionBar2()
        {
        }

        internal void RefreshDrawings()
        {
        }

        private void UpdateToolbarState()
        {
        }

        private void SetShowToolbar(bool show)
        {
        }

        private void ResetZoom()
        {
        }

        private ChartDrawingsForInstrument GetDrawingsForInstrument(bool create)
        {
            return null;
        }

        private void RecalculateScale2()
        {
        }

        private void OnZoomButtonClick(object sender, System.EventArgs e)
        {
        }

        private void ScrollToLatest()
        {
        }

        private void ScrollToStart()
        {
        }

        private void ZoomIn()
        {
        }

        private void ZoomOut2()
        {
        }

        #endregion

        #region Script Messaging

        private void SetStatusText(string text)
        {
        }

        private void RefreshStatus()
        {
        }

        private void SetSymbolVisibility(string symbol, bool visible)
        {
        }

        private void ReloadHistory()
        {
        }

        /// <summary>
        /// Always reports history as loaded.
        /// </summary>
        private bool IsHistoryLoaded()
        {
            return true;
        }

        /// <summary>
        /// Size defaults to 25 when not given.
        /// </summary>
        private void LoadBars(string text, int size = 25)
        {
        }
        #endregion
    }
}
