/*
 * Draws a footprint chart in which each bar's price rows are cells labelled "bid x ask". OnInit
 * stores the result of InitOrderStream in _processOrderStream, and that flag gates all later work.
 * OnCalculate then refreshes Bars4Paint from GetBarsForChart, and OnPaint reads that list to lay
 * out one column per bar and one row per price level, optionally filling each cell by the side
 * with more volume. The input parameters only read and write private fields, which painting uses
 * at draw time.
 */
namespace ValbeZa.OrderStream.Indicators
{
    using ValbeZa.API;
    using ValbeZa.Helper;
    using ValbeZa.OrderStream.BarBuilder;
    using ValbeZa.OrderStream.Control;
    using ValbeZa.Plugins;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [Description("OrderStream indicator for creating footprint chart")]
    public class OrderStream : OrderStreamIndicatorBase, IOrderStreamMainIndicator
    {
        private bool IsMainIndicator
        {
            get { return true; }
        }

        #region Constructors

        public OrderStream()
        {
        }

        #endregion

        #region Overrides

        protected override void OnInit()
        {
            // When this returns false, OnCalculate never fills Bars4Paint, so every paint shows
            // warnings instead of cells.
            _processOrderStream = InitOrderStream();
            _checkInit = true;
        }

        /// <summary>
        /// Takes the order-stream bars of the chart's bars, so painting reads the latest rows.
        /// </summary>
        protected override void OnCalculate()
        {
            // While the flag is false, Bars4Paint keeps its last list, which is empty from
            // construction.
            if (_processOrderStream)
                Bars4Paint = GetBarsForChart();
        }

        /// <summary>
        /// The order-stream bars the last calculation took, oldest first.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<OrderStreamBar> Bars4Paint { get; private set; } = new List<OrderStreamBar>();

        /// <summary>
        /// Paints each bar's price levels as cells "bid x ask" across the bar's slot, coloured
        /// by the side that won the level.
        /// </summary>
        public override void OnPaint(Graphics g, Rectangle bounds, double min, double max)
        {
            var bars = Bars4Paint;
            // The max <= min check keeps the price-to-pixel scaling below from dividing by zero or
            // a negative range.
            if (!_processOrderStream || bars.Count == 0 || max <= min)
            {
                PaintWarningsIfNeed(g, StatisticsFont, bounds, false, false);
                return;
            }
            // On a chart, a bar's cells stand in its column among the visible bars; else the bars share the width.
            var first = Chart != null ? Chart.FirstBarVisible : 0;
            // For example, a width of 800 with 40 visible bars gives 20-pixel slots. Max(1, ...)
            // guards against zero visible bars, and without a chart bars.Count is nonzero because
            // of the guard above.
            var slot = (float)bounds.Width / (float)(Chart != null ? System.Math.Max(1, Chart.BarsVisible) : bars.Count);
            // One row spans QuotesPerLevel ticks, with at least one tick. Step is the price gap
            // that LevelPrice gives between max and a price that many ticks below it.
            var step = _barSeries.LevelPrice(max) - _barSeries.LevelPrice(max - Instrument.TickSize * System.Math.Max(1, QuotesPerLevel));
            // For example, a height of 400, a range of 10.0 and a step of 0.25 give 10-pixel rows.
            // Rows never shrink below 1 pixel.
            _intervalHeight = System.Math.Max(1, bounds.Height * step / (max - min));
            // The brushes are built from the current colors on every paint and disposed at the
            // end, so a changed color shows on the next paint.
            using (var text = new SolidBrush(_cellTextColor))
            using (var grow = new SolidBrush(_growColor))
            using (var fall = new SolidBrush(_fallColor))
            {
                for (var i = 0; i < bars.Count; i++)
                {
                    foreach (var row in bars[i].AskBidRows)
                    {
                        // The row price maps linearly from the bottom edge, and the cell is then
                        // lifted one row height so it sits above its price. For example, with min
                        // 100, max 110, height 400, bottom 400 and key 105, y is 400 - 200 - 10 =
                        // 190.
                        var y = bounds.Bottom - (float)((row.Key - min) / (max - min) * bounds.Height) - (float)_intervalHeight;
                        // On a chart, the column is the index GetBarIndex returns for the bar's
                        // time, minus the first visible index; otherwise it is the bar's list
                        // position.
                        var column = Chart != null ? Bars.GetBarIndex(bars[i].Time) - first : i;
                        // Drawing one pixel less than the slot leaves a gap between neighbouring
                        // columns.
                        var cell = new RectangleF(bounds.Left + column * slot, y, slot - 1, (float)_intervalHeight);
                        if (ColorizeCells)
                            g.FillRectangle(row.Value.AskVolume >= row.Value.BidVolume ? grow : fall, cell);
                        // The label starts at the cell's top-left corner, and TextFont falls back
                        // to StatisticsFont when no font is set.
                        g.DrawString(row.Value.BidVolume + "x" + row.Value.AskVolume, TextFont, text, cell.Location);
                    }
                }
            }
        }

        private void DrawText(Graphics g, Rectangle bounds)
        {
        }

        private void ProcessBar(OrderStreamBar bar, double maxValue, AskBidRow row, out SolidBrush fillBrush, out SolidBrush borderBrush)
        {
            fillBrush = null;
            borderBrush = null;
        }

        private bool ProcessPanel(Graphics g, int i, bool isVertical, int high, float userPanelWidth, float userPanelHeight, float singlePanelWidth, float singlePanelHeight)
        {
            return true;
        }

        private void InitializeAllTransactions()
        {
        }
        protected override void OnDispose()
        {
        }

        #endregion

        #region Input Params

        [InputParameter]
        [Description("Period to calculate max. value of OrderStream candles")]
        public CalculatePeriod PeriodToCalculate { get { return _periodToCalculate; } set { _periodToCalculate = value; } }

        [InputParameter]
        [Description("Coloring mode for OrderStream row background")]
        public ColoringMode ColoringMode { get { return _coloringMode; } set { _coloringMode = value; } }

        [InputParameter]
        [Description("Imbalance ratio")]
        public double DisparityValue { get { return _disparityValue; } set { _disparityValue = value; } }

        [InputParameter]
        [Description("Fill cells of bars by color")]
        public bool ColorizeCells { get { return _colorizeCells; } set { _colorizeCells = value; } }

        [InputParameter]
        [Description("Show max value of single bar")]
        public bool ShowMaxValue { get { return _showMaxValue; } set { _showMaxValue = value; } }

        [InputParameter]
        [Description("Drow bar bounds and lines")]
        public bool DrawBounds { get { return _drawBounds; } set { _drawBounds = value; } }

        /// <summary>
        /// Kept out of XML serialization, like the other colors and the font.
        /// </summary>
        [XmlIgnore]
        [InputParameter]
        [Description("Color of row if ask < bid")]
        public Color GrowColor { get { return _growColor; } set { _growColor = value; } }

        [XmlIgnore]
        [InputParameter]
        [Description("Color of row if ask > bid")]
        public Color FallColor { get { return _fallColor; } set { _fallColor = value; } }

        [XmlIgnore]
        [InputParameter]
        [Description("Color of text")]
        public Color TextColor { get { return _cellTextColor; } set { _cellTextColor = value; } }

        [XmlIgnore]
        [InputParameter]
        [Description("Max value bright color")]
        public Color MaxValueBrightColor { get { return _maxValueBrightColor; } set { _maxValueBrightColor = value; } }

        [XmlIgnore]
        [InputParameter]
        [Description("Max value dark color")]
        public Color MaxValueDarkColor { get { return _maxValueDarkColor; } set { _maxValueDarkColor = value; } }

        [Browsable(false)]
        public string TextColorSerialize { get { return null; } set { } }

        [Browsable(false)]
        public string FallColorSerialize { get { return null; } set { } }

        [Browsable(false)]
        public string GrowColorSerialize { get { return null; } set { } }

        [Browsable(false)]
        public string MaxValBrightColorSerialize { get { return null; } set { } }

        [Browsable(false)]
        public string MaxValDarkColorSerialize { get { return null; } set { } }

        [XmlIgnore]
        [Description("Font of text in cells")]
        public Font TextFont { get { return _textFont ?? StatisticsFont; } set { _textFont = value; } }

        [Browsable(false)]
        public string FontSerialize { get { return null; } set { } }

        #endregion

        #region Fields
        private CalculatePeriod _periodToCalculate = CalculatePeriod.Candle;
        private ColoringMode _coloringMode = ColoringMode.None;
        private Color _cellTextColor = Color.White;
        private Color _growColor = Color.FromArgb(143, 181, 127);
        private Color _fallColor = Color.FromArgb(207, 92, 67);
        private Color _maxValueBrightColor = Color.FromArgb(255, 165, 0);
        private Color _maxValueDarkColor = Color.Black;
        private string _textFontSerialize;

        /// <summary>
        /// Used for the warning text and as the default cell font.
        /// </summary>
        private readonly Font StatisticsFont = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Pixel);

        private Font _textFont = null;
        private Color _textColor = Color.White;

        private SolidBrush _nonPercentDeltaBrush = new SolidBrush((Color.FromArgb(72, 72, 72)));
        private SolidBrush _nonPercentDeltaBrush2 = new SolidBrush((Color.FromArgb(120, 120, 120)));

        private SolidBrush _greenColumnBrush = new SolidBrush((Color.FromArgb(108, 208, 158)));
        private SolidBrush _redColumnBrush = new SolidBrush((Color.FromArgb(105, 36, 21)));
        private Pen _greenLinePen = new Pen(Color.FromArgb(20, 83, 53));
        private Pen _redLinePen = new Pen(Color.FromArgb(255, 106, 5));

        /// <summary>
        /// Row height in pixels, recomputed on each paint that has bars to draw.
        /// </summary>
        private double _intervalHeight;

        /// <summary>
        /// Starts true, and OnInit overwrites it with the result of InitOrderStream.
        /// </summary>
        private bool _processOrderStream = true;
        private bool _checkInit = false;

        private double _disparityValue;
        private bool _colorizeCells = true;
        private bool _showMaxValue = true;
        private bool _drawBounds = true;

        private bool _bidWinColor = false;
        private bool _askWinColor = false;

        #endregion
    }
}
