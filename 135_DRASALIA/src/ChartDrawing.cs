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
        /// Always true here, so code that gates hover effects on it will always take the hovered
        /// path.
        /// </summary>
        protected bool IsMouseHovered
        {
            get { return true; }
        }

        /// <summary>
        /// The setter discards the value, so X1 keeps returning the field's initial value.
        /// </summary>
        public virtual DateTime X1
        {
            get { return _x1; }
            set
            {

            }
        }

        public virtual DateTime X2
        {
            get { return _x2; }
            set
            {

            }
        }

        /// <summary>
        /// Y1 and Y2 always read 0 whatever is assigned, unlike X1 and X2, which return their
        /// backing fields.
        /// </summary>
        public virtual double Y1
        {
            get { return 0; }
            set
            {

            }
        }

        public virtual double Y2
        {
            get { return 0; }
            set
            {

            }
        }

        /// <summary>
        /// The setter is private, so only this class can leave drawing mode; the getter always
        /// reports true.
        /// </summary>
        public bool IsDrawingMode
        {
            get { return true; }
            private set
            {

            }
        }

        public bool IsVisible
        {
            get { return true; }
            set
            {

            }
        }

        protected virtual bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }
        protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
        {

        }

        internal virtual void AdjustDrawing()
        {
        }

        protected void Leave(ChartPanel panel, bool restoreCursor)
        {

        }
        protected ChartDrawing()
        {

        }
        protected ChartDrawing(bool drawMode)
        {

        }
        protected ChartDrawing(DateTime x1, double y1, DateTime x2, double y2)
        {

        }

        /// <summary>
        /// Returns null, so callers must handle a null properties tag before reading from it.
        /// </summary>
        protected TagDrawingProperties GetDrawingProperties(ChartPanel pnl)
        {
            return null;
        }

        /// <summary>
        /// Ignores the default passed in and returns null rather than def.
        /// </summary>
        protected T GetDrawingTag<T>(ChartPanel pnl, T def) where T : Tag
        {
            return null;
        }
        /// <summary>
        /// IsLocked and IsNotEditable both always return true, so any edit path guarded by them is
        /// never entered.
        /// </summary>
        protected bool IsLocked(ChartPanel pnl)
        {
            return true;
        }
        protected bool IsNotEditable(ChartPanel pnl)
        {
            return true;
        }

        protected void UpdateMouseCapture(MarketChart m, bool isMouseOnDrawing)
        {

        }

        /// <summary>
        /// Leaves x and y untouched and sets price to 0 and recDate to DateTime.MinValue; callers
        /// must treat MinValue as having no snapped date.
        /// </summary>
        protected static void CorrectMousePositionIfNeed(ChartPanel dpnl, MagnetizeType magnetizeType,
            ref int x, ref int y, out double price, out DateTime recDate)
        {
            price = 0;
            recDate = DateTime.MinValue;
        }
        /// <summary>
        /// Overload that takes drawing properties; its outputs match the MagnetizeType version.
        /// </summary>
        public static void CorrectMousePositionIfNeed(ChartPanel dpnl, TagDrawingProperties properties, ref int x, ref int y,
            out double price, out DateTime recDate)
        {
            price = 0;
            recDate = DateTime.MinValue;
        }

        /// <summary>
        /// Overload for Fibonacci tags with the same zeroed outputs.
        /// </summary>
        public static void CorrectMousePositionIfNeed(ChartPanel dpnl, FibonacciTag fiboTag, ref int x, ref int y,
            out double price, out DateTime recDate)
        {
            price = 0;
            recDate = DateTime.MinValue;
        }

        protected void CorrectFirstPointIfNeed(ChartPanel pnl, ref int x, ref int y)
        {

        }
        protected void CorrectSecondPointIfNeed(ChartPanel pnl, ref int x, ref int y)
        {

        }
        /// <summary>
        /// Returns the first MagnetizeType member, i.e. the value 0.
        /// </summary>
        protected MagnetizeType GetMagnetizeType()
        {
            return default(MagnetizeType);
        }
        /// <summary>
        /// Null here, so callers must not rely on ObjectType to identify the drawing type.
        /// </summary>
        public Type ObjectType
        {
            get { return null; }
        }
        public virtual void Sync(IChartPanelObject sourceObject)
        {
        }

        /// <summary>
        /// The setter drops the value and the getter always returns null.
        /// </summary>
        public string Id
        {
            get { return null; }
            set { }
        }


        public virtual Rectangle GetDrawingSize(ChartPanel panel)
        {
            return Rectangle.Empty;
        }

        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
        }
        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
        }

        /// <summary>
        /// Every proximity test below returns true, so any point counts as a hit on every drawing.
        /// </summary>
        internal static bool IsMouseNearLine(int x, double y, int x1, double y1, int x2, double y2, bool isSelected)
        {
            return true;
        }

        internal static bool IsMouseNearTriangle(int x, double y, int x1, double y1, int x2, double y2, int x3, double y3, bool isSelected)
        {
            return true;
        }

        internal static bool IsMouseNearLine(DrawingLine line, int x, double y, bool isSelected)
        {
            return true;
        }

        internal static bool IsMouseNearLine(LineWithText ln, int x, int y, bool isSelected)
        {
            return true;
        }

        internal static bool IsMouseNearSelectionPoint(int x, double y, int x2, double y2, bool isSelected)
        {
            return true;
        }

        private static bool IsNearPoint(int x, double y, int x2, double y2, int distance)
        {
            return true;
        }

        internal static bool IsMouseNearSelectionPoint(Point pt, int x2, double y2, bool isSelected)
        {
            return true;
        }

        internal static bool IsMouseNearSelectionPoint(Point pt, Point pt2, bool isSelected)
        {
            return true;
        }
        /// <summary>
        /// PointF and Point overloads; params lets callers pass any number of handles, including
        /// none.
        /// </summary>
        internal static void DrawSelection(Graphics g, Pen pen, params PointF[] points)
        {

        }

        internal static void DrawSelection(Graphics g, Pen pen, params Point[] points)
        {

        }

        private static SolidBrush CreateSelectionBrush(Pen pen)
        {
            return null;
        }

        /// <summary>
        /// Always true, so selection handles are drawn for every drawing.
        /// </summary>
        internal static bool ShouldDrawSelection(MarketChart m, IChartDrawing drawing)
        {
            return true;
        }
    }
}
