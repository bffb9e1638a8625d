using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Base for drawings anchored at a single chart point (X, Y).
    /// </summary>
    public abstract class ChartDrawingOne : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver
    {
        /// <summary>
        /// Pixel offset constant of 8 available to derived drawings.
        /// </summary>
        protected const int Shift = 8;

        private DateTime _x;
        private double _y;
        private bool _isDrawingMode = true;
        private bool _isVisible = true;
        private bool _isDrawingDone;
        private string _id;

        public abstract Tag PropertiesTag { get; }
        public abstract void Paint(ChartPanel pnl, PaintEventArgs e);

        protected bool IsMouseHovered
        {
            get { return true; }
        }

        /// <summary>
        /// The setter discards the value, so X keeps returning the field's initial value.
        /// </summary>
        public virtual DateTime X
        {
            get { return _x; }
            set
            {

            }
        }

        /// <summary>
        /// Always reads 0 whatever is assigned.
        /// </summary>
        public virtual double Y
        {
            get { return 0; }
            set
            {

            }
        }

        /// <summary>
        /// Null unless overridden; a derived drawing must supply its own cursor.
        /// </summary>
        protected virtual Cursor EditCursor
        {
            get { return null; }
        }

        /// <summary>
        /// Only this class can change drawing mode; the getter always reports true.
        /// </summary>
        public bool IsDrawingMode
        {
            get { return true; }
            private set
            {

            }
        }

        public virtual bool IsVisible
        {
            get { return true; }
            set
            {

            }
        }
        /// <summary>
        /// Public and virtual here, whereas the two-point base keeps DrawingTest protected.
        /// </summary>
        public virtual bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }
        protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
        {

        }
        protected void Leave(ChartPanel panel, bool restoreCursor)
        {

        }
        protected ChartDrawingOne()
        {

        }
        protected ChartDrawingOne(bool drawMode)
        {

        }
        protected ChartDrawingOne(DateTime x, double y)
        {

        }

        /// <summary>
        /// Always true regardless of the distance between the two points or the width w.
        /// </summary>
        public static bool NearPoint(int x, double y, int x1, double y1, int w)
        {
            return true;
        }

        public virtual void Sync(IChartPanelObject sourceObject)
        {
        }

        public string Id
        {
            get { return null; }
            set { }
        }

        public virtual Rectangle GetDrawingSize(ChartPanel panel)
        {
            return Rectangle.Empty;
        }

        public virtual Type ObjectType
        {
            get { return null; }
        }

        /// <summary>
        /// Mutable int fields open to derived classes; MouseOperation shares its name with the enum
        /// type used in MouseTest.
        /// </summary>
        protected int X1;
        protected int Y1;
        protected int Width;
        protected int MouseOperation;

        public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }

        protected void UpdateMouseCapture(MarketChart m, bool isMouseOnDrawing)
        {

        }

        /// <summary>
        /// IsLocked and IsNotEditable both always return true.
        /// </summary>
        protected bool IsLocked(ChartPanel pnl)
        {
            return true;
        }
        protected bool IsNotEditable(ChartPanel pnl)
        {
            return true;
        }

        protected virtual bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            return true;
        }

        public virtual void OnSelect(bool selected, ChartPanel pnl)
        {

        }

        /// <summary>
        /// Returns null unless overridden, so callers must handle missing bounds.
        /// </summary>
        public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
        }
        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
        }
    }
}
