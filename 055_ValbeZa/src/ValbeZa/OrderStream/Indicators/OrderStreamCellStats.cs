/*
 * Draws order-stream statistics as text cells inside the price rows of each wide enough visible
 * chart bar, on top of the line-stats indicator it extends. OnPaint takes the series' chart bars
 * and clips them horizontally. It sizes one row to a level of QuotesPerLevel ticks and, for each
 * stored volume level, draws an optional outline, a gray filled cell and the statistics text.
 * OnInit creates the brushes and pen that painting uses and OnDispose releases them. Until history
 * is loaded, or on a time frame that is not time-based, only a warning is painted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Control;
using Font = System.Drawing.Font;


namespace ValbeZa.OrderStream.Indicators
{
    [Description("OrderStream cell stats indicator")]
    public class OrderStreamCellStats : OrderStreamLineStats, IPanelDrawingIndicator
    {
        /// <summary>
        /// Adds AggregatedDelta to the line indicator's levels; the statistics base init reassigns
        /// any configured level missing from this list to its first entry, BuyVolume.
        /// </summary>
        static readonly List<StatLevel> _availableLevels = new List<StatLevel>
        {
            StatLevel.BuyVolume,
            StatLevel.Delta,
            StatLevel.DeltaShift,
            StatLevel.SellVolume,
            StatLevel.AggregatedDelta,
            StatLevel.Volume
        };
        
        static readonly Font _defaultFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

        SolidBrush _brush, _boundBrush;
        Pen _boundPen;
        Font _textFont = _defaultFont;
        Color _textColor;

        protected override IEnumerable<StatLevel> AllowedLevels => _availableLevels;

        protected override bool IsTransparentOutput => true;

        public OrderStreamCellStats()
        {
            DrawBounds = true;
        }

        protected override void OnInit()
        {
            // InitOrderStream sets the time-frame flag and default levels that OnPaint reads; its
            // result is ignored, so the GDI objects below are created even when it returns false.
            InitOrderStream();

            _boundBrush = new SolidBrush(Color.Gray);
            _boundPen = new Pen(Color.Gray);
            _brush = new SolidBrush(Color.White);
        }

        public override void OnPaint(Graphics g, Rectangle bounds, double min, double max)
        {
            // The first output's visibility controls the whole panel: when it is hidden, neither
            // cells nor warnings are painted.
            if (IsOutputHidden(OutputDescriptors[0].Name))
                return;

            // OnCalculate still refreshes output colours and values here. With both flags false,
            // PaintWarningsIfNeed shows the loading message before load, and the
            // regular-time-frames message after load.
            if (!_isTimeBasedTimeFrame || !Loaded)
            {
                OnCalculate();
                PaintWarningsIfNeed(g, _textFont, bounds, false, false);
                return;
            }

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Rectangle is a struct, so DrawCells changes only its own copy: the outline drawn by
            // DrawBounfs spans the full panel width, while the gray cell is narrowed to the bar.
            var rowRect = new Rectangle(bounds.Left, 0, bounds.Width - 1, 0);
            var workingBars = _barSeries.GetBars(ChartControl);
            var anyBarVisible = false;
            var anyRowDrawed = false;
            
            workingBars.ForEach(b =>
            {
                // clip per x-coordinate
                var bar = b.Bar;
                if (bar.X > bounds.Right || bar.EndX < bounds.Left)
                    return;

                // only draw bars wider than 5 pixels
                var barWidth = bar.EndX - bar.X;
                if (barWidth <= 5)
                    return;

                // A bar counts as visible only after passing both checks, so a panel of narrow
                // bars still gets the no-visible-bars warning.
                anyBarVisible = true;

                // Each row is one price level high, measured at the bar's price.
                var price = (double)ChartControl.ChartStyle.GetPrice(b.Bar);
                // Screen Y grows downward, so Y(price) minus Y(price plus levels) is positive;
                // with tick 0.25 and QuotesPerLevel 4 the row covers 1.0 in price, and
                // QuotesPerLevel of 0 or below counts as one tick.
                var height = ChartControl.ChartPanel.GetYByValue(price) - ChartControl.ChartPanel.GetYByValue(price + Instrument.TickSize * Math.Max(1, QuotesPerLevel));
                rowRect.Height = (int)height;

                // The volume collection is locked while it is enumerated, so a writer that locks
                // the same object cannot change it mid-paint.
                lock (b.Volumes)
                {
                    b.Volumes.ForEach(q =>
                    {
                        // The row's top edge is placed at the level's price and it extends
                        // downward by the height computed above.
                        rowRect.Y = (int)ChartControl.ChartPanel.GetYByValue((double)q.GetPrice());

                        DrawBounfs(g, rowRect);
                        DrawCells(g, rowRect);

                        anyRowDrawed = true;
                    });
                }
            });

            PaintWarningsIfNeed(g, _textFont, bounds, anyBarVisible, anyRowDrawed);
        }

        void DrawBounfs(Graphics g, Rectangle bounds)
        {
            if (!DrawBounds)
                return;

            g.DrawRectangle(_boundPen, bounds);
        }

        void DrawCells(Graphics g, Rectangle rowRectangle)
        {
            // Example with BarWidth 40: trim is 2, the cell is 38 + 1 = 39 pixels wide, and startX
            // = cx − (floor(40 / 4) − 2) = cx − 8, counted from the panel's left edge.
            var trim = (int)Math.Max(1, ChartControl.BarWidth / 20);
            var barWidth = ChartControl.BarWidth - trim;
            var halfWidth = barWidth / 2;
            var cx = (int)Math.Ceiling(ChartControl.BarPaintWidth / 2);

            // calculate start X-position
            var startX = cx - (int)(Math.Floor((decimal)ChartControl.BarWidth / (2 + trim)) - trim);
            rowRectangle.X = ChartControl.PanelBounds.Left + startX;
            rowRectangle.Width = barWidth + 1;

            g.FillRectangle(_boundBrush, rowRectangle);
            DrawTextCells(g, rowRectangle);
        }

        void DrawTextCells(Graphics g, Rectangle bounds)
        {
            bool whitePen(StatisticLevelParams _) => true;

            // The local predicate accepts every entry, so each statistic with a non-null value is
            // drawn, ordered by its level.
            var list = Statistics.Values.Where(whitePen).ToList();

            var values = list
                .Select(x => x.Value)
                .Where(v => v != null)
                .OrderBy(v => v.Level);

            var textFieldRect = new Rectangle(bounds.X + 1, bounds.Top + 1, bounds.Width - 2, bounds.Height - 2);

            // Text is skipped when the inner field is at most 10 pixels high or 25 wide, leaving
            // only the gray fill.
            if (textFieldRect.Height > 10 && textFieldRect.Width > 25)
                DrawText(g, textFieldRect, values, ChartStyle);
        }

        [XmlIgnore]
        [Description("Font of text in cells")]
        public Font TextFont { get => _textFont; set => _textFont = value; }

        [Browsable(false)]
        public string FontSerialize
        {
            get => FontXmlConverter.ConvertToString(TextFont ?? _defaultFont);
            // A null string keeps the current font, and a conversion that yields null falls back
            // to the default font.
            set => _textFont = (value != null ? FontXmlConverter.ConvertFromString(value) : TextFont) ?? _defaultFont;
        }

        [XmlIgnore]
        [Description("Color of text")]
        [InputParameter()]
        public Color TextColor { get => _textColor; set => _textColor = value; }

        [Description("Drow bar bounds and lines")]
        [InputParameter()]    
        public bool DrawBounds { get; set; }

        /// <summary>
        /// Each GDI object made in OnInit is released and nulled, so a repeated call finds nothing
        /// left to dispose.
        /// </summary>
        protected override void OnDispose()
        {
            if (_boundBrush != null)
            {
                _boundBrush.Dispose();
                _boundBrush = null;
            }

            if (_boundPen != null)
            {
                _boundPen.Dispose();
                _boundPen = null;
            }

            if (_brush != null)
            {
                _brush.Dispose();
                _brush = null;
            }
        }
    }
}
