/*
 * Declares the contract through which plugin code reads and drives one chart: its data request,
 * bar store, indicators, strategies, visible bar range, colours, pixel conversion, drawing
 * objects, templates, sharing and image export. The interface holds no state of its own. A chart
 * points to its IChartGroup, whose Charts property lists IChart instances in turn, and it hands
 * out an IChartPanelManager per panel index. Drawing methods come in two overload sets that differ
 * by a trailing showOnTop flag. Most of them place a shape by DateTime x and double y values on an
 * integer panel.
 */
using ValbeZa.Plugins.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Nevron.Chart;
using Nevron.Collections;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Extends four other contracts, so any IChart can also be passed wherever an IPluginResource,
    /// IWorkspaceItem, IControl or ITemplatable is expected.
    /// </summary>
    public interface IChart : IPluginResource, IWorkspaceItem, IControl, ITemplatable
    {
        #region [  HistoryRequest, ChartGroup, Charts, SecondarySeries, Indicators  ]
        /// <summary>
        /// HistoryRequest is read-write, while HistoryRequestPending has only a getter. Both use
        /// DatafeedHistoryRequest, the same type that OnHistoryLoaded carries and that
        /// SynchronizeHistoryRequest takes.
        /// </summary>
        DatafeedHistoryRequest HistoryRequest { get; set; }
        DatafeedHistoryRequest HistoryRequestPending { get; }
        /// <summary>
        /// Settable link to the owning group. IChartGroup.Charts gives the reverse direction as a
        /// sequence of IChart.
        /// </summary>
        IChartGroup ChartGroup { get; set; }
        int PanelsCount { get; }

        /// <summary>
        /// A read-only sequence of instrument and time-frame pairs. AddInstrument, RemoveInstrument
        /// and LoadInstrument are the members on this interface that take an instrument for extra
        /// series.
        /// </summary>
        IEnumerable<Pair<IInstrument, ITimeFrame>> SecondarySeries { get; }
        /// <summary>
        /// Typed as IList, yet AddIndicator, RemoveIndicator and ReloadIndicator work with integer
        /// ids rather than list positions.
        /// </summary>
        IList<IIndicator> Indicators { get; }
        #endregion [  HistoryRequest, ChartGroup, Charts, SecondarySeries, Indicators  ]

        #region [   IRunningStrategy, IBarStore, Color, Font   ]
        /// <summary>
        /// GetAtppStrategy yields a single IRunningStrategy. RunningStrategies yields a sequence of
        /// them, and IsSomeStrategyRunning answers only with a bool.
        /// </summary>
        IRunningStrategy GetAtppStrategy();
        IEnumerable<IRunningStrategy> RunningStrategies { get; }
        bool IsSomeStrategyRunning();
        IBarStore Bars { get; }
        /// <summary>
        /// Bar type is a plain string here. SetBarType and SetCandleUpBorder take it in the same
        /// form, and BarTypeChanged is a plain EventHandler.
        /// </summary>
        string BarType { get; }
        bool EnableBarUpdate { get; set; }
        /// <summary>
        /// Maximized has only a getter. The state is set through SetMaximizeStatus(bool), and
        /// MaxMinChartSize carries a bool in EventArgs&lt;bool&gt;.
        /// </summary>
        bool Maximized { get; }
        bool IsMarketTime { get; set; }
        bool IsActionBarEnabled { get; set; }
        bool IsContextMenuEnabled { get; set; }
        ChartTradeMarkersViewMode TradeMarkersViewMode { get; set; }
        bool ShowTradingData { get; set; }
        #endregion [   IRunningStrategy, IBarStore, Color, Font   ]

        #region [   Indexes   ]
        /// <summary>
        /// BarsPainted and BarsVisible are doubles, so a count may be fractional. The First/Last
        /// index members below are ints, and each has a DateTime counterpart for the same bar.
        /// </summary>
        double BarsPainted { get; }
        int FirstBarPainted { get; }
        DateTime FirstBarTimePainted { get; }
        int LastBarPainted { get; }
        DateTime LastBarTimePainted { get; }
        /// <summary>
        /// This second group mirrors the painted group for the visible range. GetXByBarIndex and
        /// GetXByBarDt accept the int and DateTime forms respectively.
        /// </summary>
        double BarsVisible { get; }
        int LastBarVisible { get; }
        DateTime LastBarTimeVisible { get; }
        int FirstBarVisible { get; }
        DateTime FirstBarTimeVisible { get; }
        #endregion [   Indexes   ]

        #region [   Aesthetics   ]
        /// <summary>
        /// These colours have only getters. The back colour is changed through SetBackColor, and
        /// GetBackColorAt reads a colour at a given point.
        /// </summary>
        Color BackColor { get; }
        Color ForeColor { get; }
        Color GradientBottomColor { get; }
        Color GradientTopColor { get; }
        /// <summary>The chart's colour scheme as its back colour shows it (135's imposition objects paint by it).</summary>
        ChartColorScheme DisplayColorScheme { get; }
        /// <summary>
        /// Font has only a getter. SetChartFont sets a font together with a colour, and
        /// ChartFontColor reads that colour back.
        /// </summary>
        Font Font { get; }
        /// <summary>
        /// Bar spacing, bar width, canvas bounds and bar margins are all integers. The coordinate
        /// helpers below return ints in the same way.
        /// </summary>
        int BarSpace { get; }
        int BarWidth { get; }
        int CanvasTop { get; }
        int CanvasBottom { get; }
        int CanvasRight { get; }
        int CanvasLeft { get; }
        int BarMarginRight { get; }
        int BarMarginLeft { get; }
        Color ChartFontColor { get; }
        /// <summary>
        /// Unlike the colours above, UpColor and DownColor have setters.
        /// </summary>
        Color UpColor { get; set; }
        Color DownColor { get; set; }
        TextRenderSettings TextRenderSettings { get; }
        ChartMode ChartMode { get; set; }
        bool IsExternalParametersManagement { get; set; }
        bool ShowStopLine { get; }
        /// <summary>
        /// These helpers map data to integer positions: a DateTime or bar index to x, and a double
        /// value to y. GetYByValue has one overload without a panel and one with an int panel. The
        /// panel count comes from PanelsCount.
        /// </summary>
        int GetXByBarDt(DateTime dt);
        int GetXByBarIndex(int index);
        int GetYByValue(double value);
        int GetYByValue(double value, int panel);
        /// <summary>
        /// Per-panel geometry, indexed by the same integer panel number that the drawing methods
        /// and CreateBarsBackColorManager take.
        /// </summary>
        int GetPanelZeroVisibleYCoordinate(int panel);
        int GetPanelHeight(int panel);
        #endregion [   Aesthetics   ]

        /// <summary>
        /// The getter returns IChartTradingPad, while SetTradingPad takes the narrower
        /// IChartStrategyTradingPad. TradingPadChanged has its own args type.
        /// </summary>
        IChartTradingPad GetTradingPad();
        /// <summary>
        /// Typed as the concrete Instrument, whereas AddInstrument, RemoveInstrument and
        /// LoadInstrument take IInstrument.
        /// </summary>
        Instrument Instrument { get; }
        bool IsInstrumentConnectionEnabled { get; set; }

        #region [   Quick trader   ]
        /// <summary>
        /// ZoomFactor is an int with only a getter. Zoom takes an int factor, while ZoomVertical
        /// takes a double.
        /// </summary>
        int ZoomFactor { get; }
        IChartQuickTrader QuickTrader { get; }
        #endregion [   Quick trader   ]

        ChartToolBarSettings ChartToolBarSettings { get; set; }

        /// <summary>
        /// The Changing and Changed events share HistoryRequestChangedEventArgs. OnHistoryLoaded
        /// passes the DatafeedHistoryRequest itself as the event argument.
        /// </summary>
        event EventHandler<HistoryRequestChangedEventArgs> HistoryRequestChanging;
        event EventHandler<HistoryRequestChangedEventArgs> HistoryRequestChanged;
        event EventHandler<DatafeedHistoryRequest> OnHistoryLoaded;
        event EventHandler<StrategyChangedEventArgs> StrategyChanged;
        event EventHandler<EventArgs<bool>> MaxMinChartSize;
        event EventHandler<TradingPadChangedEventArgs> TradingPadChanged;
        /// <summary>
        /// Mouse and drag events use the standard WinForms delegates, so handlers receive
        /// MouseEventArgs and DragEventArgs.
        /// </summary>
        event MouseEventHandler ChartPanelMouseDown;
        event MouseEventHandler ChartPanelMouseMove;
        event DragEventHandler DragEnter;
        event DragEventHandler DragDrop;
        event EventHandler BarTypeChanged;
        event EventHandler MasterViewChanged;
        event EventHandler MasterPriceViewChanged;
        event EventHandler MasterDateViewChanged;
        event EventHandler RequestDragDrop;
        event EventHandler ChartGroupCreateChart;
        event EventHandler ChartGroupRemoveChart;
        /// <summary>
        /// Loaded, Added and Removed all carry ChartIndicatorEventArgs.
        /// </summary>
        event EventHandler<ChartIndicatorEventArgs> IndicatorLoaded;
        event EventHandler<ChartIndicatorEventArgs> IndicatorAdded;
        event EventHandler<ChartIndicatorEventArgs> IndicatorRemoved;

        void SetTradingPad(IChartStrategyTradingPad tradingPad);
        ProfitLossOption GetProfitLossOption(ITradingTrade trade);

        /// <summary>
        /// Returns an int id. That id is what RemoveIndicator and ReloadIndicator take.
        /// AddIndicatorToChartTemplate likewise returns an id, which pairs with
        /// RemoveIndicatorFromTemplate.
        /// </summary>
        int AddIndicator(IIndicator indicator);
        int AddIndicatorToChartTemplate(IIndicator indicator);
        /// <summary>
        /// Generic over any T constrained to IIndicator. It returns a sequence of ids, so zero or
        /// several matches are possible. compareByName defaults to false when omitted.
        /// </summary>
        IEnumerable<int> GetIdForIndicatorsOfType<T>(bool compareByName = false) where T : IIndicator;
        void RemoveIndicator(int indicatorId);
        void RemoveIndicatorFromTemplate(int indicatorId);
        void ReloadIndicator(int indicatorId);
        void AddInstrument(IInstrument instrument);

        void RemoveInstrument(IInstrument instrument);
        /// <summary>
        /// lineColor is an optional nullable Color. Omitting it passes null, not a default colour
        /// value.
        /// </summary>
        void LoadInstrument(IInstrument instrument, IExternalDataSource dataSource, Color? lineColor = null);

        void SetChartFont(Font fnt, Color color);
        void SetCandleUpBorder(string barType, Color color, int width);

        #region [   Drawing methods   ]
        /// <summary>
        /// First overload set: every method here ends with showOnTop. Most take panel, owner, tag
        /// and autoScale, then one or more DateTime/double anchor points.
        /// </summary>
        IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x1, double anchor1Y, DateTime x2, double anchor2Y,
                                                         DateTime x3, double anchor3Y,
                                                         Color color, DashStyle dashStyle,
                                                         int width, bool showOnTop);

        /// <summary>
        /// When a caller omits the middle point, middleX defaults to default(DateTime) and middleY
        /// to double.NegativeInfinity. Those are the exact values the implementation receives.
        /// </summary>
        IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         Color color, DashStyle dashStyle, int width, bool showOnTop,
                                                         DateTime middleX = default(DateTime),
                                                         double middleY = double.NegativeInfinity);

        /// <summary>
        /// size is a nullable double, so passing null is distinct from passing any number.
        /// </summary>
        IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, double? size, bool showOnTop);

        IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y,
                                                         Color color, double? size, bool showOnTop);

        IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         Color color, DashStyle dashStyle, int width, bool showOnTop);

        IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, bool showOnTop);

        IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, bool showOnTop);

        /// <summary>
        /// Filled shapes take two colours: an outline colour and an areaColor.
        /// </summary>
        IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         Color color, Color areaColor, bool showOnTop);

        IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endTime, double endY,
                                                         bool showOnTop);

        IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         bool showOnTop);

        IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y,
                                                         DateTime anchor3Time, double anchor3Y,
                                                         bool showOnTop);

        /// <summary>
        /// Fibonacci time extensions omit the autoScale flag that most neighbouring methods carry.
        /// </summary>
        IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         bool showOnTop);

        IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x1, double y1, DateTime x2, double y2,
                                                         bool showOnTop);

        /// <summary>
        /// A horizontal line needs only a y value. The vertical line further down needs only a
        /// DateTime x.
        /// </summary>
        IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         double y, Color color, DashStyle dashStyle, int width, bool showOnTop);

        /// <summary>
        /// TrendLine and ExtendedLine have identical parameter lists and both return ITrendLine.
        /// Only the method name selects between them.
        /// </summary>
        ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         Color color, DashStyle dashStyle, int width, bool showOnTop);

        ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime startX, double startY, DateTime endX, double endY,
                                                         Color color, DashStyle dashStyle, int width, bool showOnTop);

        IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
                                                         Color color, DashStyle dashStyle, int width, bool showOnTop);

        IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                      DateTime startX, double startY, DateTime endX, double endY,
                                                      Color color, Color areaColor, bool showOnTop);

        /// <summary>
        /// A region is bounded by two IRegionBorder values instead of coordinates, and it takes no
        /// autoScale.
        /// </summary>
        IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, 
                                                         IRegionBorder border1, IRegionBorder border2,
                                                         Color outlineColor, Color areaColor, bool showOnTop);

        ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, bool showOnTop);

        /// <summary>
        /// Takes an integer yPixelOffset besides the DateTime/double anchor. Alignment is given
        /// three ways: a System.Drawing StringAlignment, a WinForms HorizontalAlignment and a
        /// VisualStyles VerticalAlignment.
        /// </summary>
        IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         string text, DateTime x, double y, int yPixelOffset,
                                                         Color textColor, Font font, StringAlignment alignment,
                                                         HorizontalAlignment hAlign, VerticalAlignment vAlign,
                                                         Color outlineColor, Color areaColor, bool showOnTop);

        /// <summary>
        /// The fixed text variant is placed by a TextPosition value rather than by time and price,
        /// and it takes no autoScale.
        /// </summary>
        ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag,
                                                         string text, TextPosition textPosition,
                                                         Color textColor, Font font,
                                                         Color outlineColor, Color areaColor, bool showOnTop);

        ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime anchor1X, double anchor1Y,
                                                         DateTime anchor2X, double anchor2Y,
                                                         DateTime anchor3X, double anchor3Y,
                                                         Color color, Color areaColor, bool showOnTop);

        ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, bool showOnTop);

        ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime x, double y, Color color, bool showOnTop);

        IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag,
                                                         DateTime x, Color color,
                                                         DashStyle dashStyle, int width, bool showOnTop);

        /// <summary>
        /// A trend channel is defined by two anchors, unlike the three-anchor pitchfork and
        /// Fibonacci projections.
        /// </summary>
        ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                         DateTime anchor1Time, double anchor1Y,
                                                         DateTime anchor2Time, double anchor2Y, bool showOnTop);
        #endregion [   Drawing  methods   ]



        /// <summary>
        /// Second overload set: the same methods without the trailing showOnTop bool. C# picks this
        /// set whenever the call stops after the last style argument. For AddDrawingArc, a call
        /// ending (..., width, someDate) binds here with someDate as middleX. A call ending (...,
        /// width, true) binds to the first set.
        /// </summary>
        IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                     DateTime x1, double anchor1Y, DateTime x2, double anchor2Y,
                                                     DateTime x3, double anchor3Y,
                                                     Color color, DashStyle dashStyle,
                                                     int width);

        IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                           DateTime startX, double startY, DateTime endX, double endY,
                           Color color, DashStyle dashStyle, int width,
                           DateTime middleX = default(DateTime),
                           double middleY = double.NegativeInfinity);

        IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                       DateTime x, double y, Color color, double? size);

        IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                   DateTime x, double y,
                                   Color color, double? size);

        IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                       DateTime startX, double startY, DateTime endX, double endY,
                                       Color color, DashStyle dashStyle, int width);

        IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                   DateTime x, double y, Color color);

        IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                           DateTime x, double y, Color color);

        IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                   DateTime startX, double startY, DateTime endX, double endY,
                                   Color color, Color areaColor);

        IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                   DateTime startX, double startY, DateTime endTime, double endY);

        IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                               DateTime startX, double startY, DateTime endX, double endY);

        IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                             DateTime anchor1Time, double anchor1Y, DateTime anchor2Time,
                                                             double anchor2Y, DateTime anchor3Time, double anchor3Y);

        IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag,
                                                                   DateTime startX, double startY, DateTime endX, double endY);

        IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                   DateTime x1, double y1, DateTime x2, double y2);

        IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                                 double y, Color color, DashStyle dashStyle, int width);

        ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                       DateTime startX, double startY, DateTime endX, double endY,
                                       Color color, DashStyle dashStyle, int width);

        ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                          DateTime startX, double startY, DateTime endX, double endY,
                                          Color color, DashStyle dashStyle, int width);

        IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                    DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
                                    Color color, DashStyle dashStyle, int width);

        IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                       DateTime startX, double startY, DateTime endX, double endY,
                                       Color color, Color areaColor);

        IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag,
                                                         IRegionBorder border1, IRegionBorder border2,
                                                         Color outlineColor, Color areaColor);

        ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                 DateTime x, double y, Color color);

        IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                             string text, DateTime x, double y, int yPixelOffset,
                             Color textColor, Font font, StringAlignment alignment,
                             HorizontalAlignment hAlign, VerticalAlignment vAlign,
                             Color outlineColor, Color areaColor);

        ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag,
                                       string text, TextPosition textPosition,
                                       Color textColor, Font font,
                                       Color outlineColor, Color areaColor);

        ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                     DateTime anchor1X, double anchor1Y,
                                     DateTime anchor2X, double anchor2Y,
                                     DateTime anchor3X, double anchor3Y,
                                     Color color, Color areaColor);

        ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                         DateTime x, double y, Color color);

        ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                         DateTime x, double y, Color color);

        IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag,
                                             DateTime x, Color color,
                                             DashStyle dashStyle, int width);

        /// <summary>
        /// The time alert exists only in this one form. showOnTop is optional here, defaulting to
        /// false. label and image default to null.
        /// </summary>
        ITimeAlertDrawing AddDrawingTimeAlert(int panel, IIndicatorStrategy owner, string tag,
                                              DateTime x, Color color, DashStyle dashStyle, int width,
                                              string label = null, Image image = null,
                                              bool showOnTop = false);

        ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
                                             DateTime anchor1Time, double anchor1Y,
                                             DateTime anchor2Time, double anchor2Y);
        /// <summary>
        /// Removal works either by the drawing object or by an int id, and both overloads report
        /// success as a bool. GetDrawObjects enumerates the IDrawObject instances.
        /// </summary>
        bool RemoveDrawObject(IDrawObject drawing);
        bool RemoveDrawObject(int id);
        IEnumerable<IDrawObject> GetDrawObjects();
        void MarkAsInvalidate();
        /// <summary>
        /// Takes two flags and an integer offset for multi-series base-bar handling.
        /// </summary>
        void SetMultiSeriesBaseBar(bool isRelative, bool isReverse, int offset);

        bool CopyrightWatermark { get; set; }

        TradingPanelCollapsedStatus TradingPanelCollapsedStatus { get; }
        string TemplateCategory { get; }

        /// <summary>
        /// Unlike IChartGroup.ApplyChartsTemplatePart, this chart-level version takes no initiator
        /// chart.
        /// </summary>
        void ApplyTemplatePart(TemplateItem template, ChartTemplatePart templatePart);
        /// <summary>
        /// The flags are drawWatermark and drawWhiteBackground. IChartGroup.Draw2Image also takes
        /// two bools, but in the order chartOnly, drawWatermark, so positional calls are not
        /// interchangeable.
        /// </summary>
        Image Draw2Image(bool drawWatermark, bool drawWhiteBackground);
        void SaveChart(string fileName);
        void ShowHideTradingPanel();
        /// <summary>
        /// The parameterless overload and the template overload share the name. Only the latter
        /// names an IChartTradingPadTemplate.
        /// </summary>
        void ShowHideTradingPanel(IChartTradingPadTemplate template);
        void AlignView2Objects();
        /// <summary>
        /// growOnly is the single input, and the result is a bool.
        /// </summary>
        bool AutoScaleChart(bool growOnly);
        /// <summary>
        /// Settings arrive as a plain object, so this signature does not check their type at
        /// compile time.
        /// </summary>
        void SynchronizeActionBar(object actionBarSettings);
        void SynchronizeHistoryRequest(DatafeedHistoryRequest request);
        void OpenQuickTraderSettings();
        /// <summary>
        /// Returns an IChartPanelManager for one panel. That type is IDisposable, so the caller
        /// holds the object and can dispose it.
        /// </summary>
        IChartPanelManager CreateBarsBackColorManager(int panel);
        void SetBarType(string barType);
        /// <summary>
        /// SetStrategy takes an already running strategy. StartStrategy takes an IStrategy.
        /// StartValbeZaPlusPlus also takes an instrument and a time frame.
        /// </summary>
        void SetStrategy(IRunningStrategy strategy);
        void ReloadStrategies();
        void StartStrategy(IStrategy strategy);
        void StartValbeZaPlusPlus(IStrategy strategy, Instrument instrument, ITimeFrame timeFrame);
        void RemoveStrategy();

        bool IsCustomActionBar();
        /// <summary>
        /// UpdateActionBar is overloaded with and without a reset flag. IsCustomActionBar reports a
        /// bool.
        /// </summary>
        void UpdateActionBar(bool reset);
        void UpdateActionBar();

        void SetBuySellActions(IEnumerable<ChartBuySellEntrySignalDesc> actions);
        void LoadChart(IExternalChartDataSource dataSource);
        void ReloadChart();
        /// <summary>
        /// Takes a Delegate and an object array of its arguments, the same shape as
        /// Control.BeginInvoke.
        /// </summary>
        void AsyncInvoke(Delegate method, object[] args);
        void Zoom(int zoomFactor);
        void ZoomVertical(double zoomFactor);
        /// <summary>
        /// Scope and mean are doubles set separately. SetYRange sets a min/max pair directly, and
        /// GetMinVisiblePrice and GetMaxVisiblePrice read the visible bounds.
        /// </summary>
        void SetChartScope(double scope);
        void SetChartMean(double mean);
        void UpdateSnapshot(ITradingTrade trade);
        void SetMaximizeStatus(bool bMaximize);
        /// <summary>
        /// The date range is given as a start and an end DateTime.
        /// </summary>
        void SetDateRange(DateTime startDate, DateTime endDate);
        void SetYRange(double min, double max);
        void CheckObsoleteOptionWarnings();
        void AddOptionTradingWarnings();
        double GetMinVisiblePrice();
        double GetMaxVisiblePrice();
        void SetBackColor(Color backColor);

        /// <summary>Gets the background color of the chart at the specified position.</summary>
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        Color GetBackColorAt(int x, int y);
        /// <summary>
        /// Like the other post builders here, it takes a nullable forChartGroup that defaults to
        /// null and returns a SocialNetworkPost.
        /// </summary>
        SocialNetworkPost GetChartPost(bool? forChartGroup = null);
        SocialNetworkPost GetChartPostWithAnalytics(bool? forChartGroup = null);
        /// <summary>
        /// A bool check that stands beside the post builders.
        /// </summary>
        bool CanShareTrade();
        SocialNetworkPost GetChartPostWithOrdersSetup(bool? forChartGroup = null);

        /// <summary>Generates a chart post with ValbeZa++ setup tool visible.</summary>
        /// <param name="forChartGroup">If <see langword="true" /> or <see langword="false" /> then <see
        /// langword="true" /> or <see langword="false" /> ; otherwise use global setting.</param>
        /// <returns>An instance of <see cref="SocialNetworkPost">SocialNetworkPost</see> class.</returns>
        SocialNetworkPost GetChartPostWithAtPlusPlusSetupTool(bool? forChartGroup = null);
    }
}
