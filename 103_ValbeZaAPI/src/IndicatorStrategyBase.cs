/*
 * Defines an abstract base for chart indicators and strategies that turns many convenience drawing
 * calls into a small set of abstract, time-anchored drawing calls, and exposes per-bar colours
 * kept on the chart. Many public AddChart* overloads fill in defaults and pass the call on. The
 * defaults are auto-scale on, a solid line of width 1, the chart's fore colour and font, empty
 * outline and area colours, and showOnTop false. Along the way they convert bars-ago anchors to
 * bar times with GetBarDateTime, fold an opacity into the area colour with WithOpacity, and end at
 * an abstract overload a subclass supplies. Colour access runs from a property such as BarColor to
 * a lazily built nested ColorSeries, which reads the owner's Chart, Bars and ProcessingBarIndex on
 * every call. Because every bars-ago conversion subtracts from ProcessingBarIndex, the same
 * bars-ago number names a different bar each time processing advances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using Font = System.Drawing.Font;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ValbeZa.API
{
    /// <summary>
    /// Base for chart indicators and strategies. Subclasses supply the chart, its drawing store and
    /// the time-anchored AddChart* overloads, which are abstract here. The bars-ago and shorter
    /// overloads declared in this class come down to those; they give null while the instance
    /// stands on no chart.
    /// </summary>
    public abstract class IndicatorStrategyBase : ApiDataCombineBase, IIndicatorStrategy
    {
        /// <summary>
        /// The getter is fixed at true and the setter throws its value away, so assigning false has
        /// no effect. XmlIgnore keeps the property out of XML serialization, and Browsable(false)
        /// hides it from the property grid.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool Chargeable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Subclasses supply the chart. Much of this class checks it for null and falls back
        /// instead of throwing: DrawingColor, DrawingFont, GetPanel, ColorSeries and the
        /// three-point arc all do.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public abstract Chart Chart { get; }

        [Browsable(false)]
        public abstract ChartDrawings ChartDrawings { get; }

        /// <summary>
        /// The property is shown in the property grid and written as an XML attribute, yet the base
        /// getter always returns true and the setter ignores its value. A false loaded from XML or
        /// edited by the user is lost unless a subclass overrides both accessors.
        /// </summary>
        [CategoryGeneral]
        [DisplayNameLocalized("Str_API_IsAutoAdjustableScale_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_API_IsAutoAdjustableScale_Description", typeof(Resources))]
        [XmlAttribute]
        [Browsable(true)]
        public virtual bool IsAutoAdjustableScale
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Same fixed-true pattern: the setter discards its argument. Nothing in this class reads
        /// the property, and the abstract UpdateAllowRemovalOfDrawObjects hook is left entirely to
        /// subclasses.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool AllowRemovalOfChartDrawings
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Always null at this level, so a caller must check for null before enumerating.
        /// </summary>
        [Browsable(false)]
        public IATCollection<IIndicator> Indicators
        {
            get { return null; }
        }

        /// <summary>
        /// Per-bar background colour series for this indicator's panel, made on first use.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IATColors BackColorSeries
        {
            // The ?? assignment builds the series on the first read and caches it in the backing
            // field, so CreateColorSeries runs once per colour type per instance. The factory call
            // happens at first access rather than in the constructor, so an override of
            // CreateColorSeries runs against a fully constructed subclass.
            get { return BackColorSeriesInternal ?? (BackColorSeriesInternal = CreateColorSeries(ColorSeries.ColorType.BackColor)); }
        }

        /// <summary>
        /// Per-bar background series covering all panels, not just this indicator's.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IATColors BackColorAllSeries
        {
            // Same lazy pattern. The series built here passes true as the last flag of the chart's
            // back-colour calls, the only thing that separates it from BackColorSeries.
            get { return BackColorAllSeriesInternal ?? (BackColorAllSeriesInternal = CreateColorSeries(ColorSeries.ColorType.BackColorAll)); }
        }

        /// <summary>
        /// Per-bar series for the candle outline colour.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IATColors CandleOutlineColorSeries
        {
            // Lazy like the others. The series routes reads to chart.GetBarOutlineColor and writes
            // to chart.SetBarOutlineColor.
            get { return CandleOutlineColorSeriesInternal ?? (CandleOutlineColorSeriesInternal = CreateColorSeries(ColorSeries.ColorType.CandleOutlineColor)); }
        }

        /// <summary>
        /// Per-bar series for the bar body colour.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public IATColors BarColorSeries
        {
            // Lazy like the others. BarColor has no case of its own in the series' switch and
            // falls to the default branch, which calls the chart's bar-colour methods.
            get { return BarColorSeriesInternal ?? (BarColorSeriesInternal = CreateColorSeries(ColorSeries.ColorType.BarColor)); }
        }

        /// <summary>
        /// Single background colour for the current bar (BackColorSeries[0]).
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Color BackColor
        {
            // The first access builds BackColorSeries. Index 0 subtracts nothing from
            // ProcessingBarIndex, so this reads or writes the bar being processed, and the bar it
            // refers to moves whenever processing moves on.
            get { return BackColorSeries[0]; }
            set { BackColorSeries[0] = value; }
        }

        /// <summary>
        /// Single colour for all panels at the current bar (BackColorAllSeries[0]).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Color BackColorAll
        {
            // Behind this stands the series that passes true to chart.GetBarBackColor and
            // chart.SetBarBackColor; BackColor passes false, and that flag is the whole difference
            // between the two.
            get { return BackColorAllSeries[0]; }
            set { BackColorAllSeries[0] = value; }
        }


        /// <summary>
        /// Candle outline colour for the current bar (CandleOutlineColorSeries[0]).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Color CandleOutlineColor
        {
            // Reads and writes go straight to the chart at the current bar's time on each access.
            // The series keeps no copy, so a colour set here lives only as long as the chart holds
            // it.
            get { return CandleOutlineColorSeries[0]; }
            set { CandleOutlineColorSeries[0] = value; }
        }

        /// <summary>
        /// Bar colour for the current bar (BarColorSeries[0]).
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Color BarColor
        {
            // Each assignment becomes one chart.SetBarColor call with the current bar's time;
            // there is no buffering between this property and the chart.
            get { return BarColorSeries[0]; }
            set { BarColorSeries[0] = value; }
        }

        /// <summary>
        /// Backing fields for the four colour series, one per ColorType, made by CreateColorSeries
        /// on first use.
        /// </summary>
        private ColorSeries BackColorSeriesInternal;
        private ColorSeries BackColorAllSeriesInternal;
        private ColorSeries CandleOutlineColorSeriesInternal;
        private ColorSeries BarColorSeriesInternal;
        private bool _flagA;
        private bool? _optionalFlag;
        private bool _flagB;
        private bool _flagC;

        /// <summary>
        /// Empty on purpose of the design shown: the colour series stay null until first read, and
        /// the chart comes through the subclass's Chart property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IndicatorStrategyBase()
        {
        }

        /// <summary>
        /// Factory hook that picks the ColorSeries for one ColorType; the base one keeps the colours
        /// on the chart.
        /// </summary>
        protected virtual ColorSeries CreateColorSeries(ColorSeries.ColorType colorType)
        {
            // Passing this lets the series read Chart, Bars and ProcessingBarIndex from the owner
            // on every access. A series created before any chart exists therefore reaches the
            // chart as soon as Chart returns one.
            return new ColorSeries(colorType, this);
        }

        #region AddChart*

        #region with show on top

        /// <summary>
        /// These time-anchored overloads are where nearly every public wrapper ends. showOnTop is
        /// passed through unchanged from the caller, or arrives as false from the overloads that
        /// omit it.
        /// </summary>
        public abstract IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop);
        public abstract IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop);
        public abstract IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop);
        public abstract IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop);
        public abstract IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop);
        public abstract IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop);
        public abstract IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop);
        public abstract IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop);
        public abstract IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop);
        public abstract IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y, bool showOnTop);
        public abstract IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop);
        public abstract IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop);
        /// <summary>
        /// The Func&lt;Chart, bool&gt; form lets the caller decide per chart whether the line is
        /// drawn. The bars-ago wrapper without showOnTop defaults this argument to null.
        /// </summary>
        public abstract ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart, bool showOnTop);
        public abstract ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop);
        public abstract IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop);
        /// <summary>
        /// Region is the one shape whose abstract form takes bars-ago ints rather than times. The
        /// DateTime region overloads therefore convert times into bars ago, the opposite direction
        /// from every other shape.
        /// </summary>
        public abstract IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor, bool showOnTop);
        public abstract IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, bool showOnTop);
        public abstract ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop);
        public abstract IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop);
        public abstract ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop);
        public abstract ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop);
        public abstract ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop);
        public abstract ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop);
        public abstract IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop);
        /// <summary>
        /// This is the only abstract drawing call with optional parameters; label, image and
        /// showOnTop default to null, null and false. No wrapper in this class calls it.
        /// </summary>
        public abstract ITimeAlertDrawing AddDrawingTimeAlert(string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false);
        public abstract ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop);
        #endregion

        #region without show on top

        /// <summary>
        /// These abstract forms without showOnTop are separate entry points for subclasses. The
        /// non-abstract overloads without showOnTop never call them; they pass false to the
        /// showOnTop forms instead. The two sets behave alike only as far as the subclass makes
        /// them.
        /// </summary>
        public abstract IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width);
        public abstract IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width);
        public abstract IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size);
        public abstract IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size);
        public abstract IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width);
        public abstract IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color);
        public abstract IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color);
        public abstract IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor);
        public abstract IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY);
        public abstract IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY);
        public abstract IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y);
        public abstract IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY);
        public abstract IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y);
        public abstract IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2);
        public abstract IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width);
        public abstract ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width);
        public abstract ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart);
        public abstract ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width);
        public abstract IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width);
        public abstract IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor);
        /// <summary>
        /// The dash-pattern rectangle exists only in this form, with no showOnTop variant and no
        /// wrapper in this class.
        /// </summary>
        public abstract IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, float[] dashPattern, Color areaColor);
        public abstract IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor);
        public abstract IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor);
        public abstract ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color);
        public abstract IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor);
        public abstract ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor);
        public abstract ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor);
        public abstract ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color);
        public abstract ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color);
        public abstract IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width);
        public abstract ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y);
        #endregion
        #endregion

        #region RemoveChartDrawing

        /// <summary>
        /// The bool result comes entirely from the subclass. The tag is the same string the
        /// AddChart* calls receive.
        /// </summary>
        public abstract bool RemoveChartDrawing(string tag);

        public abstract void RemoveChartDrawings();
        #endregion

        #region Overrides
        public abstract void OnDrawingRemoved(IChart chart, IDrawObject drawing);
        protected internal abstract void UpdateAllowRemovalOfDrawObjects();

        #endregion

        /// <summary>
        /// GetPanel does not read this panel argument; it reads Chart.Panel, so it reports the
        /// panel only as far as the subclass's Chart carries it.
        /// </summary>
        public abstract void SetChart(IChart originChart, int panel);

        #region API Wrapper methods
        /// <summary>
        /// Bars-ago wrappers. An int anchor counts back from the latest bar, with 0 being the
        /// current bar. Each overload draws through the time-anchored one; the forms without
        /// colour, style or width take the chart's colour, a solid line of width 1.
        /// </summary>
        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, bool showOnTop)
        {
            // This form takes no colour, so it goes through the DateTime overload that fills in
            // DrawingColor, a solid style and width 1. Example: with ProcessingBarIndex 100 and
            // anchors of 10, 5 and 0 bars ago, the three times are those of bars 90, 95 and 100.
            return AddChartAndrewsPitchfork(tag, isAutoScale, GetBarDateTime(anchor1BarsAgo), anchor1Y, GetBarDateTime(anchor2BarsAgo), anchor2Y, GetBarDateTime(anchor3BarsAgo), anchor3Y, showOnTop);
        }

        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            // Each anchor is converted on its own, and they are not sorted, so the anchors reach
            // the abstract call in the order the caller gave them.
            return AddChartAndrewsPitchfork(tag, isAutoScale, GetBarDateTime(anchor1BarsAgo), anchor1Y, GetBarDateTime(anchor2BarsAgo), anchor2Y, GetBarDateTime(anchor3BarsAgo), anchor3Y, color, dashStyle, width, showOnTop);
        }

        /// <summary>
        /// Time-anchored pitchfork without colour or style arguments: the chart's colour, solid, width 1.
        /// </summary>
        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, bool showOnTop)
        {
            // With no chart, DrawingColor gives black, and the abstract call receives that colour.
            return AddChartAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, DrawingColor, DashStyle.Solid, 1, showOnTop);
        }

        public IArc AddChartArc(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            // The short arc form forces auto-scale on and a solid width-1 line before the next
            // overload converts the anchors.
            return AddChartArc(tag, true, startBarsAgo, startY, endBarsAgo, endY, color, DashStyle.Solid, 1, showOnTop);
        }

        public IArc AddChartArc(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartArc(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, dashStyle, width, showOnTop);
        }

        /// <summary>
        /// Three-point arc through a middle anchor. It is virtual so a subclass can draw it its own way.
        /// </summary>
        public virtual IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, DateTime middleX, double middleY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            // The null-conditional call returns null and draws nothing when Chart is null.
            // Otherwise the middle anchor is handed to Chart.AddArc after showOnTop, in a
            // different parameter order from this method's own.
            return Chart?.AddArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop, middleX, middleY);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            // A null size reaches the abstract call, which leaves the arrow size to the subclass.
            return AddChartArrowDown(tag, isAutoScale, barsAgo, y, color, null, showOnTop);
        }

        public IArrowDown AddChartArrowDown(string tag, int barsAgo, double y, Color color, bool showOnTop)
        {
            // Same as the form above, with auto-scale forced on.
            return AddChartArrowDown(tag, true, barsAgo, y, color, null, showOnTop);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, int barsAgo, double y, Color color, double? size, bool showOnTop)
        {
            // Computes the bar time inline with the same arithmetic as GetBarDateTime: barsAgo 2
            // at ProcessingBarIndex 50 reads Bars.GetTime(48).
            return AddChartArrowDown(tag, isAutoScale, Bars.GetTime(ProcessingBarIndex - barsAgo), y, color, size, showOnTop);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            // This DateTime form only adds the null size before reaching the abstract overload.
            return AddChartArrowDown(tag, isAutoScale, x, y, color, null, showOnTop);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartArrowUp(tag, isAutoScale, barsAgo, y, color, null, showOnTop);
        }

        public IArrowUp AddChartArrowUp(string tag, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartArrowUp(tag, true, barsAgo, y, color, null, showOnTop);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, int barsAgo, double y, Color color, double? size, bool showOnTop)
        {
            // Mirrors the down-arrow chain, including computing the time inline rather than
            // through GetBarDateTime.
            return AddChartArrowUp(tag, isAutoScale, Bars.GetTime(ProcessingBarIndex - barsAgo), y, color, size, showOnTop);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return AddChartArrowUp(tag, isAutoScale, x, y, color, null, showOnTop);
        }

        public IArrowLine AddChartArrowLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            // Forces auto-scale on and a solid line of width 1 before the anchors are converted.
            return AddChartArrowLine(tag, true, startBarsAgo, startY, endBarsAgo, endY, color, DashStyle.Solid, 1, showOnTop);
        }

        public IArrowLine AddChartArrowLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartArrowLine(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, dashStyle, width, showOnTop);
        }

        public IDiamond AddChartDiamond(string tag, bool isAutoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartDiamond(tag, isAutoScale, GetBarDateTime(barsAgo), y, color, showOnTop);
        }

        public IDiamond AddChartDiamond(string tag, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartDiamond(tag, true, barsAgo, y, color, showOnTop);
        }

        public IDot AddChartDot(string tag, bool isAutoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartDot(tag, isAutoScale, GetBarDateTime(barsAgo), y, color, showOnTop);
        }

        public IEllipse AddChartEllipse(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            // Color.Empty goes straight to the abstract call as the area colour, skipping
            // WithOpacity, so the area colour stays empty.
            return AddChartEllipse(tag, true, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, Color.Empty, showOnTop);
        }

        /// <summary>
        /// areaOpacity goes with areaColor as a separate argument: the area colour's alpha.
        /// </summary>
        public IEllipse AddChartEllipse(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartEllipse(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, areaColor, areaOpacity, showOnTop);
        }

        public IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // The opacity is folded into the area colour before the abstract call, so the subclass
            // receives a single colour and never sees areaOpacity.
            return AddChartEllipse(tag, isAutoScale, startX, startY, endX, endY, color, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, bool showOnTop)
        {
            return AddChartFibonacciCircle(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, showOnTop);
        }

        public IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, bool showOnTop)
        {
            return AddChartFibonacciRetracements(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, showOnTop);
        }

        /// <summary>
        /// Fibonacci extensions exist only as non-abstract overloads: they are the chart's Fibonacci
        /// projections.
        /// </summary>
        public IFibonacciExtensions AddChartFibonacciExtensions(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, bool showOnTop)
        {
            // Returning the projections result as IFibonacciExtensions compiles only because
            // IFibonacciProjections inherits that interface. Changing either interface breaks both
            // extension overloads.
            return AddChartFibonacciProjections(tag, isAutoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, showOnTop);
        }

        public IFibonacciExtensions AddChartFibonacciExtensions(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
        {
            // The projections are the chart's Fibonacci extensions.
            return AddChartFibonacciProjections(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, showOnTop);
        }

        public IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, bool showOnTop)
        {
            return AddChartFibonacciProjections(tag, isAutoScale, GetBarDateTime(anchor1BarsAgo), anchor1Y, GetBarDateTime(anchor2BarsAgo), anchor2Y, GetBarDateTime(anchor3BarsAgo), anchor3Y, showOnTop);
        }

        public IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, bool showOnTop)
        {
            return AddChartFibonacciTimeExtensions(tag, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, showOnTop);
        }

        public IGannFan AddChartGannFan(string tag, bool isAutoScale, int barsAgo, double y, bool showOnTop)
        {
            return AddChartGannFan(tag, isAutoScale, GetBarDateTime(barsAgo), y, showOnTop);
        }
        public IGannFan AddChartGannFan(string tag, bool isAutoScale, int barsAgo1, double y1, int barsAgo2, double y2, bool showOnTop)
        {
            return AddChartGannFan(tag, isAutoScale, GetBarDateTime(barsAgo1), y1, GetBarDateTime(barsAgo2), y2, showOnTop);
        }

        public IHorizontalLine AddChartHorizontalLine(string tag, double y, Color color, bool showOnTop)
        {
            // A horizontal line has no time anchor, so no bar conversion happens here. This form
            // only adds auto-scale on, a solid style and width 1.
            return AddChartHorizontalLine(tag, true, y, color, DashStyle.Solid, 1, showOnTop);
        }

        public ITrendLine AddChartLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            // Goes through the next overload, which forces auto-scale on. Among the int forms with
            // showOnTop, none takes isAutoScale without shouldDrawOnChart.
            return AddChartLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, DashStyle.Solid, 1, showOnTop);
        }

        public ITrendLine AddChartLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartLine(tag, true, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, dashStyle, width, showOnTop);
        }

        public ITrendLine AddChartLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart, bool showOnTop)
        {
            // Passes shouldDrawOnChart through, null included, to the abstract overload that takes
            // it.
            return AddChartLine(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, dashStyle, width, shouldDrawOnChart, showOnTop);
        }

        public ITrendLine AddChartExtendedLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            return AddChartExtendedLine(tag, true, startBarsAgo, startY, endBarsAgo, endY, color, DashStyle.Solid, 1, showOnTop);
        }

        public ITrendLine AddChartExtendedLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            // Both short extended-line forms force auto-scale on before the anchors are converted.
            return AddChartExtendedLine(tag, true, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, showOnTop);
        }

        public ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartExtendedLine(tag, isAutoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, dashStyle, width, showOnTop);
        }

        public IRay AddChartRay(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color, bool showOnTop)
        {
            return AddChartRay(tag, true, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, color, DashStyle.Solid, 1, showOnTop);
        }

        public IRay AddChartRay(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            // Both short ray forms force auto-scale on; only the color-only form also fixes a
            // solid style of width 1.
            return AddChartRay(tag, true, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, color, dashStyle, width, showOnTop);
        }

        public IRay AddChartRay(string tag, bool autoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartRay(tag, autoScale, GetBarDateTime(anchor1BarsAgo), anchor1Y, GetBarDateTime(anchor2BarsAgo), anchor2Y, color, dashStyle, width, showOnTop);
        }

        public IRectangle AddChartRectangle(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, bool showOnTop)
        {
            // As in the short ellipse form, Color.Empty goes straight to the abstract rectangle
            // call as the area colour.
            return AddChartRectangle(tag, true, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, Color.Empty, showOnTop);
        }

        public IRectangle AddChartRectangle(string tag, bool autoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartRectangle(tag, autoScale, GetBarDateTime(startBarsAgo), startY, GetBarDateTime(endBarsAgo), endY, color, areaColor, areaOpacity, showOnTop);
        }

        public IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // Same alpha folding as for the ellipse. For example, Color.Blue with opacity 64
            // reaches the abstract call as ARGB(64, 0, 0, 255).
            return AddChartRectangle(tag, autoScale, startX, startY, endX, endY, color, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series, double y, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartRegion(tag, start, end, series, y, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series, double y, Color outlineColor, Color areaColor, bool showOnTop)
        {
            // Converts times back to bars ago because the abstract region call takes ints.
            // Example: with ProcessingBarIndex 100, GetBar(start) 80 and GetBar(end) 95, the
            // region runs from 20 to 5 bars ago. A time whose bar lies after the processed bar
            // gives a negative bars-ago.
            return AddChartRegion(tag, ProcessingBarIndex - GetBar(start), ProcessingBarIndex - GetBar(end), series, y, outlineColor, areaColor, showOnTop);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartRegion(tag, start, end, series1, series2, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, bool showOnTop)
        {
            // Two-series form of the same time-to-bars-ago conversion.
            return AddChartRegion(tag, ProcessingBarIndex - GetBar(start), ProcessingBarIndex - GetBar(end), series1, series2, outlineColor, areaColor, showOnTop);
        }

        public IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series, y, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series1, series2, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public ISquare AddChartSquare(string tag, bool autoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartSquare(tag, autoScale, GetBarDateTime(barsAgo), y, color, showOnTop);
        }

        public IText AddChartText(string tag, string text, int barsAgo, double y, Color color, bool showOnTop)
        {
            // This form fills in DrawingFont, centred StringAlignment, empty outline and area
            // colours and opacity 255. It then passes through the steps that add auto-scale on and
            // pixel offset 0, convert bars ago to time, add centred horizontal and vertical
            // alignment, and apply WithOpacity, before the abstract text call.
            return AddChartText(tag, text, barsAgo, y, color, DrawingFont, StringAlignment.Center, Color.Empty, Color.Empty, 255, showOnTop);
        }

        public IText AddChartText(string tag, bool autoScale, string text, int barsAgo, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartText(tag, autoScale, text, GetBarDateTime(barsAgo), y, yPixelOffset, textColor, font, alignment, outlineColor, areaColor, areaOpacity, showOnTop);
        }

        public IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // Adds centred horizontal and vertical alignment, the defaults for every text overload
            // that does not take them.
            return AddChartText(tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, HorizontalAlignment.Center, VerticalAlignment.Center, outlineColor, areaColor, areaOpacity, showOnTop);
        }

        public IText AddChartText(string tag, bool autoScale, string text, int barsAgo, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartText(tag, autoScale, text, GetBarDateTime(barsAgo), y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, areaOpacity, showOnTop);
        }

        public IText AddChartText(string tag, string text, int barsAgo, double y, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // Adds auto-scale on and a pixel offset of 0.
            return AddChartText(tag, true, text, barsAgo, y, 0, textColor, font, alignment, outlineColor, areaColor, areaOpacity, showOnTop);
        }

        public IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // This is the last step before the abstract text call. Only the area colour gets the
            // opacity; outlineColor keeps whatever alpha it came with.
            return AddChartText(tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, bool showOnTop)
        {
            // Uses the chart's colour and font, or black and SystemFonts.DefaultFont when there is
            // no chart, with empty outline and area colours.
            return AddChartTextFixed(tag, text, textPosition, DrawingColor, DrawingFont, Color.Empty, Color.Empty, showOnTop);
        }

        public ITextFixed AddChartText(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            // The method is named AddChartText but returns ITextFixed. The TextPosition argument
            // selects this fixed-text path, and the method only forwards to AddChartTextFixed.
            return AddChartTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, areaOpacity, showOnTop);
        }

        public ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartTextFixed(tag, text, textPosition, textColor, font, outlineColor, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public ITriangle AddChartTriangle(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color, bool showOnTop)
        {
            // An empty area colour passes WithOpacity unchanged whatever the opacity, so the 255
            // here has no effect; auto-scale is forced on.
            return AddChartTriangle(tag, true, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, color, Color.Empty, 255, showOnTop);
        }

        public ITriangle AddChartTriangle(string tag, bool autoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartTriangle(tag, autoScale, GetBarDateTime(anchor1BarsAgo), anchor1Y, GetBarDateTime(anchor2BarsAgo), anchor2Y, GetBarDateTime(anchor3BarsAgo), anchor3Y, color, areaColor, areaOpacity, showOnTop);
        }

        public ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, Color color, Color areaColor, int areaOpacity, bool showOnTop)
        {
            return AddChartTriangle(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, color, WithOpacity(areaColor, areaOpacity), showOnTop);
        }

        public ITriangleUp AddChartTriangleUp(string tag, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartTriangleUp(tag, true, barsAgo, y, color, showOnTop);
        }

        public ITriangleUp AddChartTriangleUp(string tag, bool autoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartTriangleUp(tag, autoScale, GetBarDateTime(barsAgo), y, color, showOnTop);
        }

        public ITriangleDown AddChartTriangleDown(string tag, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartTriangleDown(tag, true, barsAgo, y, color, showOnTop);
        }

        public ITriangleDown AddChartTriangleDown(string tag, bool autoScale, int barsAgo, double y, Color color, bool showOnTop)
        {
            return AddChartTriangleDown(tag, autoScale, GetBarDateTime(barsAgo), y, color, showOnTop);
        }

        public IVerticalLine AddChartVerticalLine(string tag, int barsAgo, Color color, bool showOnTop)
        {
            // A vertical line needs only a time, so this chain has no isAutoScale and no price; it
            // adds a solid style of width 1.
            return AddChartVerticalLine(tag, barsAgo, color, DashStyle.Solid, 1, showOnTop);
        }

        public IVerticalLine AddChartVerticalLine(string tag, int barsAgo, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return AddChartVerticalLine(tag, GetBarDateTime(barsAgo), color, dashStyle, width, showOnTop);
        }

        public ITrendChannel AddChartTrendChannel(string tag, bool autoScale, int barsAgo1, double anchor1Y, int barsAgo2, double anchor2Y, bool showOnTop)
        {
            return AddChartTrendChannel(tag, autoScale, GetBarDateTime(barsAgo1), anchor1Y, GetBarDateTime(barsAgo2), anchor2Y, showOnTop);
        }
        #endregion

        /// <summary>
        /// Overloads without showOnTop, mirroring the wrappers above: the drawing stands below the
        /// chart series.
        /// </summary>
        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y)
        {
            // Each of these twins forwards every other argument unchanged and adds false. Adding a
            // parameter to a showOnTop overload therefore means updating its twin here as well.
            return AddChartAndrewsPitchfork(tag, isAutoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, false);
        }

        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartAndrewsPitchfork(tag, isAutoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, color, dashStyle, width, false);
        }

        public IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y)
        {
            // Resolves to the DateTime overload that adds the default colour and style, not to the
            // abstract overload without showOnTop.
            return AddChartAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, false);
        }

        public IArc AddChartArc(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartArc(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public IArc AddChartArc(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartArc(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, false);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, int barsAgo, double y, Color color)
        {
            return AddChartArrowDown(tag, isAutoScale, barsAgo, y, color, false);
        }

        public IArrowDown AddChartArrowDown(string tag, int barsAgo, double y, Color color)
        {
            return AddChartArrowDown(tag, barsAgo, y, color, false);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, int barsAgo, double y, Color color, double? size)
        {
            return AddChartArrowDown(tag, isAutoScale, barsAgo, y, color, size, false);
        }

        public IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color)
        {
            // Resolves to the DateTime form whose last parameter is a bool, which then adds a null
            // size. false cannot bind to the double? size parameter.
            return AddChartArrowDown(tag, isAutoScale, x, y, color, false);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, int barsAgo, double y, Color color)
        {
            return AddChartArrowUp(tag, isAutoScale, barsAgo, y, color, false);
        }

        public IArrowUp AddChartArrowUp(string tag, int barsAgo, double y, Color color)
        {
            return AddChartArrowUp(tag, barsAgo, y, color, false);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, int barsAgo, double y, Color color, double? size)
        {
            return AddChartArrowUp(tag, isAutoScale, barsAgo, y, color, size, false);
        }

        public IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color)
        {
            // Same resolution as for the down arrow: this ends at the abstract overload with a
            // size and showOnTop.
            return AddChartArrowUp(tag, isAutoScale, x, y, color, false);
        }

        public IArrowLine AddChartArrowLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartArrowLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public IArrowLine AddChartArrowLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartArrowLine(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, false);
        }

        public IDiamond AddChartDiamond(string tag, bool isAutoScale, int barsAgo, double y, Color color)
        {
            return AddChartDiamond(tag, isAutoScale, barsAgo, y, color, false);
        }

        public IDiamond AddChartDiamond(string tag, int barsAgo, double y, Color color)
        {
            return AddChartDiamond(tag, barsAgo, y, color, false);
        }

        public IDot AddChartDot(string tag, bool isAutoScale, int barsAgo, double y, Color color)
        {
            return AddChartDot(tag, isAutoScale, barsAgo, y, color, false);
        }

        public IEllipse AddChartEllipse(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartEllipse(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public IEllipse AddChartEllipse(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, Color areaColor, int areaOpacity)
        {
            return AddChartEllipse(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, color, areaColor, areaOpacity, false);
        }

        public IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, int areaOpacity)
        {
            // Still runs through WithOpacity, because it forwards to the showOnTop overload that
            // takes areaOpacity.
            return AddChartEllipse(tag, isAutoScale, startX, startY, endX, endY, color, areaColor, areaOpacity, false);
        }

        public IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY)
        {
            return AddChartFibonacciCircle(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, false);
        }

        public IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY)
        {
            return AddChartFibonacciRetracements(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, false);
        }

        public IFibonacciExtensions AddChartFibonacciExtensions(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y)
        {
            return AddChartFibonacciExtensions(tag, isAutoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, false);
        }

        public IFibonacciExtensions AddChartFibonacciExtensions(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
        {
            return AddChartFibonacciExtensions(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
        }

        public IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y)
        {
            return AddChartFibonacciProjections(tag, isAutoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, false);
        }

        public IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY)
        {
            return AddChartFibonacciTimeExtensions(tag, startBarsAgo, startY, endBarsAgo, endY, false);
        }

        public IGannFan AddChartGannFan(string tag, bool isAutoScale, int barsAgo, double y)
        {
            return AddChartGannFan(tag, isAutoScale, barsAgo, y, false);
        }
        public IGannFan AddChartGannFan(string tag, bool isAutoScale, int barsAgo1, double y1, int barsAgo2, double y2)
        {
            return AddChartGannFan(tag, isAutoScale, barsAgo1, y1, barsAgo2, y2, false);
        }

        public IHorizontalLine AddChartHorizontalLine(string tag, double y, Color color)
        {
            return AddChartHorizontalLine(tag, y, color, false);
        }

        public ITrendLine AddChartLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public ITrendLine AddChartLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, false);
        }

        public ITrendLine AddChartLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart = null)
        {
            // shouldDrawOnChart is optional here, so a call with isAutoScale that stops after
            // width lands in this overload with null.
            return AddChartLine(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, shouldDrawOnChart, false);
        }

        public ITrendLine AddChartExtendedLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartExtendedLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public ITrendLine AddChartExtendedLine(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartExtendedLine(tag, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, false);
        }

        public ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartExtendedLine(tag, isAutoScale, startBarsAgo, startY, endBarsAgo, endY, color, dashStyle, width, false);
        }

        public IRay AddChartRay(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color)
        {
            return AddChartRay(tag, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, color, false);
        }

        public IRay AddChartRay(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartRay(tag, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, color, dashStyle, width, false);
        }

        public IRay AddChartRay(string tag, bool autoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartRay(tag, autoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, color, dashStyle, width, false);
        }

        public IRectangle AddChartRectangle(string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color)
        {
            return AddChartRectangle(tag, startBarsAgo, startY, endBarsAgo, endY, color, false);
        }

        public IRectangle AddChartRectangle(string tag, bool autoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Color color, Color areaColor, int areaOpacity)
        {
            return AddChartRectangle(tag, autoScale, startBarsAgo, startY, endBarsAgo, endY, color, areaColor, areaOpacity, false);
        }

        public IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, int areaOpacity)
        {
            // Forwards to the DateTime rectangle with areaOpacity, whose WithOpacity step still
            // runs.
            return AddChartRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, areaOpacity, false);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series, double y, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartRegion(tag, start, end, series, y, outlineColor, areaColor, areaOpacity, false);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series, double y, Color outlineColor, Color areaColor)
        {
            return AddChartRegion(tag, start, end, series, y, outlineColor, areaColor, false);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartRegion(tag, start, end, series1, series2, outlineColor, areaColor, areaOpacity, false);
        }

        public IRegion AddChartRegion(string tag, DateTime start, DateTime end, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor)
        {
            return AddChartRegion(tag, start, end, series1, series2, outlineColor, areaColor, false);
        }

        public IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series, y, outlineColor, areaColor, areaOpacity, false);
        }

        public IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series1, series2, outlineColor, areaColor, areaOpacity, false);
        }

        public ISquare AddChartSquare(string tag, bool autoScale, int barsAgo, double y, Color color)
        {
            return AddChartSquare(tag, autoScale, barsAgo, y, color, false);
        }

        public IText AddChartText(string tag, string text, int barsAgo, double y, Color color)
        {
            return AddChartText(tag, text, barsAgo, y, color, false);
        }

        public IText AddChartText(string tag, bool autoScale, string text, int barsAgo, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartText(tag, autoScale, text, barsAgo, y, yPixelOffset, textColor, font, alignment, outlineColor, areaColor, areaOpacity, false);
        }

        public IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartText(tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, outlineColor, areaColor, areaOpacity, false);
        }

        public IText AddChartText(string tag, bool autoScale, string text, int barsAgo, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartText(tag, autoScale, text, barsAgo, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, areaOpacity, false);
        }

        public IText AddChartText(string tag, string text, int barsAgo, double y, Color textColor, Font font, StringAlignment alignment, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartText(tag, text, barsAgo, y, textColor, font, alignment, outlineColor, areaColor, areaOpacity, false);
        }

        public IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartText(tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, areaOpacity, false);
        }

        public ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition)
        {
            // The chart's colour and font defaults come from the showOnTop twin.
            return AddChartTextFixed(tag, text, textPosition, false);
        }

        public ITextFixed AddChartText(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, int areaOpacity)
        {
            // Forwards to the fixed-text AddChartText twin, not to any IText overload.
            return AddChartText(tag, text, textPosition, textColor, font, outlineColor, areaColor, areaOpacity, false);
        }

        public ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, int areaOpacity)
        {
            return AddChartTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, areaOpacity, false);
        }

        public ITriangle AddChartTriangle(string tag, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color)
        {
            return AddChartTriangle(tag, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, color, false);
        }

        public ITriangle AddChartTriangle(string tag, bool autoScale, int anchor1BarsAgo, double anchor1Y, int anchor2BarsAgo, double anchor2Y, int anchor3BarsAgo, double anchor3Y, Color color, Color areaColor, int areaOpacity)
        {
            return AddChartTriangle(tag, autoScale, anchor1BarsAgo, anchor1Y, anchor2BarsAgo, anchor2Y, anchor3BarsAgo, anchor3Y, color, areaColor, areaOpacity, false);
        }

        public ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, Color color, Color areaColor, int areaOpacity)
        {
            return AddChartTriangle(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, color, areaColor, areaOpacity, false);
        }

        public ITriangleUp AddChartTriangleUp(string tag, int barsAgo, double y, Color color)
        {
            return AddChartTriangleUp(tag, barsAgo, y, color, false);
        }

        public ITriangleUp AddChartTriangleUp(string tag, bool autoScale, int barsAgo, double y, Color color)
        {
            return AddChartTriangleUp(tag, autoScale, barsAgo, y, color, false);
        }

        public ITriangleDown AddChartTriangleDown(string tag, int barsAgo, double y, Color color)
        {
            return AddChartTriangleDown(tag, barsAgo, y, color, false);
        }

        public ITriangleDown AddChartTriangleDown(string tag, bool autoScale, int barsAgo, double y, Color color)
        {
            return AddChartTriangleDown(tag, autoScale, barsAgo, y, color, false);
        }

        public IVerticalLine AddChartVerticalLine(string tag, int barsAgo, Color color)
        {
            return AddChartVerticalLine(tag, barsAgo, color, false);
        }

        public IVerticalLine AddChartVerticalLine(string tag, int barsAgo, Color color, DashStyle dashStyle, int width)
        {
            return AddChartVerticalLine(tag, barsAgo, color, dashStyle, width, false);
        }

        public ITrendChannel AddChartTrendChannel(string tag, bool autoScale, int barsAgo1, double anchor1Y, int barsAgo2, double anchor2Y)
        {
            return AddChartTrendChannel(tag, autoScale, barsAgo1, anchor1Y, barsAgo2, anchor2Y, false);
        }

        /// <summary>
        /// True here: an indicator or strategy needs no licence unless it overrides this to ask the
        /// licence validator (as the licensed indicators do).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsReleased()
        {
            // Only CheckLicense reads this result in this class.
            return true;
        }
        /// <summary>
        /// Licence hook from the base class: an indicator or strategy that is not released for the
        /// current licence is refused before it is set up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CheckLicense()
        {
            // The message uses GetType().Name, the runtime type's short name, so it names the
            // subclass that failed rather than this base class.
            if (!IsReleased())
                throw new NoLicenseException(GetType().Name + " is not licensed.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            // Only chains to the base. This class's own state, such as the cached colour series,
            // is not cleared here.
            base.Dispose();
        }
        /// <summary>
        /// Empty hook for subclasses to react when the user closes the indicator or strategy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ClosedByUser()
        {
        }
        /// <summary>
        /// Reports an editor as available while the ShowEditorCore override here does nothing. A
        /// subclass that wants an editor supplies it by overriding ShowEditorCore.
        /// </summary>
        public override bool IsEditorAvailable
        {
            get { return true; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ShowEditorCore(IWin32Window parent)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<string> NRndBdrHld()
        {
            return null;
        }

        /// <summary>
        /// The colour and font of a drawing whose call names none: the chart's.
        /// </summary>
        private Color DrawingColor
        {
            // Chart is read up to twice per call. Black applies off a chart, and the pitchfork and
            // fixed-text defaults receive it then.
            get { return Chart != null ? Chart.ForeColor : Color.Black; }
        }

        private Font DrawingFont
        {
            // Falls back to SystemFonts.DefaultFont both when there is no chart and when the
            // chart's Font is null.
            get { return Chart != null && Chart.Font != null ? Chart.Font : SystemFonts.DefaultFont; }
        }

        /// <summary>
        /// The area colour with the opacity (its alpha, 0 transparent to 255 opaque) the call gives.
        /// </summary>
        private static Color WithOpacity(Color areaColor, int areaOpacity)
        {
            // Color.FromArgb(alpha, baseColor) keeps the RGB of areaColor and replaces only its
            // alpha, so any alpha already in areaColor is ignored. An opacity outside 0 to 255
            // makes FromArgb throw ArgumentException; an empty colour returns before that check.
            return areaColor.IsEmpty ? areaColor : Color.FromArgb(areaOpacity, areaColor);
        }

        /// <summary>
        /// Converts bars ago to a bar time: the time of the bar that many bars before the one being
        /// processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DateTime GetBarDateTime(int barsAgo)
        {
            // Example: with ProcessingBarIndex 100, barsAgo 0 gives the time of bar 100 and
            // barsAgo 10 that of bar 90. A negative barsAgo points past the processed bar.
            return Bars.GetTime(ProcessingBarIndex - barsAgo);
        }
        /// <summary>
        /// Converts a bar time to a bar index: the bar the time falls in (-1 before the first bar).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBar(DateTime time)
        {
            // Delegates to Bars. The DateTime region overloads subtract this result from
            // ProcessingBarIndex to get bars ago.
            return Bars.GetBarIndex(time);
        }
        /// <summary>
        /// Panel index: the panel passed to SetChart (0 before it).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPanel()
        {
            // Returns 0 when there is no chart, so a result of 0 does not by itself show that a
            // chart is set.
            return Chart != null ? Chart.Panel : 0;
        }

        /// <summary>
        /// Compares two prices in the style of IComparer, where a negative result means less, 0
        /// means equal and a positive result means greater. Prices less than half the instrument's
        /// tick apart are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int Compare(double price1, double price2)
        {
            // The tolerance is half a tick. With TickSize 0.25, 100.0 and 100.1 differ by 0.1 <
            // 0.125 and compare equal, while 100.0 and 100.25 give -1. With a TickSize of 0 or
            // less the tolerance is double.Epsilon, under which only exactly equal prices count as
            // equal.
            if (Math.Abs(price1 - price2) < (TickSize > 0 ? TickSize / 2 : double.Epsilon))
                return 0;
            // A NaN on either side fails both the tolerance test and price1 < price2, so it ends
            // here with 1.
            return price1 < price2 ? -1 : 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValid(string value)
        {
            // Accepts every string, null included.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAllowed(string value)
        {
            // Like IsValid, returns true for any input.
            return true;
        }

        /// <summary>
        /// Stores no colours itself. Each access looks up the owner's current chart and bar, so the
        /// same series object keeps working across chart changes and bar updates.
        /// </summary>
        protected internal class ColorSeries : IATColors
        {
            protected readonly ColorType _type;
            /// <summary>
            /// The owning indicator or strategy; readonly, so a series stays with one owner for its
            /// whole life.
            /// </summary>
            protected readonly IndicatorStrategyBase _combiner;

            public ColorSeries(ColorType type, IndicatorStrategyBase combiner)
            {
                _type = type;
                _combiner = combiner;
            }

            /// <summary>
            /// The bars of the owner, one colour each.
            /// </summary>
            public virtual int Count
            {
                // The null-conditional chain returns 0 when the owner or its Bars is null. The
                // count covers all bars and does not depend on ProcessingBarIndex, unlike the
                // indexer.
                get { return _combiner?.Bars?.Count ?? 0; }
            }

            /// <summary>
            /// Reads and writes a colour by bars ago, counting back from the bar being processed. The
            /// colours stand on the owner's chart by bar time; off a chart a write is dropped and a
            /// read gives Color.Empty, as it does for a bar never coloured.
            /// </summary>
            public virtual Color this[int barsAgo]
            {
                get
                {
                    // Chart is read once into a local, so the null check and the chart call that
                    // follows use the same object even if the owner's Chart getter returns
                    // something new between them.
                    var chart = _combiner.Chart;
                    if (chart == null)
                        return Color.Empty;
                    // Example: ProcessingBarIndex 40 and barsAgo 1 give the time of bar 39. That
                    // time, not the index, is what the chart call receives.
                    var time = _combiner.Bars.GetTime(_combiner.ProcessingBarIndex - barsAgo);
                    // BackColor and BackColorAll use the same chart method and differ only in the
                    // last flag, false or true.
                    switch (_type)
                    {
                        case ColorType.BackColor: return chart.GetBarBackColor(time, false);
                        case ColorType.BackColorAll: return chart.GetBarBackColor(time, true);
                        case ColorType.CandleOutlineColor: return chart.GetBarOutlineColor(time);
                        // The default case takes BarColor and any ColorType value without its own
                        // case. A new enum member would therefore read bar colours until it gets a
                        // case in both switches.
                        default: return chart.GetBarColor(time);
                    }
                }
                set
                {
                    var chart = _combiner.Chart;
                    // The write returns before the time is computed, so Bars is not touched while
                    // there is no chart.
                    if (chart == null)
                        return;
                    var time = _combiner.Bars.GetTime(_combiner.ProcessingBarIndex - barsAgo);
                    // This switch must map each type to the same chart colour as the getter's;
                    // otherwise a value written here would not come back from the getter.
                    switch (_type)
                    {
                        case ColorType.BackColor: chart.SetBarBackColor(value, time, false); break;
                        case ColorType.BackColorAll: chart.SetBarBackColor(value, time, true); break;
                        case ColorType.CandleOutlineColor: chart.SetBarOutlineColor(value, time); break;
                        default: chart.SetBarColor(value, time); break;
                    }
                }
            }

            /// <summary>
            /// Same as the indexer setter.
            /// </summary>
            public virtual void Set(int barsAgo, Color color)
            {
                // Goes through the indexer, so a subclass that overrides the indexer setter
                // changes Set as well.
                this[barsAgo] = color;
            }

            /// <summary>
            /// The numbers 0 to 3 are given explicitly, so a value cast from an int keeps its
            /// meaning if the members are reordered.
            /// </summary>
            public enum ColorType
            {
                BackColor = 0,
                BackColorAll = 1,
                CandleOutlineColor = 2,
                BarColor = 3,
            }
        }
    }
}
