using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Base for drawings anchored at two chart points (X1,Y1) and (X2,Y2); derived types supply
    /// painting, hit testing, selection and bounds.
    /// </summary>
    public abstract class ChartDrawing : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver
    {
        /// <summary>
        /// Kept internal so only this assembly depends on the anchor size of 15.
        /// </summary>
        internal const int AnchorPointSize = 15;

        private DateTime _x1;
        private DateTime _x2;
        private double _y1;
        private double _y2;
        private bool _isDrawingMode = true;
        private bool _isVisible = true;
        private bool _isDrawingDone;
        private string _id;

        public abstract void Paint(ChartPanel pnl, PaintEventArgs e);
        public abstract bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop);
        public abstract void OnSelect(bool selected, ChartPanel pnl);
        public abstract ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false);
        public abstract Tag PropertiesTag { get; }

        /// <summary>
        /// The panel the drawing was added to.
        /// </summary>
        protected internal ChartPanel Panel;

        protected bool IsMouseHovered
        {
            get { return Panel?.master != null && Panel.master.MouseHoverObject == this; }
        }

        public virtual DateTime X1
        {
            get { return _x1; }
            set
            {
                _x1 = value;
            }
        }

        public virtual DateTime X2
        {
            get { return _x2; }
            set
            {
                _x2 = value;
            }
        }

        public virtual double Y1
        {
            get { return _y1; }
            set
            {
                _y1 = value;
            }
        }

        public virtual double Y2
        {
            get { return _y2; }
            set
            {
                _y2 = value;
            }
        }

        /// <summary>
        /// The first and second points as a date, a value and the index of their panel.
        /// </summary>
        public DateValueAnchor Anchor1
        {
            get { return new DateValueAnchor(X1, Y1, PanelIndex); }
            set { X1 = value.Date; Y1 = value.Value; }
        }

        public DateValueAnchor Anchor2
        {
            get { return new DateValueAnchor(X2, Y2, PanelIndex); }
            set { X2 = value.Date; Y2 = value.Value; }
        }

        /// <summary>
        /// The index of the drawing's panel on its chart (0, the price panel, before it is on one).
        /// </summary>
        public int PanelIndex
        {
            get { return Panel?.master == null ? 0 : Math.Max(0, Panel.master.Panels.IndexOf(Panel)); }
        }

        /// <summary>
        /// The setter is private, so only this class can leave drawing mode.
        /// </summary>
        public bool IsDrawingMode
        {
            get { return _isDrawingMode; }
            private set
            {
                _isDrawingMode = value;
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
            }
        }

        /// <summary>
        /// While the drawing is being drawn: the first press sets both points, moving drags the
        /// second point, and the release ends the drawing.
        /// </summary>
        protected virtual bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (!IsDrawingMode)
                return false;
            MarketChart m = dpnl.master;
            MousePoint(dpnl, x, y, out DateTime date, out double price);
            switch (mop)
            {
                case MouseOperation.LeftDown:
                    if (!_isDrawingDone)
                    {
                        X1 = X2 = date;
                        Y1 = Y2 = price;
                        _isDrawingDone = true;
                        m.MouseCaptureObject = this;
                        m.MouseCapturePanel = dpnl;
                    }
                    break;
                case MouseOperation.Move:
                    if (_isDrawingDone)
                    {
                        X2 = date;
                        Y2 = price;
                    }
                    break;
                case MouseOperation.LeftUp:
                    if (_isDrawingDone)
                    {
                        X2 = date;
                        Y2 = price;
                        FinishDrawing(dpnl, true);
                    }
                    break;
            }
            m.Mark2Invalidate(true);
            return true;
        }
        protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
        {
            IsDrawingMode = false;
            AdjustDrawing();
            Leave(panel, restoreCursor);
            panel.master.MouseCapturePanel = null;
            panel.master.OnObjectDrawn();
        }

        /// <summary>
        /// The date and price the mouse puts a point at: the bar's date and price where the drawing's magnet
        /// snaps it.
        /// </summary>
        protected void MousePoint(ChartPanel dpnl, int x, int y, out DateTime date, out double price)
        {
            CorrectMousePositionIfNeed(dpnl, GetMagnetizeType(), ref x, ref y, out price, out date);
            if (date == DateTime.MinValue)
                date = Geometry.GetDateByX(dpnl.master, x);
        }

        /// <summary>
        /// What the mouse drags: 0 nothing, 1 the first point, 2 the second, 3 the whole drawing; the points'
        /// pixels at the press.
        /// </summary>
        private int _dragPart;
        private Point _dragStart;
        private PointF _dragP1, _dragP2;

        /// <summary>
        /// Moves the drawing with the mouse. A press on a selection point of the selected drawing drags that
        /// point (where the magnet puts it), a press on the drawing drags the whole of it, and the release ends
        /// the move. A locked drawing does not move. True while the mouse is on the drawing or drags it.
        /// </summary>
        protected bool MoveTest(ChartPanel dpnl, int x, int y, MouseOperation mop, bool isMouseOnDrawing)
        {
            MarketChart m = dpnl.master;
            if (_dragPart == 0)
            {
                if (mop != MouseOperation.LeftDown || IsNotEditable(dpnl))
                    return isMouseOnDrawing;
                bool selected = m.SelectedObject == this;
                _dragP1 = new PointF((float)Geometry.GetDoubleXByDate(m, X1), (float)Geometry.GetDoubleYByPrice(dpnl, Y1));
                _dragP2 = new PointF((float)Geometry.GetDoubleXByDate(m, X2), (float)Geometry.GetDoubleYByPrice(dpnl, Y2));
                if (IsMouseNearSelectionPoint(x, y, (int)_dragP1.X, _dragP1.Y, selected))
                    _dragPart = 1;
                else if (IsMouseNearSelectionPoint(x, y, (int)_dragP2.X, _dragP2.Y, selected))
                    _dragPart = 2;
                else if (isMouseOnDrawing)
                {
                    _dragPart = 3;
                    OnMoveStarted(dpnl);
                }
                else
                    return false;
                _dragStart = new Point(x, y);
                UpdateMouseCapture(m, true);
                m.MouseCapturePanel = dpnl;
                return true;
            }
            if (mop == MouseOperation.Move)
            {
                DateTime date;
                double price;
                if (_dragPart == 3)
                {
                    int dx = x - _dragStart.X, dy = y - _dragStart.Y;
                    X1 = Geometry.GetDateByX(m, _dragP1.X + dx);
                    Y1 = Geometry.GetPriceByY(dpnl, _dragP1.Y + dy);
                    X2 = Geometry.GetDateByX(m, _dragP2.X + dx);
                    Y2 = Geometry.GetPriceByY(dpnl, _dragP2.Y + dy);
                    OnMoved(dpnl, dx, dy);
                }
                else if (_dragPart == 1)
                {
                    MousePoint(dpnl, x, y, out date, out price);
                    X1 = date;
                    Y1 = price;
                }
                else
                {
                    MousePoint(dpnl, x, y, out date, out price);
                    X2 = date;
                    Y2 = price;
                }
                m.Mark2Invalidate(true);
            }
            else if (mop == MouseOperation.LeftUp)
            {
                _dragPart = 0;
                UpdateMouseCapture(m, false);
                if (_dragStart.X != x || _dragStart.Y != y)
                    m.OnObjectChanged();
            }
            return true;
        }

        /// <summary>
        /// A drawing with more points than the two moves them with the whole drawing: where they were when the
        /// move began, and shifted by dx, dy pixels from there.
        /// </summary>
        protected virtual void OnMoveStarted(ChartPanel dpnl)
        {
        }

        protected virtual void OnMoved(ChartPanel dpnl, int dx, int dy)
        {
        }

        internal virtual void AdjustDrawing()
        {
        }

        protected void Leave(ChartPanel panel, bool restoreCursor)
        {
            if (panel.master.MouseCaptureObject == this)
                panel.master.MouseCaptureObject = null;
            if (restoreCursor)
                panel.master.RestoreCursor();
        }
        protected ChartDrawing()
        {
            _isDrawingMode = false;
        }
        protected ChartDrawing(bool drawMode)
        {
            _isDrawingMode = drawMode;
        }
        protected ChartDrawing(DateTime x1, double y1, DateTime x2, double y2)
        {
            _x1 = x1;
            _y1 = y1;
            _x2 = x2;
            _y2 = y2;
            _isDrawingMode = false;
        }

        /// <summary>
        /// The drawing's properties tag, else the panel's, else the chart's defaults.
        /// </summary>
        protected TagDrawingProperties GetDrawingProperties(ChartPanel pnl)
        {
            return GetDrawingTag<TagDrawingProperties>(pnl, null);
        }

        protected T GetDrawingTag<T>(ChartPanel pnl, T def) where T : Tag
        {
            return Taggable.GetTag(new Taggable[] { this, pnl, pnl?.master?.Defaults }, def);
        }
        /// <summary>
        /// A drawing is locked while the chart is in public (read-only) mode, or when the user locked it.
        /// </summary>
        protected new bool IsLocked(ChartPanel pnl)
        {
            return base.IsLocked || pnl?.master != null && pnl.master.IsInPublicMode;
        }
        protected bool IsNotEditable(ChartPanel pnl)
        {
            return IsLocked(pnl) || IsDrawingMode;
        }

        /// <summary>
        /// While the mouse works on the drawing, the chart sends the mouse to it first (on its panel); afterwards
        /// the drawing lets the mouse go.
        /// </summary>
        protected void UpdateMouseCapture(MarketChart m, bool isMouseOnDrawing)
        {
            if (m == null)
                return;
            if (isMouseOnDrawing)
            {
                m.MouseCaptureObject = this;
                m.MouseCapturePanel = Panel ?? m.MouseHoverPanel;
            }
            else if (m.MouseCaptureObject == this)
            {
                m.MouseCaptureObject = null;
                m.MouseCapturePanel = null;
            }
        }

        /// <summary>
        /// With a magnet, the mouse moves onto the nearest price of the bar under it: its open, high, low or close
        /// (ToOHLC and All), or its high or low (ToHL); x goes to the bar's column. price is the price at the
        /// (corrected) y; recDate is the bar's date, DateTime.MinValue when the position was not snapped.
        /// </summary>
        protected static void CorrectMousePositionIfNeed(ChartPanel dpnl, MagnetizeType magnetizeType,
            ref int x, ref int y, out double price, out DateTime recDate)
        {
            price = Geometry.GetPriceByY(dpnl, y);
            recDate = DateTime.MinValue;
            DataChart dc = dpnl.master?.MasterDataChart;
            if (magnetizeType == MagnetizeType.None || dc == null || dc.Count == 0)
                return;
            int c = Math.Max(0, Math.Min(dc.Count - 1, dc.BarAtClientCoord(x)));
            CandleBar bar = dc.GetByCol(c) as CandleBar;
            if (bar == null)
                return;
            double[] prices = magnetizeType == MagnetizeType.ToHL ? new[] { bar.High, bar.Low } : new[] { bar.Open, bar.High, bar.Low, bar.Close };
            double mouse = price, nearest = prices[0];
            foreach (double p in prices)
                if (Math.Abs(p - mouse) < Math.Abs(nearest - mouse))
                    nearest = p;
            price = nearest;
            recDate = dc.GetDate(c);
            x = Geometry.GetXByDate(dpnl.master, recDate);
            y = Geometry.GetYByPrice(dpnl, price);
        }
        /// <summary>
        /// Overload that takes drawing properties; its outputs match the MagnetizeType version.
        /// </summary>
        public static void CorrectMousePositionIfNeed(ChartPanel dpnl, TagDrawingProperties properties, ref int x, ref int y,
            out double price, out DateTime recDate)
        {
            CorrectMousePositionIfNeed(dpnl, properties?.Magnetize ?? MagnetizeType.None, ref x, ref y, out price, out recDate);
        }

        /// <summary>
        /// Overload for Fibonacci tags, with their magnet.
        /// </summary>
        public static void CorrectMousePositionIfNeed(ChartPanel dpnl, FibonacciTag fiboTag, ref int x, ref int y,
            out double price, out DateTime recDate)
        {
            CorrectMousePositionIfNeed(dpnl, fiboTag?.Magnetize ?? MagnetizeType.None, ref x, ref y, out price, out recDate);
        }

        /// <summary>
        /// The first (second) point put or dragged with the mouse goes where the drawing's magnet puts it.
        /// </summary>
        protected void CorrectFirstPointIfNeed(ChartPanel pnl, ref int x, ref int y)
        {
            CorrectMousePositionIfNeed(pnl, GetMagnetizeType(), ref x, ref y, out _, out _);
        }
        protected void CorrectSecondPointIfNeed(ChartPanel pnl, ref int x, ref int y)
        {
            CorrectMousePositionIfNeed(pnl, GetMagnetizeType(), ref x, ref y, out _, out _);
        }
        /// <summary>
        /// The magnet of the drawing's properties (a Fibonacci drawing's is in its Fibonacci tag).
        /// </summary>
        protected MagnetizeType GetMagnetizeType()
        {
            return GetTagByType<FibonacciTag>()?.Magnetize ?? Magnetize;
        }
        public Type ObjectType
        {
            get { return GetType(); }
        }
        public virtual void Sync(IChartPanelObject sourceObject)
        {
            var o = sourceObject as ChartDrawing;
            if (o == null)
                return;
            _x1 = o.X1;
            _y1 = o.Y1;
            _x2 = o.X2;
            _y2 = o.Y2;
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// The pixels the two points span on the panel.
        /// </summary>
        public virtual Rectangle GetDrawingSize(ChartPanel panel)
        {
            int x1 = Geometry.GetXByDate(panel.master, X1), x2 = Geometry.GetXByDate(panel.master, X2);
            int y1 = Geometry.GetYByPrice(panel, Y1), y2 = Geometry.GetYByPrice(panel, Y2);
            return Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
        }

        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
            Panel = panel;
        }
        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
            Panel = null;
        }

        /// <summary>
        /// Near the line, or, on a selected drawing, near the selection point at one of its ends.
        /// </summary>
        internal static bool IsMouseNearLine(int x, double y, int x1, double y1, int x2, double y2, bool isSelected)
        {
            return Geometry.IsPointNearLine(x, y, x1, y1, x2, y2)
                || IsMouseNearSelectionPoint(x, y, x1, y1, isSelected) || IsMouseNearSelectionPoint(x, y, x2, y2, isSelected);
        }

        /// <summary>
        /// Near one of the triangle's sides (or, selected, its corners).
        /// </summary>
        internal static bool IsMouseNearTriangle(int x, double y, int x1, double y1, int x2, double y2, int x3, double y3, bool isSelected)
        {
            return IsMouseNearLine(x, y, x1, y1, x2, y2, isSelected) || IsMouseNearLine(x, y, x2, y2, x3, y3, isSelected)
                || IsMouseNearLine(x, y, x3, y3, x1, y1, isSelected);
        }

        internal static bool IsMouseNearLine(DrawingLine line, int x, double y, bool isSelected)
        {
            return IsMouseNearLine(x, y, line.X1, line.Y1, line.X2, line.Y2, isSelected);
        }

        /// <summary>
        /// Near the line or its text.
        /// </summary>
        internal static bool IsMouseNearLine(LineWithText ln, int x, int y, bool isSelected)
        {
            return ln != null && (ln.IsPointNearLine(x, y) || IsMouseNearLine(ln.Line, x, y, isSelected));
        }

        internal static bool IsMouseNearSelectionPoint(int x, double y, int x2, double y2, bool isSelected)
        {
            return isSelected && IsNearPoint(x, y, x2, y2, AnchorPointSize / 2);
        }

        private static bool IsNearPoint(int x, double y, int x2, double y2, int distance)
        {
            return Geometry.IsPointNearPoint(x, y, x2, y2, distance);
        }

        internal static bool IsMouseNearSelectionPoint(Point pt, int x2, double y2, bool isSelected)
        {
            return IsMouseNearSelectionPoint(pt.X, pt.Y, x2, y2, isSelected);
        }

        internal static bool IsMouseNearSelectionPoint(Point pt, Point pt2, bool isSelected)
        {
            return IsMouseNearSelectionPoint(pt.X, pt.Y, pt2.X, pt2.Y, isSelected);
        }
        /// <summary>
        /// PointF and Point overloads; params lets callers pass any number of handles, including
        /// none.
        /// </summary>
        internal static void DrawSelection(Graphics g, Pen pen, params PointF[] points)
        {
            using (SolidBrush brush = CreateSelectionBrush(pen))
                foreach (PointF p in points)
                    g.FillRectangle(brush, p.X - 3, p.Y - 3, 6, 6);
        }

        internal static void DrawSelection(Graphics g, Pen pen, params Point[] points)
        {
            DrawSelection(g, pen, Array.ConvertAll(points, p => (PointF)p));
        }

        private static SolidBrush CreateSelectionBrush(Pen pen)
        {
            return new SolidBrush(pen == null ? Color.Black : pen.Color);
        }

        /// <summary>
        /// Selection handles are drawn on the selected and the hovered drawing.
        /// </summary>
        internal static bool ShouldDrawSelection(MarketChart m, IChartDrawing drawing)
        {
            return m.SelectedObject == drawing || m.MouseHoverObject == drawing;
        }
    }
}
