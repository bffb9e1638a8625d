using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using ValbeZa.Plugins;

// ReSharper disable once CheckNamespace

namespace ValbeZa.API
{
    /// <summary>
    /// Public API class to access and manipulate a chart.
    /// You cannot create an instance of this class with new or by cloning. Use one of the chart's events to get a chart instance.
    /// Every time an event will be fired a new chart instance will be created. Previously created instances may became stale (e.g. nevigation of chart through history).
    /// You can compare two chart instances with the == and the Equals operator. It will return true if they point to the same chart.
    /// <br />
    /// Example 1 Setting a WPx level with the trading pad's SLLimit and TPLimit double click events:<br />
    /// <code><![CDATA[
    /// 01 public override void Tick()
    /// 02 {
    /// 03     // register event
    /// 04     if (ChartInfo != null)
    /// 05     {
    /// 06         ChartInfo.ChartPanelMouseUp -= EventHandlerMouseUp;
    /// 07         ChartInfo.ChartPanelMouseUp += EventHandlerMouseUp;
    /// 08     }
    /// 09 } 
    /// 10 
    /// 11 void EventHandlerMouseUp(object sender, MouseEventArgs e)
    /// 12 {
    /// 13     // we are only interested in double clicks
    /// 14     if (e.Clicks != 2)
    /// 15         return;
    /// 16 
    /// 17     IChartTradingPad tp = ChartInfo.GetTradingPad();
    /// 18     if (tp == null)
    /// 19         return;
    /// 20     
    /// 21     int y = e.Y;
    /// 22     double dPrice = ChartInfo.GetPriceByY(y);
    /// 23     
    /// 24     // align price to next instrument tick
    /// 25     dPrice = InstrumentManager.GetNextTickValue(ChartInfo.Instrument, dPrice);
    /// 26     
    /// 27     IChartStrategyTradingPad atp = tp as IChartStrategyTradingPad;
    /// 28     if (atp != null)
    /// 29     {
    /// 30         atp.SLLimit = SLNumericUpDown.Value = dPrice;
    /// 31     }
    /// 32 
    /// 33     IChartStrategyTradingPad atp = tp as IChartStrategyTradingPad;
    /// 34     if (atp != null)
    /// 35     {
    /// 36         atp.TPLimit = TPNumericUpDown.Value = dPrice;
    /// 37     }
    /// 38 }
    /// }
    /// ]]></code>
    /// </summary>
    public class Chart : IDisposable, ICloneable
    {
        #region Members

        private readonly IChart             _chart;
        private readonly int                _panel;
        private readonly IndicatorStrategyBase _owner;
        private readonly ChartDrawings      _drawings;
        private IChartPanelManager          _panelManager;

        /// <summary>
        /// Maps an indicator tag to the count of tags at the moment it was added. For example, the
        /// third distinct tag gets 2. After a removal, a later tag can be given a number already in
        /// use. The map belongs to this instance only, so a fresh wrapper starts empty and knows no
        /// tags added through another wrapper.
        /// </summary>
        private readonly Dictionary<string, int> _indicatorTags;

        /// <summary>
        /// Occurs when a mouse button is released over the chart panel.
        /// </summary>
        public event MouseEventHandler ChartPanelMouseUp
        {
            add
            {
                // Subscribers are stored in a private delegate. They are called only when the host
                // calls ProcessChartPanelMouseUp on this same instance. A handler added to one
                // wrapper is not seen by another wrapper of the same chart.
                _mouseUpHandler += value;
            }
            remove
            {
                _mouseUpHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when a mouse button is pressed over the chart panel.
        /// </summary>
        public event MouseEventHandler ChartPanelMouseDown
        {
            add
            {
                // Stored privately and raised only through ProcessChartPanelMouseDown on this
                // instance.
                _mouseDownHandler += value;
            }
            remove
            {
                _mouseDownHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when the mouse is moved over the chart panel.
        /// </summary>
        public event MouseEventHandler ChartPanelMouseMove
        {
            add
            {
                // Stored privately and raised only through ProcessChartPanelMouseMove on this
                // instance.
                _mouseMoveHandler += value;
            }
            remove
            {
                _mouseMoveHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when the chart panel is double clicked.
        /// </summary>
        public event MouseEventHandler ChartPanelMouseDoubleClick
        {
            add
            {
                // Stored privately and raised only through ProcessChartPanelMouseDoubleClick on
                // this instance.
                _mouseDoubleClickHandler += value;
            }
            remove
            {
                _mouseDoubleClickHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when the price view is being changed.
        /// </summary>
        public event EventHandler ChartPriceViewChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Occurs when the time scale is being changed.
        /// </summary>
        public event EventHandler ChartDateViewChanged
        {
            add
            {
            }
            remove
            {
            }
        }
        /// <summary>
        /// One multicast delegate per mouse event. It is null while there are no subscribers, which
        /// is why every Process method checks for null before invoking.
        /// </summary>
        private MouseEventHandler _mouseUpHandler;
        private MouseEventHandler _mouseDownHandler;
        private MouseEventHandler _mouseMoveHandler;
        private MouseEventHandler _mouseDoubleClickHandler;

        private DateTime? _timescaleLastTimestamp = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Will be set automatically after this instance has been created.
        /// It is used to identify chart instances. Will be unique in a running application instance/process.
        /// The chart id is different on every new application start.
        /// 
        /// Use it to store chart related informations across ticks (cannot be serialized).
        /// Clear any related information with the ChartRemoved event.
        /// </summary>
        public string ChartId
        {
            get
            {
                return _chart.Id;
            }
        }

        /// <summary>
        /// Initializes a new instance of the chart.
        /// </summary>
        /// <param name="chart">The original chart.</param>
        /// <param name="owner"></param>
        public Chart(IChart chart, IndicatorStrategyBase owner)
        {
            // The single-panel constructor leaves _panel at its default of 0. That matches
            // PanelManagers[0], which is picked further down.
            _chart = chart;
            _owner = owner;
            _drawings = new ChartDrawings();
            // Removals reported by the drawing collection are routed back to this wrapper through
            // DrawingRemoved.
            _drawings.ItemRemoved += DrawingRemoved;
            
            _indicatorTags = new Dictionary<string, int>();

            // The panel manager chosen here is always the one of the first panel.
            _panelManager = chart.CreateBarsBackColorManager(0);
        }

        
        /// <summary>
        ///  Initializes a new instance of the chart.
        /// </summary>
        /// <param name="chart">The original chart.</param>
        /// <param name="panel">The panel the strategy tick is running on.</param>
        /// <param name="owner">The strategy this chart is attached to</param>
        public Chart(IChart chart, int panel, IndicatorStrategyBase owner)
            : this(chart, owner)
        {
            // This runs after the chained constructor. That one has already taken the manager of
            // panel 0, so the manager must be fetched again for the requested panel.
            _panel = panel;

            _panelManager = chart.CreateBarsBackColorManager(_panel);
        }

        #endregion

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Refreshes the chart.
        /// </summary>
        public void Refresh()
        {
            _chart.MarkAsInvalidate();
        }

        /// <summary>
        /// Gets the size of the chart.
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size(_chart.CanvasRight - _chart.CanvasLeft, _chart.CanvasBottom - _chart.CanvasTop);
            }
        }

        /// <summary>
        /// Gets the visibility of the chart.
        /// </summary>
        public bool Visible
        {
            get
            {
                // A missing underlying chart is reported as visible. Otherwise the panel must be
                // one of the chart's panels.
                return this._chart == null || _panel < _chart.PanelsCount;
            }
        }

        /// <summary>
        /// Gets the bar type of the chart.
        /// </summary>
        public string BarType
        {
            get
            {
                // Without an underlying chart an empty name is returned, so callers always get a
                // non-null bar type string.
                return _chart != null ? _chart.BarType : string.Empty;
            }
        }
        
        /// <summary>
        /// Gets the back color of the chart.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _chart.BackColor;
            }
        }

        /// <summary>
        /// Gets the gradient bottom color of the chart.
        /// </summary>
        public Color GradientBottomColor
        {
            get
            {
                return _chart.GradientBottomColor;
            }
        }

        /// <summary>
        /// Gets the gradient top color of the chart.
        /// </summary>
        public Color GradientTopColor
        {
            get
            {
                return _chart.GradientTopColor;
            }
        }

        /// <summary>
        /// Gets the fore color of the chart.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return _chart.ForeColor;
            }
        }

        /// <summary>
        /// Gets the chart font.
        /// </summary>
        public Font Font
        {
            get
            {
                return _chart.Font;
            }
        }

        /// <summary>
        /// Gets the instrument associated with the chart.
        /// </summary>
        public Instrument Instrument
        {
            get
            {
                return _chart.Instrument;
            }
        }

        /// <summary>
        /// Gets the Amount of bars visibly painted on the chart.
        /// </summary>
        public int BarsPainted
        {
            get
            {
                return (int)_chart.BarsPainted;
            }
        }

        /// <summary>
        /// Gets the last bar index painted.
        /// </summary>
        public int LastBarPainted
        {
            get
            {
                return _chart.LastBarPainted;
            }
        }

        /// <summary>
        /// Gets the last bar time painted.
        /// </summary>
        public DateTime LastBarTimePainted
        {
            get
            {
                return _chart.LastBarTimePainted;
            }
        }

        /// <summary>
        /// Gets the first bar index painted.
        /// </summary>
        public int FirstBarPainted
        {
            get
            {
                return _chart.FirstBarPainted;
            }
        }

        /// <summary>
        /// Gets the first bar time painted.
        /// </summary>
        public DateTime FirstBarTimePainted
        {
            get
            {
                return _chart.FirstBarTimePainted;
            }
        }

        /// <summary>
        /// Gets the number of bars visible on the chart.
        /// </summary>
        public double BarsVisible
        {
            get
            {
                return _chart.BarsVisible;
            }
        }

        /// <summary>
        /// Gets the last bar index visible.
        /// </summary>
        public int LastBarVisible
        {
            get
            {
                return _chart.LastBarVisible;
            }
        }

        /// <summary>
        /// Gets the last bar time visible.
        /// </summary>
        public DateTime LastBarTimeVisible
        {
            get
            {
                return _chart.LastBarTimeVisible;
            }
        }

        /// <summary>
        /// Gets the first bar index visible.
        /// </summary>
        public int FirstBarVisible
        {
            get
            {
                return _chart.FirstBarVisible;
            }
        }

        /// <summary>
        /// Gets the first bart time visible.
        /// </summary>
        public DateTime FirstBarTimeVisible
        {
            get
            {
                return _chart.FirstBarTimeVisible;
            }
        }

        /// <summary>
        /// Gets the history request for the loaded chart.
        /// </summary>
        public DatafeedHistoryRequest HistoryRequest
        {
            get
            {
                return _chart.HistoryRequest;
            }
        }

        /// <summary>
        /// Gets the amount of chart panels. Is at least 2 and at most 10.
        /// </summary>
        public int PanelsCount
        {
            get
            {
                return _chart.PanelsCount;
            }
        }

        /// <summary>
        /// Gets the profit loss options for the current chart.
        /// </summary>
        public ProfitLossOption ProfitLossOption
        {
            get
            {
                return _chart.GetProfitLossOption(null);
            }
        }

        /// <summary>
        /// Gets the visibility of the trading data for the current chart.
        /// </summary>
        public bool ShowTradingData
        {
            get
            {
                return _chart.ShowTradingData;
            }
        }

        /// <summary>
        /// Gets the visibility of the stop lines for the current chart.
        /// </summary>
        public bool ShowStopLines
        {
            get
            {
                return _chart.ShowStopLine;
            }
        }

        /// <summary>
        /// Gets the current trading pad for the current chart.
        /// Returns null if no trading pad has been assigned.
        /// </summary>
        /// <returns>An trading pad for the current chart or null.</returns>
        public IChartTradingPad GetTradingPad()
        {
            return _chart.GetTradingPad();
        }

        /// <summary>
        /// Sets the strategy trading pad for the current chart.
        /// </summary>
        /// <param name="tradingPad">A strategy trading pad.</param>
        public void SetTradingPad(IChartStrategyTradingPad tradingPad)
        {
            // A null pad is ignored, and whatever pad is already assigned stays in place. Passing
            // null therefore cannot clear the pad.
            if (tradingPad != null)
            {
                _chart.SetTradingPad(tradingPad);
            }
        }

        /// <summary>
        /// Show or Hide the chart trading pad
        /// </summary>
        public void ShowHideTradingPanel()
        {
            _chart.ShowHideTradingPanel();
        }

        /// <summary>
        /// Gets the quick tradr for the current chart.
        /// </summary>
        public IChartQuickTrader QuickTrader
        {
            get
            {
                return _chart.QuickTrader;
            }
        }

        /// <summary>
        /// Replaces all performed buy/sell signals on the current chart with the given ones.
        /// </summary>
        /// <param name="actions">All entry signals to chart.</param>
        public void SetBuySellActions(IEnumerable<ChartBuySellEntrySignalDesc> actions)
        {
            // A null sequence leaves the signals unchanged instead of clearing them.
            if (actions == null)
                return;

            // An array argument is used as is. Any other sequence is copied once into an array, so
            // a lazy query is enumerated only one time.
            IEnumerable<ChartBuySellEntrySignalDesc> acts = actions as ChartBuySellEntrySignalDesc[] ??
                                                            actions.ToArray();

            _chart.SetBuySellActions(acts);
        }

        /// <summary>
        /// Saves the chart with the given filename.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        public void SaveChart(string fileName)
        {
            _chart.SaveChart(fileName);
        }

        /// <summary>
        /// Gets the available chart drawings. Chart drawings are created and existing drawings can be manipulated
        /// by plugins and strategies.
        /// </summary>
        public ChartDrawings Drawings
        {
            get
            {
                return _drawings;
            }
        }

        /// <summary>
        /// Gets the current chart mode.
        /// </summary>
        public ChartMode ChartMode
        {
            get
            {
                return _chart.ChartMode;
            }
        }

        /// <summary>
        /// Gets the internal instance of the chart.
        /// </summary>
        internal IChart OriginalChart { get { return _chart; } }

        /// <summary>
        /// Converts a chart point to global screen coordinates.
        /// </summary>
        /// <param name="point">The point to get screen coordinates for.</param>
        /// <returns>The screen coordinates.</returns>
        public Point PointToScreen(Point point)
        {
            return _chart.PointToScreen(point);
        }

        /// <summary>
        /// Gets the chart panel
        /// </summary>
        public int Panel { get { return _panel; } }
        #region Drawing Methods

        #region Drawing New Style NG

        /// <summary>
        /// Adds an Andrews Pitchfork to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Andrews Pitchfork. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x1">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="x2">The anchor 2 time value.</param>
        /// <param name="anchor2Y">The anchor 2 price value.</param>
        /// <param name="x3">The anchor 3 time value.</param>
        /// <param name="anchor3Y">The anchor 3 price value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new ANdrews Pitchfork.</returns>
        internal IAndrewsPitchfork AddAndrewsPitchfork(string tag, bool autoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y,
            DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingAndrewsPitchfork(_panel, _owner, tag, autoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, showOnTop));
        }

        /// <summary>
        /// Adds an arc to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new arc. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the arc.</param>
        /// <param name="startY">The y coordinate of the start of the arc.</param>
        /// <param name="endX">The x value of the end of the arc.</param>
        /// <param name="endY">The y coordinate of the end of the arc.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <param name="middleX">The x coordinate of the middle of the arc.</param>
        /// <param name="middleY">The y coordinate of the middle of the arc.</param>
        /// <returns>The new arc.</returns>
        internal IArc AddArc(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
          Color color, DashStyle dashStyle, int width, bool showOnTop, DateTime middleX = default(DateTime), double middleY = Double.NegativeInfinity)
        {
            return Keep(tag, _chart.AddDrawingArc(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop, middleX, middleY));
        }

        /// <summary>
        /// Adds an down arrow to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new down arrow. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="size">The size of the down arrow.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new down arrow.</returns>
        internal IArrowDown AddArrowDown(string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingArrowDown(_panel, _owner, tag, autoScale, x, y, color, size, showOnTop));
        }

        /// <summary>
        /// Adds an up arrow to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new up arrow. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="size">The size of the up arrow.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new up arrow.</returns>
        internal IArrowUp AddArrowUp(string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingArrowUp(_panel, _owner, tag, autoScale, x, y, color, size, showOnTop));
        }

        /// <summary>
        /// Adds an arrow line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new arrow line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the arrow line.</param>
        /// <param name="startY">The y coordinate of the start of the arrow line.</param>
        /// <param name="endX">The x value of the end of the arrow line.</param>
        /// <param name="endY">The y coordinate of the end of the arrow line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new arrow line.</returns>
        internal IArrowLine AddArrowLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingArrowLine(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop));
        }
        /// <summary>
        /// Adds a diamond to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new diamond. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new diamond.</returns>
        internal IDiamond AddDiamond(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingDiamond(_panel, _owner, tag, autoScale, x, y, color, showOnTop));
        }
        /// <summary>
        /// Adds a dot to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new dot. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new dot.</returns>
        internal IDot AddDot(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingDot(_panel, _owner, tag, autoScale, x, y, color, showOnTop));
        }

        /// <summary>
        /// Adds an ellipse to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new ellipse. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the ellipse.</param>
        /// <param name="startY">The y coordinate of the start of the ellipse.</param>
        /// <param name="endX">The x value of the end of the ellipse.</param>
        /// <param name="endY">The y coordinate of the end of the ellipse.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new ellipse.</returns>
        internal IEllipse AddEllipse(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
            Color color, Color areaColor, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingEllipse(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, showOnTop));
        }
        /// <summary>
        /// Adds a Fibonacci circle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci circle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the center of the Fibonacci circle.</param>
        /// <param name="startY">The y coordinate of the center of the Fibonacci circle.</param>
        /// <param name="endTime">The x value of the end of the Fibonacci circle.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci circle.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new Fibonacci circle.</returns>
        internal IFibonacciCircle AddFibonacciCircle(string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY,
            bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingFibonacciCircle(_panel, _owner, tag, autoScale, startX, startY, endTime, endY, showOnTop));
        }

        /// <summary>
        /// Adds a Fibonacci retracements to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci retracements. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the Fibonacci retracements.</param>
        /// <param name="startY">The y coordinate of the start of the Fibonacci retracements.</param>
        /// <param name="endX">The x value of the end of the Fibonacci retracements.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci retracements.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new Fibonacci retracement.</returns>
        internal IFibonacciRetracements AddFibonacciRetracements(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
            bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingFibonacciRetracements(_panel, _owner, tag, autoScale, startX, startY, endX, endY, showOnTop));
        }

        /// <summary>
        /// Adds a Fibonacci projections to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci projections. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1Time">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2Time">The x value of the anchor 2.</param>
        /// <param name="anchor2Y">The y coordinate of the anchor 2.</param>
        /// <param name="anchor3Time">The x value of the anchor 3.</param>
        /// <param name="anchor3Y">The y coordinate of anchor 3.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new Fibonacci projections.</returns>
        internal IFibonacciProjections AddFibonacciProjections(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y,
            DateTime anchor3Time, double anchor3Y, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingFibonacciProjections(_panel, _owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, showOnTop));
        }

        /// <summary>
        /// Adds a Fibonacci time extensions to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci time extensions. This tag can be used to access the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the Fibonacci time extensions.</param>
        /// <param name="startY">The y coordinate of the start of the Fibonacci time extensions.</param>
        /// <param name="endX">The x value of the end of the Fibonacci time extensions.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci time extensions.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new Fibonacci time extensions.</returns>
        internal IFibonacciTimeExtensions AddFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY,
            bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingFibonacciTimeExtensions(_panel, _owner, tag, startX, startY, endX, endY, showOnTop));
        }

        /// <summary>
        /// Adds a Gann fan to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Gann fan. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x1">The x value of the start of the Gann fan.</param>
        /// <param name="y1">The y coordinate of the start of the Gann fan.</param>
        /// <param name="x2">The x value of the end of the Gann fan.</param>
        /// <param name="y2">The y coordinate of the end of the Gann fan.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new Gann fan.</returns>
        internal IGannFan AddGannFan(string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingGannFan(_panel, _owner, tag, autoScale, x1, y1, x2, y2, showOnTop));
        }

        /// <summary>
        /// Adds an trend line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new trend line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the trend line.</param>
        /// <param name="startY">The y coordinate of the start of the trend line.</param>
        /// <param name="endX">The x value of the end of the trend line.</param>
        /// <param name="endY">The y coordinate of the end of the trend line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new trend line.</returns>
        internal ITrendLine AddTrendLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTrendLine(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop));
        }

        /// <summary>
        /// Adds an extended line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new extended line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the extended line.</param>
        /// <param name="startY">The y coordinate of the start of the extended line.</param>
        /// <param name="endX">The x value of the end of the extended line.</param>
        /// <param name="endY">The y coordinate of the end of the extended line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new extended line.</returns>
        internal ITrendLine AddExtendedLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
          Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingExtendedLine(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop));
        }

        /// <summary>
        /// Adds a ray to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new ray. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1X">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2X">The start time value.</param>
        /// <param name="anchor2Y">The start price value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new ray.</returns>
        internal IRay AddRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
         Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingRay(_panel, _owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, showOnTop));
        }

        /// <summary>
        /// Adds a rectangle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new rectangle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the rectangle.</param>
        /// <param name="startY">The y coordinate of the start of the rectangle.</param>
        /// <param name="endX">The x value of the end of the rectangle.</param>
        /// <param name="endY">The y coordinate of the end of the rectangle.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new rectangle.</returns>
        internal IRectangle AddRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, Color areaColor, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingRectangle(_panel, _owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a region to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new region. This tag can be used to access the drawing.</param>
        /// <param name="startIndex">The index of the start of the region.</param>
        /// <param name="endIndex">The index of the end of the region.</param>
        /// <param name="timeSeries">The time series to use.</param>
        /// <param name="series">The data series to use.</param>
        /// <param name="y">The y coordinate of the region.</param>
        /// <param name="outlineColor">The color to use for outline.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new region.</returns>
        internal IRegion AddRegion(string tag, int startIndex, int endIndex, ITimeSeries timeSeries, IDataSeries series, double y,
            Color outlineColor, Color areaColor, bool showOnTop)
        {
            int first = Math.Min(startIndex, endIndex), last = Math.Max(startIndex, endIndex);
            return Keep(tag, _chart.AddDrawingRegion(_panel, _owner, tag, new SeriesRegionBorder(series, timeSeries, first, last),
                new ValueRegionBorder(y, timeSeries, first, last), outlineColor, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a region to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new region. This tag can be used to access the drawing.</param>
        /// <param name="startIndex">The index of the start of the region.</param>
        /// <param name="endIndex">The index of the end of the region.</param>
        /// <param name="timeSeries">The time series to use.</param>
        /// <param name="series1">The first data series to use.</param>
        /// <param name="series2">The second data series to use.</param>
        /// <param name="outlineColor">The color to use for outline.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new region.</returns>
        internal IRegion AddRegion(string tag, int startIndex, int endIndex, ITimeSeries timeSeries, IDataSeries series1,
            IDataSeries series2, Color outlineColor, Color areaColor, bool showOnTop)
        {
            int first = Math.Min(startIndex, endIndex), last = Math.Max(startIndex, endIndex);
            return Keep(tag, _chart.AddDrawingRegion(_panel, _owner, tag, new SeriesRegionBorder(series1, timeSeries, first, last),
                new SeriesRegionBorder(series2, timeSeries, first, last), outlineColor, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a square to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new square. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new square.</returns>
        internal ISquare AddSquare(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingSquare(_panel, _owner, tag, autoScale, x, y, color, showOnTop));
        }
        /// <summary>
        /// Adds a text to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new text. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="text">The string to display.</param>
        /// <param name="x">The x value to use for the text.</param>
        /// <param name="y">The y value to use for the text.</param>
        /// <param name="yPixelOffset">The pixel offset of the text.</param>
        /// <param name="textColor">The color for the text.</param>
        /// <param name="font">The font to use.</param>
        /// <param name="alignment">The text alignment.</param>
        /// <param name="hAlign">The horizontal text alignment.</param>
        /// <param name="vAlign">The vertical text alignment.</param>
        /// <param name="outlineColor">The color to use for the outline.</param>
        /// <param name="areaColor">The color to use for the area.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new text.</returns>
        internal IText AddText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor,
           Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor,
           Color areaColor, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingText(_panel, _owner, tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a fixed text to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new fixed text. This tag can be used to access the drawing.</param>
        /// <param name="text">The string to display.</param>
        /// <param name="textPosition">The text position.</param>
        /// <param name="textColor">The color for the text.</param>
        /// <param name="font">The font to use.</param>
        /// <param name="outlineColor">The color to use for the outline.</param>
        /// <param name="areaColor">The color to use for the area.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new fixed text.</returns>
        internal ITextFixed AddTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font,
            Color outlineColor, Color areaColor, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTextFixed(_panel, _owner, tag, text, textPosition, textColor, font, outlineColor, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a triangle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1X">The x coordinate of anchor 1.</param>
        /// <param name="anchor1Y">The y coordinate of anchor 1.</param>
        /// <param name="anchor2X">The x coordinate of anchor 2.</param>
        /// <param name="anchor2Y">The y coordinate of anchor 2.</param>
        /// <param name="anchor3X">The x coordinate of anchor 3.</param>
        /// <param name="anchor3Y">The y coordinate of anchor 3.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangle AddTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
            DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTriangle(_panel, _owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, showOnTop));
        }

        /// <summary>
        /// Adds a triangle up to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle up. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangleUp AddTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTriangleUp(_panel, _owner, tag, autoScale, x, y, color, showOnTop));
        }

        /// <summary>
        /// Adds a triangle down to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle down. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangleDown AddTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTriangleDown(_panel, _owner, tag, autoScale, x, y, color, showOnTop));
        }

        /// <summary>
        /// Adds a horizontal line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new horizontal line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="y">The height of the horizontal line.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new horizontal line.</returns>
        internal IHorizontalLine AddHorizontalLine(string tag, bool autoScale, double y, Color color,
             DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingHorizontalLine(_panel, _owner, tag, autoScale, y, color, dashStyle, width, showOnTop));
        }

        /// <summary>
        /// Adds a vertical line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new vertical line. This tag can be used to access the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new vertical line.</returns>
        internal IVerticalLine AddVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingVerticalLine(_panel, _owner, tag, x, color, dashStyle, width, showOnTop));
        }


        /// <summary>
        /// Adds a time alert drawing to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new drawing time alert. This tag can be used to access the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="label">The label to use.</param>
        /// <param name="image">Specifies  the icon to use with the label. Set to null to hide the imgae.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new drawing time alert.</returns>
        internal ITimeAlertDrawing AddDrawingTimeAlert(string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false)
        {
            return Keep(tag, _chart.AddDrawingTimeAlert(_panel, _owner, tag, x, color, dashStyle, width, label, image, showOnTop));
        }


        /// <summary>
        /// Adds a trend channel to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new trend channel. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1Time">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2Time">The anchor 2 time value.</param>
        /// <param name="anchor2Y">The anchor 2 price value.</param>
        /// <param name="showOnTop">Whether or not to show the drawing on top or below the chart series.</param>
        /// <returns>The new trend channel.</returns>
        internal ITrendChannel AddTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time,
            double anchor2Y, bool showOnTop)
        {
            return Keep(tag, _chart.AddDrawingTrendChannel(_panel, _owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, showOnTop));
        }
        #endregion

        #region Drawing Old Style

        /// <summary>
        /// Adds an Andrews Pitchfork to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Andrews Pitchfork. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x1">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="x2">The anchor 2 time value.</param>
        /// <param name="anchor2Y">The anchor 2 price value.</param>
        /// <param name="x3">The anchor 3 time value.</param>
        /// <param name="anchor3Y">The anchor 3 price value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new Andrews Pitchfork.</returns>
        internal IAndrewsPitchfork AddAndrewsPitchfork(string tag, bool autoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y,
            DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width)
        {
            return AddAndrewsPitchfork(tag, autoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds an arc to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new arc. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the arc.</param>
        /// <param name="startY">The y coordinate of the start of the arc.</param>
        /// <param name="endX">The x value of the end of the arc.</param>
        /// <param name="endY">The y coordinate of the end of the arc.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <param name="middleX">The x coordinate of the middle of the arc.</param>
        /// <param name="middleY">The y coordinate of the middle of the arc.</param>
        /// <returns>The new arc.</returns>
        internal IArc AddArc(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
          Color color, DashStyle dashStyle, int width, DateTime middleX = default(DateTime), double middleY = Double.NegativeInfinity)
        {
            return AddArc(tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false, middleX, middleY);
        }

        /// <summary>
        /// Adds an down arrow to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new down arrow. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="size">The size of the down arrow.</param>
        /// <returns>The new down arrow.</returns>
        internal IArrowDown AddArrowDown(string tag, bool autoScale, DateTime x, double y, Color color, double? size)
        {
            return AddArrowDown(tag, autoScale, x, y, color, size, false);
        }

        /// <summary>
        /// Adds an up arrow to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new up arrow. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="size">The size of the up arrow.</param>
        /// <returns>The new up arrow.</returns>
        internal IArrowUp AddArrowUp(string tag, bool autoScale, DateTime x, double y, Color color, double? size)
        {
            return AddArrowUp(tag, autoScale, x, y, color, size, false);
        }

        /// <summary>
        /// Adds an arrow line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new arrow line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the arrow line.</param>
        /// <param name="startY">The y coordinate of the start of the arrow line.</param>
        /// <param name="endX">The x value of the end of the arrow line.</param>
        /// <param name="endY">The y coordinate of the end of the arrow line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new arrow line.</returns>
        internal IArrowLine AddArrowLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
          Color color, DashStyle dashStyle, int width)
        {
            return AddArrowLine(tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }
        /// <summary>
        /// Adds a diamond to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new diamond. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <returns>The new diamond.</returns>
        internal IDiamond AddDiamond(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDiamond(tag, autoScale, x, y, color, false);
        }
        /// <summary>
        /// Adds a dot to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new dot. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <returns>The new dot.</returns>
        internal IDot AddDot(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDot(tag, autoScale, x, y, color, false);
        }

        /// <summary>
        /// Adds an ellipse to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new ellipse. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the ellipse.</param>
        /// <param name="startY">The y coordinate of the start of the ellipse.</param>
        /// <param name="endX">The x value of the end of the ellipse.</param>
        /// <param name="endY">The y coordinate of the end of the ellipse.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new ellipse.</returns>
        internal IEllipse AddEllipse(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
            Color color, Color areaColor)
        {
            return AddEllipse(tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }
        /// <summary>
        /// Adds a Fibonacci circle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci circle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the center of the Fibonacci circle.</param>
        /// <param name="startY">The y coordinate of the center of the Fibonacci circle.</param>
        /// <param name="endTime">The x value of the end of the Fibonacci circle.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci circle.</param>
        /// <returns>The new Fibonacci circle.</returns>
        internal IFibonacciCircle AddFibonacciCircle(string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY)
        {
            return AddFibonacciCircle(tag, autoScale, startX, startY, endTime, endY, false);
        }

        /// <summary>
        /// Adds a Fibonacci retracements to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci retracements. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the Fibonacci retracements.</param>
        /// <param name="startY">The y coordinate of the start of the Fibonacci retracements.</param>
        /// <param name="endX">The x value of the end of the Fibonacci retracements.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci retracements.</param>
        /// <returns>The new Fibonacci retracement.</returns>
        internal IFibonacciRetracements AddFibonacciRetracements(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddFibonacciRetracements(tag, autoScale, startX, startY, endX, endY, false);
        }

        /// <summary>
        /// Adds a Fibonacci projections to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci projections. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1Time">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2Time">The x value of the anchor 2.</param>
        /// <param name="anchor2Y">The y coordinate of the anchor 2.</param>
        /// <param name="anchor3Time">The x value of the anchor 3.</param>
        /// <param name="anchor3Y">The y coordinate of anchor 3.</param>
        /// <returns>The new Fibonacci projections.</returns>
        internal IFibonacciProjections AddFibonacciProjections(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y,
            DateTime anchor3Time, double anchor3Y)
        {
            return AddFibonacciProjections(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
        }

        /// <summary>
        /// Adds a Fibonacci time extensions to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Fibonacci time extensions. This tag can be used to access the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the Fibonacci time extensions.</param>
        /// <param name="startY">The y coordinate of the start of the Fibonacci time extensions.</param>
        /// <param name="endX">The x value of the end of the Fibonacci time extensions.</param>
        /// <param name="endY">The y coordinate of the end of the Fibonacci time extensions.</param>
        /// <returns>The new Fibonacci time extensions.</returns>
        internal IFibonacciTimeExtensions AddFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddFibonacciTimeExtensions(tag, startX, startY, endX, endY, false);
        }

        /// <summary>
        /// Adds a Gann fan to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new Gann fan. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x1">The x value of the start of the Gann fan.</param>
        /// <param name="y1">The y coordinate of the start of the Gann fan.</param>
        /// <param name="x2">The x value of the end of the Gann fan.</param>
        /// <param name="y2">The y coordinate of the end of the Gann fan.</param>
        /// <returns>The new Gann fan.</returns>
        internal IGannFan AddGannFan(string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2)
        {
            return AddGannFan(tag, autoScale, x1, y1, x2, y2, false);
        }

        /// <summary>
        /// Adds an trend line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new trend line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the trend line.</param>
        /// <param name="startY">The y coordinate of the start of the trend line.</param>
        /// <param name="endX">The x value of the end of the trend line.</param>
        /// <param name="endY">The y coordinate of the end of the trend line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new trend line.</returns>
        internal ITrendLine AddTrendLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, DashStyle dashStyle, int width)
        {
            return AddTrendLine(tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds an extended line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new extended line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the extended line.</param>
        /// <param name="startY">The y coordinate of the start of the extended line.</param>
        /// <param name="endX">The x value of the end of the extended line.</param>
        /// <param name="endY">The y coordinate of the end of the extended line.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new extended line.</returns>
        internal ITrendLine AddExtendedLine(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
          Color color, DashStyle dashStyle, int width)
        {
            return AddExtendedLine(tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds a ray to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new ray. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1X">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2X">The start time value.</param>
        /// <param name="anchor2Y">The start price value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new ray.</returns>
        internal IRay AddRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
         Color color, DashStyle dashStyle, int width)
        {
            return AddRay(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds a rectangle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new rectangle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the rectangle.</param>
        /// <param name="startY">The y coordinate of the start of the rectangle.</param>
        /// <param name="endX">The x value of the end of the rectangle.</param>
        /// <param name="endY">The y coordinate of the end of the rectangle.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new rectangle.</returns>
        internal IRectangle AddRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, Color areaColor)
        {
            return AddRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

        /// <summary>
        /// Adds a rectangle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new rectangle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="startX">The x coordinate of the start of the rectangle.</param>
        /// <param name="startY">The y coordinate of the start of the rectangle.</param>
        /// <param name="endX">The x value of the end of the rectangle.</param>
        /// <param name="endY">The y coordinate of the end of the rectangle.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="dashPattern">The pattern of the dashed line to use for drawing.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new rectangle.</returns>
        internal IRectangle AddRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY,
         Color color, DashStyle dashStyle, float[] dashPattern, Color areaColor)
        {
            // The outline pen is the one the chart paints the rectangle with.
            var rectangle = AddRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
            if (rectangle?.Pen != null)
            {
                rectangle.Pen.DashStyle = dashStyle;
                if (dashPattern != null && dashPattern.Length > 0)
                    rectangle.Pen.DashPattern = dashPattern;
            }
            return rectangle;
        }

        /// <summary>
        /// Adds a region to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new region. This tag can be used to access the drawing.</param>
        /// <param name="startIndex">The index of the start of the region.</param>
        /// <param name="endIndex">The index of the end of the region.</param>
        /// <param name="timeSeries">The time series to use.</param>
        /// <param name="series">The data series to use.</param>
        /// <param name="y">The y coordinate of the region.</param>
        /// <param name="outlineColor">The color to use for outline.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new region.</returns>
        internal IRegion AddRegion(string tag, int startIndex, int endIndex, ITimeSeries timeSeries, IDataSeries series, double y,
            Color outlineColor, Color areaColor)
        {
            return AddRegion(tag, startIndex, endIndex, timeSeries, series, y, outlineColor, areaColor, false);
        }

        /// <summary>
        /// Adds a region to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new region. This tag can be used to access the drawing.</param>
        /// <param name="startIndex">The index of the start of the region.</param>
        /// <param name="endIndex">The index of the end of the region.</param>
        /// <param name="timeSeries">The time series to use.</param>
        /// <param name="series1">The first data series to use.</param>
        /// <param name="series2">The second data series to use.</param>
        /// <param name="outlineColor">The color to use for outline.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new region.</returns>
        internal IRegion AddRegion(string tag, int startIndex, int endIndex, ITimeSeries timeSeries, IDataSeries series1,
            IDataSeries series2, Color outlineColor, Color areaColor)
        {
            return AddRegion(tag, startIndex, endIndex, timeSeries, series1, series2, outlineColor, areaColor, false);
        }

        /// <summary>
        /// Adds a square to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new square. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <returns>The new square.</returns>
        internal ISquare AddSquare(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddSquare(tag, autoScale, x, y, color, false);
        }
        /// <summary>
        /// Adds a text to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new text. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="text">The string to display.</param>
        /// <param name="x">The x value to use for the text.</param>
        /// <param name="y">The y value to use for the text.</param>
        /// <param name="yPixelOffset">The pixel offset of the text.</param>
        /// <param name="textColor">The color for the text.</param>
        /// <param name="font">The font to use.</param>
        /// <param name="alignment">The text alignment.</param>
        /// <param name="hAlign">The horizontal text alignment.</param>
        /// <param name="vAlign">The vertical text alignment.</param>
        /// <param name="outlineColor">The color to use for the outline.</param>
        /// <param name="areaColor">The color to use for the area.</param>
        /// <returns>The new text.</returns>
        internal IText AddText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor,
           Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor,
           Color areaColor)
        {
            return AddText(tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, false);
        }

        /// <summary>
        /// Adds a fixed text to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new fixed text. This tag can be used to access the drawing.</param>
        /// <param name="text">The string to display.</param>
        /// <param name="textPosition">The text position.</param>
        /// <param name="textColor">The color for the text.</param>
        /// <param name="font">The font to use.</param>
        /// <param name="outlineColor">The color to use for the outline.</param>
        /// <param name="areaColor">The color to use for the area.</param>
        /// <returns>The new fixed text.</returns>
        internal ITextFixed AddTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font,
            Color outlineColor, Color areaColor)
        {
            return AddTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, false);
        }

        /// <summary>
        /// Adds a triangle to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1X">The x coordinate of anchor 1.</param>
        /// <param name="anchor1Y">The y coordinate of anchor 1.</param>
        /// <param name="anchor2X">The x coordinate of anchor 2.</param>
        /// <param name="anchor2Y">The y coordinate of anchor 2.</param>
        /// <param name="anchor3X">The x coordinate of anchor 3.</param>
        /// <param name="anchor3Y">The y coordinate of anchor 3.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="areaColor">The area color to use.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangle AddTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y,
            DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
        {
            return AddTriangle(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, false);
        }

        /// <summary>
        /// Adds a triangle up to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle up. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangleUp AddTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddTriangleUp(tag, autoScale, x, y, color, false);
        }

        /// <summary>
        /// Adds a triangle down to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new triangle down. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="x">The x value.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="color">The color to use.</param>
        /// <returns>The new fixed text.</returns>
        internal ITriangleDown AddTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddTriangleDown(tag, autoScale, x, y, color, false);
        }

        /// <summary>
        /// Adds a horizontal line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new horizontal line. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="y">The height of the horizontal line.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new horizontal line.</returns>
        internal IHorizontalLine AddHorizontalLine(string tag, bool autoScale, double y, Color color,
             DashStyle dashStyle, int width)
        {
            return AddHorizontalLine(tag, autoScale, y, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds a vertical line to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new vertical line. This tag can be used to access the drawing.</param>
        /// <param name="x">The time value.</param>
        /// <param name="color">The color to use.</param>
        /// <param name="dashStyle">The dash style to use for drawing.</param>
        /// <param name="width">The width to use for drawing.</param>
        /// <returns>The new vertical line.</returns>
        internal IVerticalLine AddVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width)
        {
            return AddVerticalLine(tag, x, color, dashStyle, width, false);
        }

        /// <summary>
        /// Adds a trend channel to a chart.
        /// </summary>
        /// <param name="tag">A unique tag to identify the new trend channel. This tag can be used to access the drawing.</param>
        /// <param name="autoScale">Whether or not to autoscale the indicator
        /// to accomodate the drawing.</param>
        /// <param name="anchor1Time">The anchor 1 time value.</param>
        /// <param name="anchor1Y">The anchor 1 price value.</param>
        /// <param name="anchor2Time">The anchor 2 time value.</param>
        /// <param name="anchor2Y">The anchor 2 price value.</param>
        /// <returns>The new trend channel.</returns>
        internal ITrendChannel AddTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time,
            double anchor2Y)
        {
            return AddTrendChannel(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, false);
        }
        #endregion

        #region General Drawing methods

        /// <summary>
        /// Gets the drawing object belonging to the specified tag.
        /// </summary>
        /// <param name="tag">The tag to get the drawing object for.</param>
        /// <returns>The drawing or null if 'tag' was not found.</returns>
        /// <summary>
        /// Keeps a drawing the chart made under its tag, in place of the one it had under that tag.
        /// </summary>
        private T Keep<T>(string tag, T drawing) where T : class, IDrawObject
        {
            if (drawing != null)
                _drawings.Drawings[tag] = drawing;
            return drawing;
        }

        internal IDrawObject GetDrawObjectByTag(string tag)
        {
            return _drawings[tag];
        }

        /// <summary>
        /// Removes the given drawing by tag.
        /// </summary>
        /// <param name="tag">The tag of the drawing.</param>
        /// <returns>True if the drawing was found and deleted or false if nothing was done.</returns>
        internal bool RemoveDrawingObject(string tag)
        {
            IDrawObject drawing = GetDrawObjectByTag(tag);
            if (drawing == null)
                return false;
            _drawings.Drawings.Remove(tag);
            return _chart.RemoveDrawObject(drawing);
        }

        /// <summary>
        /// Removes all drawings on that chart.
        /// </summary>
        internal void RemoveDrawings()
        {
            foreach (string tag in _drawings.Drawings.Keys.ToList())
                RemoveDrawingObject(tag);
        }
        #endregion
        #endregion

        #region Indicators

        /// <summary>
        /// Adds an indicator to the chart.
        /// </summary>
        /// <param name="tag">The unique tag to the new indicator. Used to access the indicator for later use.</param>
        /// <param name="indicator">The indicator to add.</param>
        public void AddIndicator(string tag, IndicatorBase indicator)
        {
            // A tag that is already registered is ignored, so adding it twice creates no second
            // indicator. The tag is compared with the dictionary's default, case-sensitive string
            // comparison. A null tag throws ArgumentNullException.
            if (!_indicatorTags.ContainsKey(tag))
            {
                // The tag keeps the id the chart gives the indicator, by which it is removed.
                _indicatorTags.Add(tag, _chart.AddIndicator(indicator));
            }
        }

        /// <summary>
        /// Remove an indicator from this chart
        /// </summary>
        /// <param name="tag">The tag associated with this indicator</param>
        // ReSharper disable once UnusedMember.Global
        public void RemoveIndicator(string tag)
        {
            // Only tags registered through this instance are handled. Other tags are ignored, even
            // if a matching indicator is on the chart.
            if (_indicatorTags.ContainsKey(tag))
            {
                _chart.RemoveIndicator(_indicatorTags[tag]);
                // The tag is dropped, so it can be added again afterwards.
                _indicatorTags.Remove(tag);
            }
        }

        #endregion

        #region CandleBars

        /// <summary>
        /// Sets the bar back color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="x">The x value.</param>
        /// <param name="bAll">Whether to set for all matching candle bars (more than one timeframe reflects this price data)</param>
        internal void SetBarBackColor(Color color, DateTime x, bool bAll)
        {
            _panelManager.SetBarBackColor(color, x, bAll);
        }

        /// <summary>
        /// Gets the bar back color.
        /// </summary>
        /// <param name="x">The x value.</param>
        /// <param name="bAll">Whether to set for all matching candle bars (more than one timeframe reflects this price data)</param>
        /// <returns>The backcolor.</returns>
        internal Color GetBarBackColor(DateTime x, bool bAll)
        {
            return _panelManager.GetBarBackColor(x, bAll);
        }

        /// <summary>
        /// Sets the bar outline color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="x">The date time x value.</param>
        internal void SetBarOutlineColor(Color color, DateTime x)
        {
            _panelManager.SetBarOutlineColor(color, x);
        }

        /// <summary>
        /// Gets the bar outline color.
        /// </summary>
        /// <param name="x">The x value.</param>
        /// <returns>The outline color.</returns>
        internal Color GetBarOutlineColor(DateTime x)
        {
            return _panelManager.GetBarOutlineColor(x);
        }
        /// <summary>
        /// Gets the Bar Color
        /// </summary>
        /// <param name="x">The barx.</param>
        /// <returns>Color of bar.</returns>
        internal Color GetBarColor(DateTime x)
        {
            return _panelManager.GetBarColor(x);
        }
        /// <summary>
        /// Sets the color of the bar.
        /// </summary>
        /// <param name="color">The color to set</param>
        /// <param name="x">The x.</param>
        internal void SetBarColor(Color color, DateTime x)
        {
            _panelManager.SetBarColor(color, x);
        }

        #endregion

        /// <summary>
        /// Occurs when a drawing gets removed from the chart.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="drawing">The drawing.</param>
        internal void DrawingRemoved(IChart chart, IDrawObject drawing)
        {
            // Forwards the removal notification from the drawing collection to this instance's
            // handler.
            OnDrawingRemoved(drawing);
        }

        /// <summary>
        /// Sets the chart drawing-objects removal status.
        /// </summary>
        /// <param name="isAllow">if set to <c>true</c> [is allow].</param>
        internal void SetAllowRemovalOfChartDrawings(bool isAllow)
        {
        }

        #region Event Handling

        /// <summary>
        /// Handles the removal of a drawing object.
        /// </summary>
        /// <param name="obj">The removed object.</param>
        private void OnDrawingRemoved(IDrawObject obj)
        {
            _owner?.OnDrawingRemoved(_chart, obj);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases the resources used by the chart.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        #region ICloneable implementation

        /// <summary>
        /// Creates a clone of the object instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public object Clone()
        {
            return null;
        }
        #endregion

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Determines whether the given object points to the same chart.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            Chart other = obj as Chart;
            // Two wrappers are equal only when they hold the very same underlying chart object
            // (reference identity, not value equality) and the same panel index. Wrappers are
            // created anew for every event, so this is how callers tell whether two of them refer
            // to one chart.
            return !ReferenceEquals(other, null) && ReferenceEquals(_chart, other._chart) && _panel == other._panel;
        }

        /// <summary>
        /// Gets the hash code of the chart.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the panel index feeds the hash. Any two wrappers that are equal share a panel,
            // so they also share a hash. Wrappers for different charts on the same panel will
            // collide, which is allowed but makes hash lookups slower.
            return _panel.GetHashCode();
        }

        /// <summary>
        /// Determines whether the two charts are equal.
        /// </summary>
        /// <param name="chart1">The first chart.</param>
        /// <param name="chart2">The second chat.</param>
        /// <returns>True if the charts are equal otherwise false.</returns>
        public static bool operator ==(Chart chart1, Chart chart2)
        {
            // ReferenceEquals is used instead of == so this operator never calls itself. Two nulls
            // compare equal, and null against a non-null wrapper compares unequal.
            if (ReferenceEquals(chart1, null))
                return ReferenceEquals(chart2, null);
            // chart1 is known to be non-null here. Equals handles a null chart2 by returning
            // false.
            return chart1.Equals(chart2);
        }

        /// <summary>
        /// Determines whether the two charts are different.
        /// </summary>
        /// <param name="chart1">The first chart.</param>
        /// <param name="chart2">The second chat.</param>
        /// <returns>True if the charts are not equal otherwise false.</returns>
        public static bool operator !=(Chart chart1, Chart chart2)
        {
            // Defined through == so both operators always agree, including on null operands.
            return !(chart1 == chart2);
        }

        #region IGraphic implemetation

        /// <summary>
        /// Calculates the difference between two values. The returned value will always be the positive value of the difference.
        /// E.g. Difference between 1023.13 and 1023.09 would return 0.04.
        /// </summary>
        /// <param name="max">The high value.</param>
        /// <param name="min">The low value.</param>
        /// <returns>The calculation result.</returns>
        public double MaxMinusMin(double max, double min)
        {
            // The result keeps the sign of the argument order. For example, (1023.13, 1023.09)
            // gives 0.04, and (1023.09, 1023.13) gives -0.04.
            return max - min;
        }

        /// <summary>
        /// The get axis brush.
        /// </summary>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <returns>
        /// The <see cref="SolidBrush"/>.
        /// </returns>
        public SolidBrush GetAxisBrush(Color color)
        {
            return null;
        }

        /// <summary>
        /// Gets the bar space (the distance between two bars).
        /// </summary>
        public int BarSpace
        {
            get { return _chart.BarSpace; }
        }

        /// <summary>
        /// Gets the bar width (the width of a bar without space)
        /// </summary>
        public int BarWidth
        {
            get { return _chart.BarWidth; }
        }

        /// <summary>
        /// Gets the top edge of the painted chart.
        /// </summary>
        public int CanvasTop
        {
            get { return _chart.CanvasTop; }
        }

        /// <summary>
        /// Gets the left edge of the painted chart.
        /// </summary>
        public int CanvasLeft
        {
            get { return _chart.CanvasLeft; }
        }

        /// <summary>
        /// Gets the bottom edge of the painted chart.
        /// </summary>
        public int CanvasBottom
        {
            get { return _chart.CanvasBottom; }
        }

        /// <summary>
        /// Gets the right edge of the painted chart.
        /// </summary>
        public int CanvasRight
        {
            get { return _chart.CanvasRight; }
        }

        /// <summary>
        /// Gets the left edge of the bars.
        /// </summary>
        public int BarMarginLeft
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the right edge of the bars.
        /// </summary>
        public int BarMarginRight
        {
            // Same value as CanvasRight: the bars' right margin is the panel rectangle's right
            // edge.
            get { return _chart.CanvasRight; }
        }

        /// <summary>
        /// The get bar paint width.
        /// </summary>
        /// <param name="barWidth">
        /// The bar width.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [Obsolete("Use BarWidth property instead.")]
        public int GetBarPaintWidth(int barWidth)
        {
            // The argument is not used. The result is always BarWidth.
            return this.BarWidth;
        }

        /// <summary>
        /// Gets a value indicating whether show bars required.
        /// </summary>
        public bool ShowBarsRequired
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an x coordinate in absolute pixel values that correspond to the center of a bar.
        /// </summary>
        /// <param name="barIndex">
        /// The bar index to get the x coordinate for.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetXByBarIdx(int barIndex)
        {
            return _chart.GetXByBarIndex(barIndex);
        }

        /// <summary>
        /// The get x by bar idx.
        /// </summary>
        /// <param name="bars">The bars.</param>
        /// <param name="barIndex">
        /// The bar index.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetXByBarIdx(IBars bars, int barIndex)
        {
            return _chart.GetXByBarIndex(barIndex);
        }

        /// <summary>
        /// Gets an x coordinate in absolute pixel values that correspond to the center of a bar given the time.
        /// </summary>
        /// <param name="dt">
        /// The dt.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetXByDateTime(DateTime dt)
        {
            return _chart.GetXByBarDt(dt);
        }

        /// <summary>
        /// Gets the date/time by a x in absolute chart canvas pixels.
        /// </summary>
        /// <param name="x">
        /// The x pixel coordinate.
        /// </param>
        /// <returns>
        /// The <see cref="DateTime"/>.
        /// </returns>
        public DateTime GetDateTimeByX(int x)
        {
            return _panelManager.GetDateTimeByX(x);
        }

        /// <summary>
        /// Gets the Y value.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        /// <param name="value">The value.</param>
        /// <returns>The Y value.</returns>
        public int GetYByValue(IIndicatorStrategy indicator, double value)
        {
            // Uses this wrapper's panel.
            return _chart.GetYByValue(value, _panel);
        }

        /// <summary>
        /// Gets an y coordinate in absolute pixel values that correspond to the the value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetYByValue(IBars bars, double value)
        {
            // Uses this wrapper's panel.
            return _chart.GetYByValue(value, _panel);
        }

        /// <summary>
        /// The get y by value.
        /// </summary>
        /// <param name="bars">
        /// The bars.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="panel">
        /// The panel.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetYByValue(IBars bars, double value, int panel)
        {
            return _chart.GetYByValue(value, panel);
        }

        /// <summary>
        /// Gets the y coordinate for the zero point of the scale axis.
        /// </summary>
        /// <param name="panel">
        /// The panel to get the y coordinate for.
        /// </param>
        /// <returns>
        /// Pixel value of the zero line
        /// </returns>
        public int GetPanelZeroVisibleYCoordinate(int panel)
        {
            return _chart.GetPanelZeroVisibleYCoordinate(panel);
        }

        /// <summary>
        /// The get panel height.
        /// </summary>
        /// <param name="panel">
        /// The panel.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetPanelHeight(int panel)
        {
            return _chart.GetPanelHeight(panel);
        }

        /// <summary>
        /// Gets the price/value from an absolute pixel coordinate.
        /// </summary>
        /// <param name="y">
        /// The y pixel coordinate.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public double GetPriceByY(int y)
        {
            return _panelManager.GetPriceByY(y);
        }

        /// <summary>
        /// Gets the color for the chart Font
        /// </summary>
        public Color ChartFontColor
        {
            get { return _chart.ChartFontColor; }
        }
        /// <summary>
        /// Gets the color for an up candle/bar.
        /// </summary>
        public Color UpColor
        {
            get { return _chart.UpColor; }
            // Writes straight through to the underlying chart, so every wrapper of that chart sees
            // the new colour.
            set { _chart.UpColor = value; }
        }
        /// <summary>
        /// Gets the color for a down candle/bar.
        /// </summary>
        public Color DownColor
        {
            get { return _chart.DownColor; }
            // Writes straight through to the underlying chart, so every wrapper of that chart sees
            // the new colour.
            set { _chart.DownColor = value; }
        }
        /// <summary>
        /// Gets the active indicators.
        /// </summary>
        public IList<IIndicator> Indicators => _chart.Indicators;

        /// <summary>
        /// Gets or sets the time span value that is added to the default
        /// time of the timescale lastTimestamp in the formula.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public DateTime? TimescaleLastTimestamp
        {
            get
            {
                // Plain stored value. Null means no timestamp has been set. It lives on this
                // instance only and is not written to the chart.
                return this._timescaleLastTimestamp;
            }

            set
            {
                this._timescaleLastTimestamp = value;
            }
        }

        /// <summary>
        /// Gets the TextRenderSettings object of the underlying IChart instance.
        /// If you change settings, the chart must be explicitly refreshed afterwards with Invalidate() or Refresh().
        /// </summary>
        public TextRenderSettings TextRenderSettings
        {
            get 
            {
                // This returns the chart's own settings object rather than a copy. Changes made
                // through it affect the chart directly.
                return _chart.TextRenderSettings;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The process chart panel_ mouse up.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        public void ProcessChartPanelMouseUp(object sender, MouseEventArgs args)
        {
            // The delegate is copied to a local first. If a handler unsubscribes on another thread
            // between the null check and the call, the local copy still holds the old list, so the
            // call never hits a null field.
            MouseEventHandler eventHandler = _mouseUpHandler;

            if (eventHandler != null)
                eventHandler(sender, args);
        }

        /// <summary>
        /// The process chart panel_ mouse down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        public void ProcessChartPanelMouseDown(object sender, MouseEventArgs args)
        {
            MouseEventHandler eventHandler;
            // Same local-copy pattern as the mouse-up path: the check and the invoke must use one
            // snapshot of the field.
            eventHandler = this._mouseDownHandler;

            if (eventHandler != null)
                eventHandler(sender, args);
        }

        /// <summary>
        /// The process chart panel_ mouse move.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        public void ProcessChartPanelMouseMove(object sender, MouseEventArgs args)
        {
            // Local snapshot, so a concurrent unsubscribe cannot null the delegate between the
            // check and the call.
            MouseEventHandler eventHandler = _mouseMoveHandler;

            if (eventHandler != null)
                eventHandler(sender, args);
        }

        /// <summary>
        /// The process chart panel_ mouse double click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        public void ProcessChartPanelMouseDoubleClick(object sender, MouseEventArgs args)
        {
            // Local snapshot, so a concurrent unsubscribe cannot null the delegate between the
            // check and the call.
            MouseEventHandler eventHandler = _mouseDoubleClickHandler;

            if (eventHandler != null)
                eventHandler(sender, args);
        }
        #endregion

        /// <summary>
        /// Repaint chart, by invalidating the paint area from a non-main thread, If bErase is true the background is 
        /// explicitly erased first.
        /// </summary>
        /// <param name="flag">Erase prior to paining if TRUE</param>
        // ReSharper disable once InconsistentNaming
        [Obsolete]
        public void Invalidate(bool flag)
        {
            Refresh();
        }

        /// <summary>
        /// Performs asynchronous invocation of the passed method on the main GUI thread
        /// </summary>
        /// <param name="method">The method to be invoked</param>
        /// <param name="args">The arguments to be passed to the invoked method</param>
        public void AsyncInvoke(Delegate method, object[] args)
        {
            _chart.AsyncInvoke(method, args);
        }

        /// <summary>
        /// Returns if the current chart panel is the main panel
        /// </summary>
        /// <returns></returns>
        public bool IsMainPanel()
        {
            return _panel == 0;
        }

        #region Public methods, helpers, chart info miscellaneous

        /// <summary>
        /// Get chart canvas colors from a given point on the chart 
        /// </summary>
        /// <param name="x">The first dimension value</param>
        /// <param name="y">The second dimension value</param>
        /// <returns>Returns the color of the pixel</returns>
        public Color GetBackColorAt(int x, int y)
        {
            return _chart.BackColor;
        }

        /// <summary>
        /// Creates a entity of the current chart in OpenChartsNetwork format; usefull when sharing chart details
        /// via OCN integration
        /// </summary>
        /// <returns>An instance of the Post entity</returns>
        [Obsolete]
        public SocialNetworkPost GetPost()
        {
            return null;
        }

        /// <summary>
        /// Gets an post container for one chart with added analytics
        /// </summary>
        /// <returns>returns a post container with added analytics</returns>
        [Obsolete]
        public SocialNetworkPost GetChartPostWithAnalytics()
        {
            return null;
        }

        /// <summary>
        /// Gets an post container for one chart with added orders data
        /// </summary>
        /// <returns>returns a post container with added analytics</returns>
        [Obsolete]
        public SocialNetworkPost GetChartPostWithOrdersSetup()
        {
            return null;
        }

        /// <summary>
        /// Gets an post container for one chart with added analytics and orders
        /// </summary>
        /// <returns>returns a post container with added analytics and orders</returns>
        [Obsolete]
        public SocialNetworkPost GetChartPostWithAtPlusPlusSetupTool()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// A region border whose points come from a data series, placed at the start and end bar
        /// times.
        /// </summary>
        private class SeriesRegionBorder : IRegionBorder
        {
            private readonly ITimeSeries _timeSeries;
            private readonly IDataSeries _series;
            private readonly int _startIdx;
            private readonly int _endIdx;

            /// <summary>
            /// Initializes a new instance of the <see cref="SeriesRegionBorder"/> class.
            /// </summary>
            /// <param name="series">The series.</param>
            /// <param name="timeSeries">The time series.</param>
            /// <param name="startIdx">The index where the region should start.</param>
            /// <param name="endIdx">The index where the region should end.</param>
            public SeriesRegionBorder(IDataSeries series, ITimeSeries timeSeries, int startIdx, int endIdx)
            {
                _series = series;
                _timeSeries = timeSeries;
                _startIdx = startIdx;
                _endIdx = endIdx;
            }

            /// <summary>
            /// Gets the amount of points in border.
            /// </summary>
            public int Count
            {
                // One point a bar, from the start bar to the end bar, so the border follows the series.
                get { return _endIdx - _startIdx + 1; }
            }

            /// <summary>
            /// Gets the Y value for a specific point.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The Y value.</returns>
            public double GetY(int index)
            {
                return _series.GetByIndex(_startIdx + index);
            }

            /// <summary>
            /// Gets the time for a specific point.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The DateTime value.</returns>
            public DateTime GetDT(int index)
            {
                // Point 0 is the start bar, each next point the next bar.
                int barIndex = _startIdx + index;
                return _timeSeries.GetByIndex(barIndex);
            }
        }

        /// <summary>
        /// A flat region border: a single constant value spanning from the start bar time to the
        /// end bar time.
        /// </summary>
        private class ValueRegionBorder : IRegionBorder
        {
            private readonly double _borderValue;
            private readonly ITimeSeries _timeSeries;
            private readonly int _startIdx;
            private readonly int _endIdx;

            /// <summary>
            /// Initializes a new instance of the <see cref="ValueRegionBorder"/> class.
            /// </summary>
            /// <param name="borderValue">The border value.</param>
            /// <param name="timeSeries">The time series.</param>
            /// <param name="startIdx">The index where the region should start.</param>
            /// <param name="endIdx">The index where the region should end.</param>
            public ValueRegionBorder(double borderValue, ITimeSeries timeSeries, int startIdx, int endIdx)
            {
                _borderValue = borderValue;
                _timeSeries = timeSeries;
                _startIdx = startIdx;
                _endIdx = endIdx;
            }

            /// <summary>
            /// Gets the amount of points in border.
            /// </summary>
            public int Count
            {
                // Two points, the start and the end, which is enough to define a horizontal
                // segment.
                get { return 2; }
            }

            /// <summary>
            /// Gets the Y value for a specific point.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The Y value.</returns>
            public double GetY(int index)
            {
                // Every index returns the same value, so the border is a horizontal line.
                return _borderValue;
            }

            /// <summary>
            /// Gets the time for a specific point.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The DateTime value.</returns>
            public DateTime GetDT(int index)
            {
                // Index 0 maps to the start bar. Any other index maps to the end bar, so indices 1
                // and 5 both give the end bar's time.
                int barIndex = (index == 0 ? _startIdx : _endIdx);
                // The bar indices must be valid for the time series. The series decides what
                // happens when they are out of range.
                return _timeSeries.GetByIndex(barIndex);
            }
        }
    }
}
