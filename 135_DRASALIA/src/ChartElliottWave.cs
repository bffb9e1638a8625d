using ValbeZa.Plugins;
using DRASALIA.Tags;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// An Elliott wave: its points joined by lines and labelled with a degree's texts. The paint and mouse bodies of
    /// another generation (ProjectionPoint.IsActive/XIndex, DrawingLine.Points/ArrowPen,
    /// TagDrawingProperties.DisplayStyle, MarketChart.ChartStyle/ActiveLine ...) stay under UNRESOLVED_API; this
    /// generation's stand beside them.
    /// </summary>
    public partial class ChartElliottWave : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver
    {
        /// <summary>
        /// Each degree maps to exactly 13 labels, matching MaxPointsCount, so a label index must
        /// stay below 13 or DrawText skips it.
        /// </summary>
        public static readonly Dictionary<DisplayStyle, List<string>> TextDictionary = new Dictionary<DisplayStyle, List<string>>();
        public static readonly StringFormat Format;
        public static readonly Font DefaultFont;
        public static readonly Font BoldFont;
        public const int MaxPointsCount = 13;
        public const int DefaultPointsCount = 10;
        public const string PartsSeparator = "/";

        /// <summary>
        /// Degree values are single bits so they can be combined with ShowLines in one value;
        /// TextDictionary is keyed by a single degree, so a lookup with ShowLines also set finds no
        /// entry.
        /// </summary>
        [Flags]
        public enum DisplayStyle
        {
            None = 0,
            SuperMillennium = 1 << 0,
            Millennium = 1 << 1,
            SubMillennium = 1 << 2,
            GrandSuperCycle = 1 << 3,
            SuperCycle = 1 << 4,
            Cycle = 1 << 5,
            Primary = 1 << 6,
            Intermediate = 1 << 7,
            Minor = 1 << 8,
            Minute = 1 << 9,
            Minuette = 1 << 10,
            Subminuette = 1 << 11,
            Micro = 1 << 12,
            Submicro = 1 << 13,
            Miniscule = 1 << 14,
            ShowLines = 1 << 15
        };

        #region Private fields
        private int _pointsCount;
        private readonly List<DrawingLine> _lines = new List<DrawingLine>();
        private readonly List<LineWithText> _linesWithTexts = new List<LineWithText>();
        private int _radiusX;
        private int _radiusY;
        private int _textStringWidth; 
        private readonly List<Point> _points = new List<Point>();
        private string _idField;
        private object _tempMode;
        private bool _mouseCapture;
        private bool _mouseDownMiddle;
        private ProjectionRectangle _lastBounds;
        #endregion

        public List<ProjectionPoint> Points;

        static ChartElliottWave()
        {
            TextDictionary[DisplayStyle.SuperMillennium] = new List<string>() { "1", "2", "3", "4", "5", "A", "B", "C", "D", "E", "1/A", "2/B", "3/C" };
            TextDictionary[DisplayStyle.Millennium] = new List<string>() { "(1)", "(2)", "(3)", "(4)", "(5)", "(A)", "(B)", "(C)", "(D)", "(E)", "(1)/(A)", "(2)/(B)", "(3)/(C)" };
            // Several degrees share one list instance rather than a copy, so changing one of these
            // lists changes the labels of every degree that shares it.
            TextDictionary[DisplayStyle.SubMillennium] = TextDictionary[DisplayStyle.SuperMillennium];
            TextDictionary[DisplayStyle.GrandSuperCycle] = new List<string>() { "I", "II", "III", "IV", "V", "a", "b", "c", "d", "e", "I/a", "II/b", "III/c" };
            TextDictionary[DisplayStyle.SuperCycle] = new List<string>() { "(I)", "(II)", "(III)", "(IV)", "(V)", "(a)", "(b)", "(c)", "(d)", "(e)", "(I)/(a)", "(II)/(b)", "(III)/(c)" };
            TextDictionary[DisplayStyle.Cycle] = TextDictionary[DisplayStyle.GrandSuperCycle];
            TextDictionary[DisplayStyle.Primary] = new List<string>() { "1", "2", "3", "4", "5", "A", "B", "C", "D", "E", "1/A", "2/B", "3/C" };
            TextDictionary[DisplayStyle.Intermediate] = new List<string>() { "(1)", "(2)", "(3)", "(4)", "(5)", "(A)", "(B)", "(C)", "(D)", "(E)", "(1)/(A)", "(2)/(B)", "(3)/(C)" };
            TextDictionary[DisplayStyle.Minor] = TextDictionary[DisplayStyle.Primary];
            TextDictionary[DisplayStyle.Minute] = new List<string>() { "i", "ii", "iii", "iv", "v", "a", "b", "c", "d", "e", "i/a", "ii/b", "iii/c" };
            TextDictionary[DisplayStyle.Minuette] = new List<string>() { "(i)", "(ii)", "(iii)", "(iv)", "(v)", "(a)", "(b)", "(c)", "(d)", "(e)", "(i)/(a)", "(ii)/(b)", "(iii)/(c)" };
            TextDictionary[DisplayStyle.Subminuette] = TextDictionary[DisplayStyle.Minute];
            TextDictionary[DisplayStyle.Micro] = new List<string>() { "1", "2", "3", "4", "5", "A", "B", "C", "D", "E", "1/A", "2/B", "3/C" };
            TextDictionary[DisplayStyle.Submicro] = new List<string>() { "(1)", "(2)", "(3)", "(4)", "(5)", "(A)", "(B)", "(C)", "(D)", "(E)", "(1)/(A)", "(2)/(B)", "(3)/(C)" };
            TextDictionary[DisplayStyle.Miniscule] = TextDictionary[DisplayStyle.Micro];

            Format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            DefaultFont = new Font(FontFamily.GenericSansSerif, 10);
            BoldFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        }

        #region Properties

        public string Id
        {
            get => _idField;
            set
            {
                if (_idField == value)
                    return;

                _idField = value;
            }
        }

        public Tag PropertiesTag { get; }

        public Type ObjectType => GetType();
        public bool IsDrawingMode { get; private set; } = true;
        public bool IsVisible { get; set; } = true;

        private TagDrawingProperties _tagProperties;

        private int _startPoint;

        #endregion

        /// <summary>
        /// Creates a new <see cref="T:DRASALIA.ChartElliottWave" />.
        /// </summary>
        public ChartElliottWave()
        {
            Init();
        }

        /// <summary>
        /// A wave to draw with the mouse (the chart's drawing tool).
        /// </summary>
        public ChartElliottWave(bool isDrawingMode) : this(isDrawingMode, 0)
        {
        }

        /// <summary>
        /// Creates a new <see cref="T:DRASALIA.ChartElliottWave" />.
        /// </summary>
        /// <param name="isDrawingMode"></param>
        /// <param name="startPoint"></param>
        public ChartElliottWave(bool isDrawingMode, int startPoint)
        {
            // This constructor creates DefaultPointsCount placeholder points, which makes nine
            // connecting lines.
            _pointsCount = DefaultPointsCount;
            IsDrawingMode = isDrawingMode;
            _startPoint = startPoint;
            Init();
#if UNRESOLVED_API
            if (!IsDrawingMode)
            {
                // When not drawing, the last placeholder is marked inactive and the start point is
                // removed, so Points ends one shorter than the line count built by Init plus one.
                Points.Last().IsActive = false;
                Points.RemoveAt(_startPoint);
            }
#endif
        }

        /// <summary>
		/// Creates a new <see cref="T:DRASALIA.ChartElliottWave" />.
		/// </summary>
		/// <param name="points"></param>
		public ChartElliottWave(IEnumerable<ProjectionPoint> points)
        {
            // The input is enumerated only once; a list or array is used as it is, and anything
            // else is copied into a list.
            var projectionPoints = points as IList<ProjectionPoint> ?? points.ToList();
            _pointsCount = projectionPoints.Count();
            Points = new List<ProjectionPoint>(projectionPoints);
            // A wave given its points is drawn already.
            IsDrawingMode = false;
            Init();
        }

        /// <summary>
        /// Points is created only when no constructor supplied it. There is always one fewer line
        /// than _pointsCount, and each DrawingLine is shared between _lines and _linesWithTexts, so
        /// changing a line through one list changes it in the other.
        /// </summary>
        private void Init()
        {
#if UNRESOLVED_API
            if (Points == null)
            {
                Points = new List<ProjectionPoint>();
                for (var i = 0; i < _pointsCount; i++)
                {
                    // Placeholders start at a fixed date with value zero, and their index i is
                    // their position in the wave.
                    Points.Add(new ProjectionPoint(new DateTime(2000, 01, 01), 0, this, i));
                }
            }
#else
            // Drawn with the mouse, the wave starts with no points; each press adds one.
            if (Points == null)
                Points = new List<ProjectionPoint>();
#endif
            for (var i = 0; i < _pointsCount - 1; i++)
            {
                var line = new DrawingLine();
                _lines.Add(line);
                _linesWithTexts.Add(new LineWithText() { Line = line });
            }
        }

        #region Drawing

#if UNRESOLVED_API
        void IChartPanelObject.Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // Nothing is painted until every point is active, so a wave that is only partly placed
            // stays invisible.
            if (Points == null || Points.Count == 0 || !Points.TrueForAll(p => p.IsActive))
                return;

            if (Points.Count > 2 && (_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines)
            {
                // Break-point events are turned off while the lines paint and turned back on
                // afterwards, so painting does not raise them.
                for (int i = 0; i < Points.Count; i++)
                {
                    Points[i].ThrowBreakPointsEvents = false;
                }
                for (var i = 0; i < _linesWithTexts.Count; i++)
                {
                    _linesWithTexts[i].Line.ArrowPen = PropertiesTag.ToPen(_tagProperties);
                    ((IChartPanelObject)_linesWithTexts[i].Line).Paint(pnl, e);
                }
                
                for (int i = 0; i < Points.Count; i++)
                {
                    Points[i].ThrowBreakPointsEvents = true;
                }
            }

            // The background colour is set here and must be reset after PostPaint; the reset at
            // the end of this method relies on that order.
            e.Graphics.BackgroundColor(MarketChart.BackColor);

            var pen = PropertiesTag.ToPen(_tagProperties);
            var penIsNew = false;
            if (pnl != null)
            {
                // GetPenForDrawing can return a new pen. The old pen is disposed only if it was
                // itself new, and after the swap penIsNew stays true so the replacement is
                // disposed at the end.
                var modifiedPen = pnl.MarketChart.GetPenForDrawing(pen, out penIsNew);
                if (modifiedPen != pen && modifiedPen != null)
                {
                    if (penIsNew)
                        pen.Dispose();
                    pen = modifiedPen;
                    penIsNew = true;
                }
            }

            float lineWidth = pen.Width;
            // A width of zero is treated as one so the dash and offset maths has a real width to
            // work with.
            if (lineWidth == 0)
                lineWidth = 1;

            var penWidth = (float)Math.Ceiling(lineWidth);

            // penOffset is zero or negative: a width of 2.4 rounds up to 3, giving an offset of
            // -0.6, which nudges the label anchors slightly back.
            var penOffset = lineWidth - penWidth;
            // The pattern holds a leading 0 and then a 20,20 dash and gap for each line; with nine
            // lines that is 19 entries.
            var size = new float[_linesWithTexts.Count * 2 + 1];
            size[0] = 0;
            for (var i = 0; i < _linesWithTexts.Count; i++)
            {
                size[i * 2 + 1] = 20;
                size[i * 2 + 2] = 20;
            }

            pen.DashPattern = size;
            float penDelta = penWidth > 5 ? 2 : 0;

            // The dashed guide pen keeps its colour but uses alpha 70, so it draws
            // semi-transparent.
            pen.Color = Color.FromArgb(70, pen.Color.R, pen.Color.G, pen.Color.B);
            if (IsDrawingMode || IsSelected)
            {
                // The loop starts at 1 because labels go with the end point of each segment; index
                // i - 1 is the line and label slot for that segment.
                for (var i = 1; i < _points.Count; i++)
                {
                    var point = _points[i];

                    var index = i - 1;
                    var isLine = ((_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines);
                    if (isLine && !HasDegree(_tagProperties.DisplayStyle))
                    {
                        // point1 is 15 pixels below the line midpoint and point2 is 15 pixels
                        // above it. For a line from (0,0) to (100,50), these are (50,40) and
                        // (50,10).
                        var point1 = new PointF((_lines[index].Points[0].Point.X + _lines[index].Points[1].Point.X) / 2.0f, (_lines[index].Points[0].Point.Y + _lines[index].Points[1].Point.Y) / 2.0f + 15);
                        var point2 = new PointF((_linesWithTexts[index].Line.Points[0].Point.X + _linesWithTexts[index].Line.Points[1].Point.X) / 2.0f, (_linesWithTexts[index].Line.Points[0].Point.Y + _linesWithTexts[index].Line.Points[1].Point.Y) / 2.0f - 15);
                        if ((_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines && !point1.Equals(PointF.Empty) && !point2.Equals(PointF.Empty))
                            DrawText(_tagProperties.DisplayStyle, index, new RectangleF(point2, Size.Empty), e.Graphics, _tagProperties.Font.GetFont(DefaultFont), (System.Drawing.Color)_tagProperties.ColorMarkers);
                        if ((_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines && !point1.Equals(PointF.Empty) && !point2.Equals(PointF.Empty))
                            DrawText(_tagProperties.DisplayStyle, index, new RectangleF(point1, Size.Empty), e.Graphics, _tagProperties.Font.GetFont(DefaultFont), (System.Drawing.Color)_tagProperties.ColorMarkers);
                    }

                    // The index is checked against the label count for the degree of the style; a
                    // style with no single degree entry is skipped here.
                    if (!TextDictionary.TryGetValue(_tagProperties.DisplayStyle & ~DisplayStyle.ShowLines, out var labels) || !(index >= 0 && index < labels.Count))
                    {
                        continue;
                    }
                    if (isLine && !HasDegree(_tagProperties.DisplayStyle))
                        continue;
                    var text1 = labels[index];
                    var size1 = MeasureText((text1), _tagProperties.Font.GetFont(DefaultFont), e.Graphics);
                    var rectangle = GetTextRectangle((int)(point.X + penDelta + penOffset), (int)(point.Y + penDelta + penOffset), pnl?.MarketChart ?? MarketChart, Points[i], (text1), Convert.ToInt32(size1.Height), _tagProperties.Font.GetFont(DefaultFont), e.Graphics);
                    var rangeText = rectangle;
                    // The label box is shifted left by its own width, and on the main panel of
                    // Range or Reversal charts it is moved back right by half a width.
                    rangeText.X -= rangeText.Width;
                    if (pnl != null && pnl.Owner == MarketChart.MainPanel && (pnl.MarketChart.ChartStyle.ToString().Contains("Range") || pnl.MarketChart.ChartStyle.ToString().Contains("Reversal")))
                        rangeText.X += rangeText.Width / 2;
                    // The stored rectangle also controls ShouldDoubleWdth, which IsPositionFree
                    // reads when testing spacing.
                    _linesWithTexts[i - 1].TextRectangle = rangeText;
                }
            }
            // A single 10 in the pattern gives equal 10-pixel dashes and gaps for the connecting
            // lines.
            pen.DashPattern = new float[] { 10 };
            for (var i = 0; i < _lines.Count; i++)
            {
                // Each line gets its own clone of the pen so that disposing pen below does not
                // dispose a pen the line still uses.
                _lines[i].ArrowPen = pen.Clone() as Pen;
                ((IChartPanelObject)_lines[i]).Paint(pnl, e);
            }

            if (penIsNew)
                pen.Dispose();

            PostPaint(pnl, e);
            e.Graphics.ResetBackgroundColor();
            RefreshChart();
        }

        private void RefreshChart()
        {
            UpdateMarketChart(MarketChart, true);
        }
#else
        /// <summary>
        /// The degree whose labels the points after the first take.
        /// </summary>
        public DisplayStyle Style { get; set; } = DisplayStyle.Primary;

        /// <summary>
        /// The points joined by lines in the wave's pen, each after the first labelled with the degree's text,
        /// above a rise and below a fall.
        /// </summary>
        void IChartPanelObject.Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible || Points.Count == 0)
                return;
            _points.Clear();
            _points.AddRange(Points.Select(p => new Point(Geometry.GetXByDate(pnl.master, p.X), Geometry.GetYByPrice(pnl, p.Y))));
            var pen = _tagProperties?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen;
            if (_points.Count > 1)
                e.Graphics.DrawLines(pen, _points.ToArray());
            for (var i = 1; i < _points.Count; i++)
                DrawText(Style, i - 1, new RectangleF(_points[i].X, _points[i].Y + (_points[i].Y <= _points[i - 1].Y ? -10 : 10), 0, 0), e.Graphics, DefaultFont, pen.Color);
            PostPaint(pnl, e);
        }
#endif

        public void PostPaint(ChartPanel pnl, PaintEventArgs e)
        {
            DrawHint(pnl, e, IsDrawingMode);
        }

        private void DrawHint(ChartPanel panel, PaintEventArgs e, bool isDrawingMode)
        {
            if (!isDrawingMode)
                return;
            // The hint is anchored 5 pixels from the top right of the clip rectangle.
            var point = new Point(e.ClipRectangle.Width - 5, 5);
            var str = "Right Click to Stop Drawing";
            var strSize = e.Graphics.MeasureString(str, DefaultFont);
#if UNRESOLVED_API
            if (panel != null && panel.Owner == MarketChart.MainPanel && (panel.MarketChart.ChartStyle.ToString().Contains("Range") || panel.MarketChart.ChartStyle.ToString().Contains("Reversal")))
                point.X -= panel.Width - 2 * (int)strSize.Width;
#endif
            e.Graphics.DrawString(str, DefaultFont, Brushes.Black, point);
        }

        public static void DrawText(DisplayStyle style, int index, RectangleF r, Graphics g, Font f, Color color)
        {
            if (index < 0)
                return;
            if (!TextDictionary.TryGetValue(style & ~DisplayStyle.ShowLines, out var items))
                return;
            if (index >= items.Count)
                return;

            var text = items[index];
            DrawLabel(text, r, g, f, color);
        }

        private static void DrawLabel(string text, RectangleF rect, Graphics graphics, Font font, Color color)
        {
            // Text is skipped for an empty string or a font under half a point, which would draw
            // nothing.
            if (string.IsNullOrEmpty(text) || (double)font.Size == 0.0 || Math.Abs(font.SizeInPoints) < 0.5)
                return;

            using (var brush = new SolidBrush(color))
            {
                graphics.DrawString(text, font, brush, rect, Format);
            }
        }

#if UNRESOLVED_API
        private Rectangle GetTextRectangle(int x, int y, MarketChart chart, ProjectionPoint point, string text, int textHeight, Font font, Graphics graphics)
        {
            var size = MeasureText(text, font, graphics);
            if (Math.Abs(size.Width) <= 0.0 || Math.Abs(size.Height) <= 0.0)
            {
                // When measuring fails or returns zero, a fixed width of 25 and a 20x20 box are
                // used so hit tests still have an area.
                _textStringWidth = 25;
                return new Rectangle(x + _textStringWidth + 5, y - textHeight - 10, 20, 20);
            }

            _textStringWidth = Convert.ToInt32(Math.Ceiling(size.Width));
            // The label goes to the right of the point while more than about width/20 bars remain
            // before EndScaleIndex; otherwise it goes to the left so it stays inside the chart. A
            // 60-pixel label needs more than 3 bars.
            return chart == null || chart.EndScaleIndex - point.XIndex > _textStringWidth / 20.0
                ? new Rectangle(x + _textStringWidth + 5, y - textHeight - 10, _textStringWidth, Convert.ToInt32(size.Height))
                : new Rectangle(x - _textStringWidth - 5, y - textHeight - 10, _textStringWidth, Convert.ToInt32(size.Height));
        }
#endif

        private SizeF MeasureText(string text, Font font, Graphics graphics)
        {
            var sizeF = new SizeF();
            try
            {
                // A failed measurement returns an empty size instead of throwing, and callers
                // treat the empty size as the fallback case.
                return graphics.MeasureString(text, font);
            }
            catch
            {
                return sizeF;
            }
        }
        #endregion

        #region Mouse methods [Do not use methods of base class of taggable]

        /// <summary>
        /// Tests whether the mouse is over the control point or somewhere inside/outside the object.
        /// </summary>
        /// <param name="spnl">The <see cref="T:DRASALIA.ChartPanel" /> where mouse down occurred. 
        /// It contains the ProjectionPoint which is dragged or the object itself is dragged.
        /// This may not be the same as <paramref name="dpnl" /></param>
        /// <param name="dpnl">The <see cref="T:DRASALIA.ChartPanel" /> where mouse may be moving </param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="mop"></param>
        /// <returns></returns>
#if UNRESOLVED_API
        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            // CheckChange is asked first; when it handles the event, no other hit testing happens.
            if (CheckChange(spnl, spnl == null, mop, "ElliottWave", x, y))
                return true;

            if (dpnl == null || dpnl.MarketChart == null)
                return false;

            if (mop == MouseOperation.Dragging)
            {
                UpdateMouseCapture(dpnl.MarketChart, true);
                Leave(dpnl, true);
            }
            
            // The first screen point is left out of the nearest-point search, so the wave origin
            // cannot be chosen here. This needs at least one screen point, otherwise GetRange
            // throws.
            var closestPoint = GetClosestPoint(new Point(x, y), _points.GetRange(1, _points.Count - 1));
            var closestIndex = _points.IndexOf(closestPoint);
            if (IsDrawingMode)
            {
                mop = MouseOperation.MouseMove;
                var xDif = Math.Abs(closestPoint.X - x);
                var yDif = Math.Abs(closestPoint.Y - y);

                // In drawing mode, a click more than 25 pixels from every existing point on either
                // axis places the next point.
                if (xDif > 25 || yDif > 25)
                    return AddNextPoint(dpnl.MarketChart, dpnl, x, y);
            }
            var arePointsCloseEnough = IsOverPoint(dpnl, x, y, mop);
            // The list holds every line's start point followed by every line's end point, so an
            // index below Count/2 means a start point.
            var markerPoints = _linesWithTexts.Select(l => new { Point = l.Line.Points[0].Point, Rect = new Rectangle(l.Line.Points[0].Point, Size.Empty) }).ToList();

            markerPoints.AddRange(_linesWithTexts.Select(l => new { Point = l.Line.Points[1].Point, Rect = new Rectangle(l.Line.Points[1].Point, Size.Empty) }));

            var closestTextPoint = GetClosestPoint(new Point(x, y), markerPoints.Select(mpt => mpt.Point).ToList());
            var distancefromclickpoint = Math.Sqrt(Math.Pow(closestTextPoint.X - x, 2) + Math.Pow(closestTextPoint.Y - y, 2));
            bool areTextPointsCloseEnough;
            // With lines shown, labels sit 40 pixels below start points or above end points, so
            // the hit test moves there and the distance gets 25 pixels of leeway.
            if ((_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines && markerPoints.Select(mpt => mpt.Point).ToList().IndexOf(closestTextPoint) < markerPoints.Count / 2)
            {
                areTextPointsCloseEnough = IsOverPoint(dpnl, (int)closestTextPoint.X, (int)closestTextPoint.Y + 40, mop);
                distancefromclickpoint -= 25;
            }
            else if ((_tagProperties.DisplayStyle & DisplayStyle.ShowLines) == DisplayStyle.ShowLines)
            {
                areTextPointsCloseEnough = IsOverPoint(dpnl, (int)closestTextPoint.X, (int)closestTextPoint.Y - 40, mop);
                distancefromclickpoint -= 25;
            }
            else
                areTextPointsCloseEnough = IsOverPoint(dpnl, (int)closestTextPoint.X, (int)closestTextPoint.Y, mop);

            // Ctrl+click on a point, other than the last, moves the start point into the segment
            // that follows that point.
            if (mop == MouseOperation.MouseDown && arePointsCloseEnough && key == Keys.Control && closestIndex != _pointsCount - 1)
            {
                int[] finalIndex = { closestIndex, closestIndex + 1 };
                // finalIndex is ordered left to right on screen so the between-test below works
                // whichever direction the segment is drawn.
                if (_points[finalIndex[1]].X < _points[finalIndex[0]].X)
                    finalIndex = finalIndex.Reverse().ToArray();
                bool isPartOfLastOpenPoint = false;
                if (dpnl != null && finalIndex[0] != Points.Count - 1)
                {                   

                    if (dpnl.Owner != dpnl.MarketChart.MainPanel)
                    {
                        if (Points[finalIndex[0]].ValueBars[PeriodType.Number].GetUnit(0).OpenTime ==
                            dpnl.MarketChart.DataChart.Cycle.Bars.LastOrDefault().OpenTime)
                            isPartOfLastOpenPoint = true;
                    }
                    else
                    {
                        if (Points[finalIndex[0]].ValueBars[PeriodType.Number].GetUnit(0).OpenTime == dpnl.MarketChart.DataChart.Bars.LastOrDefault().OpenTime)
                            isPartOfLastOpenPoint = true;
                    }
                }
                var index = Points[_startPoint].ValueBars[SeriesType.Time].GetCloseIndex(dpnl.MarketChart.DataChart.Cycle, GetClosestPoint(Points[_startPoint], dpnl.MarketChart.DataChart.Cycle.Bars));
                Points[_startPoint].YValue = dpnl.MarketChart.GetValueAndPanel(null, y, out ChartPanel panel, dpnl);
                Points[_startPoint].XIndex = index + dpnl.MarketChart.StartScaleIndex;
                // The point is inserted into the segment only if it lies strictly between the
                // ends, the segment is more than twice the distance from the point to the right
                // end, and the left end is not on the last, still-open bar. Otherwise the point is
                // moved to the end of the wave.
                if (dpnl.MarketChart.GetX(Points[_startPoint]) < _points[finalIndex[1]].X && dpnl.MarketChart.GetX(Points[_startPoint]) > _points[finalIndex[0]].X && _points[finalIndex[1]].X - _points[finalIndex[0]].X > Math.Abs(dpnl.MarketChart.GetX(Points[_startPoint]) - _points[finalIndex[1]].X) * 2 && !isPartOfLastOpenPoint)
                {
                    var temp = Points;
                    temp.Insert(finalIndex[1], temp[_startPoint]);
                    temp.RemoveAt(_startPoint < finalIndex[1] ? _startPoint : _startPoint + 1);
                    Points = temp;
                    _startPoint = _startPoint < finalIndex[1] ? finalIndex[1] - 1 : finalIndex[1];
                }
                else
                {
                    var temp = Points;
                    // This stops the start point from appearing twice when an equal point is
                    // already the last entry.
                    if (_startPoint != temp.Count - 1 && temp.Last().Equals(temp[_startPoint]))
                        temp.RemoveAt(temp.Count - 1);
                    temp.Add(temp[_startPoint]);
                    temp.RemoveAt(_startPoint);
                    Points = temp;
                    _startPoint = Points.Count - 1;
                }
                ResetPointsAndRedraw(dpnl.MarketChart);
                Sync(this);
                return true;
            }
            if (mop == MouseOperation.MouseDown && areTextPointsCloseEnough)
            {
                // Ctrl+click on the first label removes one point. With three points left the list
                // is cut to two, and the wave is then hidden by zeroing its style and marking
                // every point inactive.
                if (key == Keys.Control && closestTextPoint == _linesWithTexts[0].Line.Points[0].Point)
                {
                    if (Points.Count != 3)
                        Points.RemoveAt(1);
                    else
                        Points = Points.GetRange(0, 2);
                    _pointsCount--;
                    ResetPointsAndRedraw(dpnl.MarketChart);
                    if (Points.Count <= 2)
                    {
                        _tagProperties.LineWidth = 0;
                        _tagProperties.ColorAndMarkerOpacity = 0;
                        _tagProperties.ColorMarkers = 0;
                        for (int j = 0; j < Points.Count; j++)
                        {
                            Points[j].IsActive = false;
                        }
                    }
                    dpnl.MarketChart.Invalidate();
                    return true;
                }
                var text = new TextLine(x, y);
                if (dpnl != null)
                {
                    dpnl.Owner.LinesToBeDrawn.Add(text);
                    dpnl.Owner.LineDrawnFinished = false;
                    dpnl.MarketChart.SelectedObject = text;
                    key = Keys.None;
                }
                return true;
            }
            if (mop == MouseOperation.MouseDown && distancefromclickpoint < 25 && key == Keys.Control)
            {
                // The midpoint of the clicked label's line, 40 pixels up, must be within 25 pixels
                // of the click; the modulo folds end-point indexes back onto their line.
                var point2 = new PointF((_linesWithTexts[markerPoints.Select(mpt => mpt.Point).ToList().IndexOf(closestTextPoint) % _lines.Count].Line.Points[0].Point.X + _linesWithTexts[markerPoints.Select(mpt => mpt.Point).ToList().IndexOf(closestTextPoint) % _lines.Count].Line.Points[1].Point.X) / 2.0f, (_linesWithTexts[markerPoints.Select(mpt => mpt.Point).ToList().IndexOf(closestTextPoint) % _lines.Count].Line.Points[0].Point.Y + _linesWithTexts[markerPoints.Select(mpt => mpt.Point).ToList().IndexOf(closestTextPoint) % _lines.Count].Line.Points[1].Point.Y) / 2.0f - 40);
                var distancefromtextpoint = Math.Sqrt(Math.Pow(point2.X - x, 2) + Math.Pow(point2.Y - y, 2));
                if (distancefromtextpoint > 25)
                    return true;
                var temp = Points;
                // Two adjacent points are removed: from the nearest point forward for a start
                // marker, or from one before it for an end marker. _pointsCount drops by two to
                // match.
                if (markerPoints.IndexOf(markerPoints.FirstOrDefault(mpt => mpt.Point == closestTextPoint)) < markerPoints.Count / 2)
                    temp.RemoveRange(Points.IndexOf(GetClosestPoint(closestTextPoint, temp)), 2);
                else
                    temp.RemoveRange(Points.IndexOf(GetClosestPoint(closestTextPoint, temp)) - 1, 2);
                Points = temp;
                _pointsCount -= 2;
                ResetPointsAndRedraw(dpnl.MarketChart);
                return true;
            }
            if (mop == MouseOperation.MouseDown && arePointsCloseEnough)
                return true;
            if (mop == MouseOperation.MouseOver && arePointsCloseEnough)
            {
                dpnl.Cursor = MarketChart.CursorCrossHair;
                return true;
            }
            return false;
        }

        protected void UpdateMouseCapture(MarketChart m, bool isMouseOnDrawing)
        {
            if (m != null)
                m.DrawingChanging = isMouseOnDrawing;
            _mouseCapture = isMouseOnDrawing;
        }

        private bool IsPositionFree(HitArea area, int y, int x, bool atPoint)
        {
            if (_linesWithTexts.Any(l =>
            {
                if (atPoint)
                    return Math.Abs(l.Line.Points[0].Point.X - x) < 20
                        && Math.Abs(l.Line.Points[0].Point.Y - y) < 20;
                return Math.Abs(l.Line.Points[0].Point.X - x) < 20
                       && Math.Abs(l.Line.Points[0].Point.Y - (y + area.Bounds.Height + (l.ShouldDoubleWdth ? 30 : 0))) < 20;
            }))
                return false;

            return !_lines.Any(l => Math.Abs(l.Points[0].Point.X - x) < 20
                             && Math.Abs(l.Points[0].Point.Y - y) < 20);
        }

        private bool IsOverPoint(ChartPanel panel, int x, int y, MouseOperation mop)
        {
            // Each screen point gets a 10x10 hit box centred on it, so a hit must fall within 5
            // pixels on each axis.
            var screenPoints = _points == null ? (IEnumerable<Point>)new List<Point>() : _tagProperties.PointsGetter.Invoke(_points);
            var areas = screenPoints.Select(p => new HitArea(new Point(p.X - 5, p.Y - 5), new Rectangle(p.X - 5, p.Y - 5, 10, 10))).ToList();
            
            var hit = false;
            if (panel != null)
            {
                if (g_mouse == null || !g_mouse.SpecialAction)
                {
                    // While the chart parent has mouse capture, hovering never counts as a hit.
                    if (mop == MouseOperation.MouseOver && MarketChart.Parent.Capture)
                        return false;

                    hit = areas.Any(t => t.Contains(x, y));
                }

                UpdateMouseCapture(panel.MarketChart, hit);
                if (hit)
                {
                    Leave(panel, true);
                    UpdateActiveLine(panel, true);
                }
                else
                    UpdateActiveLine(panel, DrawingChangingState != EDrawingModificationType.None);
            }

            return hit;
        }

        private void UpdateActiveLine(ChartPanel panel, bool force)
        {
            // This object becomes or stays the active line only when no other drawing holds
            // ActiveLine or SpecialActiveLine, unless force is set, and only while DrawingChanging
            // is on.
            if ((panel.MarketChart.ActiveLine == null || panel.MarketChart.ActiveLine.Equals(this)) && (panel.MarketChart.SpecialActiveLine == null || panel.MarketChart.SpecialActiveLine.Equals(this) || force))
            {
                if (!panel.MarketChart.DrawingChanging)
                    return;
                panel.MarketChart.ActiveLine = this;
            }
            else
                panel.MarketChart.ActiveLine = null;
        }

        protected void Leave(ChartPanel panel, bool restoreCursor)
        {
            // The chart's own panel for the controller is used when there is one, so the cursor is
            // reset where the drawing lives.
            ChartPanel chartPanel = panel != null && panel.Owner != null ? MarketChart.GetPanelFromController(panel.Owner) : panel;

            if (!_mouseCapture || chartPanel == null)
                return;

            UpdateMouseCapture(chartPanel.MarketChart, false);

            chartPanel.Cursor = MarketChart.CursorDefault;
        }

        private bool AddNextPoint(MarketChart chart, ChartPanel panel, int x, int y)
        {
            if (Points == null || Points.Count == 0)
                return false;

            // The first inactive placeholder is filled; when all points are active, nothing is
            // added.
            ProjectionPoint projectionPoint = Points.FirstOrDefault(p => !p.IsActive);

            if (projectionPoint == null)
                return false;

            var count = _points.Count - 1;
            projectionPoint.IsActive = true;
            projectionPoint.BarSeries = false;
            // The screen X becomes a bar index relative to the visible scale start, so the point
            // stays on its bar when the chart scrolls.
            projectionPoint.XIndex = chart.mt.XtoIndex(x) + chart.StartScaleIndex;

            projectionPoint.YValue = chart.GetValueAndPanel(null, y, out ChartPanel _, panel);

            UpdateCursor(count, panel, x, y);

            UpdateMouseCapture(panel.MarketChart, false);

            // Drawing mode ends after this one point is placed.
            IsDrawingMode = false;
            chart.DrawingLibrary.SelectLine = null;
            chart.DrawingLibrary.Unselect();

            return true;
        }

        private void UpdateCursor(int lastIndex, ChartPanel panel, int x, int y)
        {
            ProjectionPoint projectionPoint1 = Points.FirstOrDefault();
            projectionPoint1.BarSeries = false;

            if (lastIndex == 0)
            {
                panel.Cursor = MarketChart.CursorDefault;
            }
            else
            {
                ProjectionPoint projectionPoint2 = Points[lastIndex - 1];
                // The system cursor is moved onto the previous point, so dragging continues from
                // there.
                Cursor.Position = projectionPoint2.Point;
                panel.Cursor = panel.MarketChart.GetCursor(MouseOperation.Dragging, DrawingType);
            }
            ResetPointsAndRedrawLines(panel.MarketChart);
        }
#else
        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (!IsDrawingMode)
            {
                for (var i = 1; i < _points.Count; i++)
                    if (Geometry.IsPointNearLine(x, y, _points[i - 1].X, _points[i - 1].Y, _points[i].X, _points[i].Y))
                        return true;
                return false;
            }
            // While drawn, each press adds the wave's next point; a right press, or its last point, ends it.
            var m = dpnl.master;
            if (mop == MouseOperation.LeftDown)
            {
                Points.Add(new ProjectionPoint(Geometry.GetDateByX(m, x), Geometry.GetPriceByY(dpnl, y)));
                m.MouseCaptureObject = this;
                m.MouseCapturePanel = dpnl;
            }
            if (mop == MouseOperation.RightDown && Points.Count > 1 || Points.Count == _pointsCount)
            {
                IsDrawingMode = false;
                if (m.MouseCaptureObject == this)
                    m.MouseCaptureObject = null;
                m.MouseCapturePanel = null;
                m.RestoreCursor();
                m.OnObjectDrawn();
            }
            m.Mark2Invalidate(true);
            return true;
        }
#endif
        #endregion

        #region IDrawing Implementation

#if UNRESOLVED_API
        public void OnSelect(bool selected, ChartPanel pnl)
        {
            if (MarketChart == null)
                return;

            if (pnl != null)
                pnl.Cursor = selected ? MarketChart.CursorMoveCrossHair : MarketChart.CursorCrossHair;
        }

        /// <summary>
        /// Returns a <see cref="T:DRASALIA.ProjectionRectangle" /> that bounds the control points already drawn by the user. 
        /// This is used to stretch the chart to fit the object.
        /// </summary>
        /// <returns>a <see cref="T:DRASALIA.ProjectionRectangle" /> that bounds the control points already drawn by the user</returns>
        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            if (IsDrawingMode)
                return null;

            ProjectionRectangle rect;
            // One bounds object is reused between calls and updated in place, so callers holding
            // it see the new values.
            if (_lastBounds == null)
            {
                rect = new ProjectionRectangle();
                _lastBounds = rect;
                DrawingKit.BoundForValueMovement = false;
            }
            else
            {
                rect = _lastBounds;
            }
            rect.LeftTop = new ProjectionPoint(Points.Min(p => p.X), Points.Min(p => p.YValue));
            rect.RightBottom = new ProjectionPoint(Points.Max(p => p.X), Points.Max(p => p.YValue));
            return rect;
        }
#else
        public void OnSelect(bool selected, ChartPanel pnl)
        {
            IsSelected = selected;
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            if (IsDrawingMode || Points.Count == 0)
                return null;
            return new ProjectionRectangle(Points.Min(p => p.X), Points.Min(p => p.Y), Points.Max(p => p.X), Points.Max(p => p.Y));
        }
#endif

        public void Sync(IChartPanelObject sourceObject)
        {
            // Sync shares the source's Points list rather than copying it; later edits through
            // either wave change both.
            if (!(sourceObject is ChartElliottWave ew))
                return;

            Points = ew.Points;
        }
        public Rectangle GetDrawingSize(ChartPanel panel)
        {
            // DefaultIfEmpty makes an empty point list give an empty rectangle at the origin
            // instead of throwing.
            var minX = _points.Select((p) => p.X).DefaultIfEmpty().Min();
            var minY = _points.Select((p) => p.Y).DefaultIfEmpty().Min();
            var maxX = _points.Select((p) => p.X).DefaultIfEmpty().Max();
            var maxY = _points.Select((p) => p.Y).DefaultIfEmpty().Max();

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        protected override void OnTagAdded(Tag tag)
        {
            if (_tagProperties == tag)
                return;

            _tagProperties = tag as TagDrawingProperties;
        }

        #endregion

        /// <summary>
        /// True when any degree bit is set. ShowLines alone and None give false.
        /// </summary>
        private static bool HasDegree(DisplayStyle style)
        {
            return (style & DisplayStyle.SuperMillennium) == DisplayStyle.SuperMillennium
                || (style & DisplayStyle.Millennium) == DisplayStyle.Millennium
                || (style & DisplayStyle.SubMillennium) == DisplayStyle.SubMillennium
                || (style & DisplayStyle.GrandSuperCycle) == DisplayStyle.GrandSuperCycle
                || (style & DisplayStyle.SuperCycle) == DisplayStyle.SuperCycle
                || (style & DisplayStyle.Cycle) == DisplayStyle.Cycle
                || (style & DisplayStyle.Primary) == DisplayStyle.Primary
                || (style & DisplayStyle.Intermediate) == DisplayStyle.Intermediate
                || (style & DisplayStyle.Minor) == DisplayStyle.Minor
                || (style & DisplayStyle.Minute) == DisplayStyle.Minute
                || (style & DisplayStyle.Minuette) == DisplayStyle.Minuette
                || (style & DisplayStyle.Subminuette) == DisplayStyle.Subminuette
                || (style & DisplayStyle.Micro) == DisplayStyle.Micro
                || (style & DisplayStyle.Submicro) == DisplayStyle.Submicro
                || (style & DisplayStyle.Miniscule) == DisplayStyle.Miniscule;
        }

        #region IChartObjectsNotifyReceiver Implementation

        internal ChartPanel Panel;

        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
            Panel = panel;
        }

        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
            Panel = null;
        }

        #endregion

        private bool IsOther(ChartElliottWave other)
        {
            return other != this;
        }

        private class HitArea
        {
            private readonly Point _location;
            private readonly Rectangle _bounds;
            private readonly bool _enabled;

            public Point Location => _location;

            public Rectangle Bounds => _bounds;

            /// <summary>
            /// A hit area always reports itself enabled.
            /// </summary>
            public bool IsEnabled => true;

            public HitArea(Point location, Rectangle bounds)
            {
                _location = location;
                _bounds = bounds;
            }

            public bool Contains(int x, int y) => _bounds.Contains(x, y);
        }
    }
}
