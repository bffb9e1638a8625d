using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace DRASALIA
{
    public partial class MarketChart
    {
        private readonly ChartMouseAction _mouseAction;
        private ProjectionX _cachedProjectionX;
        private ProjectionY _cachedProjectionY;
        private bool _cachedShowSessionBreak;
        private IDisposable _displayItemGroup;
        private bool _AutoScaling;
        private System.Threading.Timer chartRecreateTimer;
        private object calcInstruments;
        private readonly List<double> xAxisSubSets = new List<double>();
        private readonly SortedDictionary<double, object> objSortedDictionary = new SortedDictionary<double, object>();

        /// <summary>
        /// Per bar: its time, its session's time, and the spans of the bar and its session; the
        /// session breaks are drawn where neighbouring spans don't join.
        /// </summary>
        public List<Tuple<DateTime, DateTime, ChartBarSpan, ChartBarSpan>> specialPricesContainer = new List<Tuple<DateTime, DateTime, ChartBarSpan, ChartBarSpan>>();

        /// <summary>
        /// Sessions of the base series, for the session breaks ahead of the last bar.
        /// </summary>
        public ChartSessions ChampionDataSeries = new ChartSessions();

        public Font ChartFont = Fonts.ChartFont;
        public string CurrentScaledDecimal;
        public IList<IChartTopObject> DrawingObjects;
        public bool ShowCloseDot;
        public bool IsLive = true;
        public int AutoScrollCounter;
        public bool IsInProcessOfAutoScaling;
        public Size ContainerSize;

        public int ConfirmedWidth => ClientSize.Width;
        public int ConfirmedHeight => ClientSize.Height;
        public Size ConfirmedSize => ClientSize;

        /// <summary>
        /// The price axis: it starts where the plot ends, and is RightMargin wide.
        /// </summary>
        public int AbsoluteLeft => ViewWidth - RightMargin;
        public int AbsoluteWidth => RightMargin;

        public ProjectionY ProjectionY => Panels.Count > 0 ? Panels[0].Projection : null;

        public MarketChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Defaults = new Taggable();
            Panels = new List<ChartPanel>();
            Objects = new ChartObjects<IChartTopObject>();
            Projection = new ProjectionX();
            PendingActionsOnMouseEnter = new List<Action>();
            _toolTip = new AlroniaToolTip();
            _mouseAction = new ChartMouseAction(this);
            CandleHalfWidthRatio = CandleHalfWidthRatioDefaultValue;
            MaxVisibleBarsCount = DefaultMaxVisibleBarsCount;
            RightMargin = DefaultRightMargin = 70;
            TopMargin = 4;
            BottomMargin = 18;
            showCols = 100;
            BackColor = Color.White;
            ForeColor = Color.Black;
        }

        /// <summary>
        /// Adds a panel taking the given share of the chart's height below the panels already
        /// there.
        /// </summary>
        public ChartPanel AddPanel(double percentHeight)
        {
            double top = 0;
            foreach (ChartPanel p in Panels)
                top += p.PercentHeight;
            var panel = new ChartPanel(top, percentHeight) { master = this };
            Panels.Add(panel);
            UpdateLayout();
            Invalidate();
            return panel;
        }

        /// <summary>
        /// Lays the panels and the time axis out on the control: panels share the height below
        /// the top margin by their percentages, and the visible columns end ShiftCols before the
        /// last bar plus the right space.
        /// </summary>
        public void UpdateLayout()
        {
            // The view height is the part the panels paint on; the dates take the bottom margin below it.
            ViewWidth = ConfirmedWidth;
            ViewHeight = ConfirmedHeight - BottomMargin;
            if (ChartProperties != null)
            {
                showCols = ChartProperties.ShowCols > 0 ? ChartProperties.ShowCols : showCols;
                shiftCols = ChartProperties.ShiftCols;
            }
            showCols = Math.Max(MinVisibleBarsCount, Math.Min(showCols, MaxVisibleBarsCount));
            int count = MasterDataChart == null ? 0 : MasterDataChart.Count;
            if (MasterDataChart != null)
                MasterDataChart.MarketChart = this;
            Projection.Data = MasterDataChart;
            Projection.Left = LeftMargin;
            Projection.ShowCols = showCols;
            Projection.StartViewCol = count - showCols - shiftCols + Projection.RightSpace;
            Projection.MinXVal = Projection.StartViewCol;
            Projection.MaxXVal = Projection.StartViewCol + showCols - 1;
            colWidth = Projection.ColWidth = Math.Max(1e-3, (double)(ViewWidth - LeftMargin - RightMargin) / showCols);

            double total = 0;
            foreach (ChartPanel p in Panels)
                total += p.PercentHeight;
            int height = ViewHeight - TopMargin;
            double y = TopMargin;
            foreach (ChartPanel p in Panels)
            {
                p.master = this;
                p.AbsoluteTop = (int)y;
                p.AbsoluteHeight = (int)(height * (total > 0 ? p.PercentHeight / total : 1.0 / Panels.Count));
                p.mRectClipTmp = new Rectangle(LeftMargin, p.AbsoluteTop, ViewWidth - LeftMargin - RightMargin, p.AbsoluteHeight);
                y += p.AbsoluteHeight;
            }
        }

        private CachedBitmap Draw2CachedBitmap(Size size, Graphics target)
        {
            UpdateLayout();
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), target);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (AntiAliasing)
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                DrawMarketChart(g, size.Width, size.Height);
            }
            return new CachedBitmap(bitmap, size, Projection.Clone(), ProjectionY?.Clone(), CrossHairH, CrossHairV);
        }

        private void DrawScreenBackground(Graphics g)
        {
            using (var brush = new SolidBrush(BackColor))
                g.FillRectangle(brush, 0, 0, ViewWidth, ViewHeight + BottomMargin);
        }

        private void DrawGradientBackground(GradientCanvasPath path, Graphics g)
        {
            if (path.Bounds.Width <= 0 || path.Bounds.Height <= 0)
                return;
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(path.Bounds, path.TopColor, path.BottomColor, 90f))
                g.FillRectangle(brush, path.Bounds);
        }

        /// <summary>
        /// Writes the dates of the visible bars along the bottom margin, one label every
        /// hundred pixels or so.
        /// </summary>
        private void DrawDates(Graphics g, Font font)
        {
            if (MasterDataChart == null || MasterDataChart.Count == 0 || colWidth <= 0)
                return;
            int step = Math.Max(1, (int)Math.Ceiling(100 / colWidth));
            int first = Math.Max(0, (int)Math.Ceiling(Projection.StartViewCol));
            int last = Math.Min(MasterDataChart.Count - 1, (int)(Projection.StartViewCol + showCols));
            DateTime previous = DateTime.MinValue;
            for (int c = first - first % step; c <= last; c += step)
            {
                if (c < first)
                    continue;
                DateTime date = MasterDataChart.GetDate(c);
                string text = date.Date != previous.Date ? date.ToString(MasterDataChart.IsIntraday ? "dd MMM HH:mm" : "dd MMM yy") : date.ToString("HH:mm");
                previous = date;
                DrawDateText(text, new Colonist(Projection.CoordForValue(c), ViewHeight + 2), font, ForeColor, g, 0);
            }
        }

        private void DrawDateText(string text, Colonist place, Font font, Color color, Graphics g, int top)
        {
            Size size = CachedBitmap.MeasureText(text, font);
            using (var brush = new SolidBrush(color))
                g.DrawString(text, font, brush, place.X - size.Width / 2f, place.Y + top);
        }

        /// <summary>
        /// Lays out the text objects on top of the chart; they are measured afresh at the next paint.
        /// </summary>
        private void DrawTextObjects()
        {
            CachedBitmap.ResetCache();
        }

        private void LockChartInitialization()
        {
            _initializeChartLockCount++;
        }

        private void UnlockChartInitialization()
        {
            if (_initializeChartLockCount > 0)
                _initializeChartLockCount--;
        }

        private void OnInitializationFinished()
        {
            if (_initializeChartLockCount == 0)
                Invalidate(true);
        }
    }
}
