/*
 * A drawing anchored to a single date and price, placed and dragged with the mouse. MouseTest is
 * the entry point. In drawing mode it hands the mouse to DrawingTest, which keeps the point under
 * the cursor until a press places it and ends drawing mode. Otherwise, a press within Shift pixels
 * of the point takes the chart's mouse capture. Moves then set the point to the cursor, and the
 * release gives the capture back and reports the change. The chart's MouseCaptureObject and
 * MouseCapturePanel are the state it shares with the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    public abstract partial class ChartDrawingOne : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver
    {
        /// <summary>
        /// Hit radius in pixels around the point, used by IsPointBelong2Drawing.
        /// </summary>
        protected const int Shift = 8;

        private DateTime _x;
        private double _y;
        /// <summary>
        /// Starts true, and the parameterless constructor keeps it, so a drawing made that way is
        /// first placed with the mouse; the date-and-price constructor turns it off.
        /// </summary>
        private bool _isDrawingMode = true;
        private bool _isVisible = true;
        private bool _isDrawingDone;
        private string _id;

        public abstract Tag PropertiesTag { get; }
        public abstract void Paint(ChartPanel pnl, PaintEventArgs e);

        protected bool IsMouseHovered
        {
            get { return Panel?.master != null && Panel.master.MouseHoverObject == this; }
        }

        public virtual DateTime X
        {
            get { return _x; }
            set
            {
                _x = value;
            }
        }

        public virtual double Y
        {
            get { return _y; }
            set
            {
                _y = value;
            }
        }

        protected virtual Cursor EditCursor
        {
            get { return null; }
        }

        /// <summary>
        /// Only this class can change drawing mode.
        /// </summary>
        public bool IsDrawingMode
        {
            get { return _isDrawingMode; }
            private set
            {
                _isDrawingMode = value;
            }
        }

        public virtual bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
            }
        }
        public virtual bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (!IsDrawingMode)
                return false;
            // The drawing follows the mouse; the press puts it there and ends the drawing.
            X = Geometry.GetDateByX(dpnl.master, x);
            Y = Geometry.GetPriceByY(dpnl, y);
            // The MouseOperation field declared below hides the enum's name inside this class, so
            // the enum is named through its namespace here and in MouseTest.
            if (mop == DRASALIA.MouseOperation.LeftDown)
                FinishDrawing(dpnl, true);
            dpnl.master.Mark2Invalidate(true);
            return true;
        }
        /// <summary>
        /// Drawing mode ends before the chart hears OnObjectDrawn, so the next MouseTest already
        /// treats the drawing as placed; a null panel or chart skips the notifications.
        /// </summary>
        protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
        {
            IsDrawingMode = false;
            _isDrawingDone = true;
            Leave(panel, restoreCursor);
            panel?.master?.OnObjectDrawn();
        }
        protected void Leave(ChartPanel panel, bool restoreCursor)
        {
            if (panel?.master == null)
                return;
            // Capture is released only when this drawing holds it, so another object's capture is
            // left alone.
            if (panel.master.MouseCaptureObject == this)
                panel.master.MouseCaptureObject = null;
            if (restoreCursor)
                panel.master.RestoreCursor();
        }
        protected ChartDrawingOne()
        {
        }
        protected ChartDrawingOne(bool drawMode)
        {
            _isDrawingMode = drawMode;
        }
        protected ChartDrawingOne(DateTime x, double y)
        {
            _x = x;
            _y = y;
            _isDrawingMode = false;
        }

        /// <summary>
        /// True when (x, y) lies within w pixels of (x1, y1), as Geometry measures it.
        /// </summary>
        public static bool NearPoint(int x, double y, int x1, double y1, int w)
        {
            return Geometry.IsPointNearPoint(x, y, x1, y1, w);
        }

        public virtual void Sync(IChartPanelObject sourceObject)
        {
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual Rectangle GetDrawingSize(ChartPanel panel)
        {
            return Rectangle.Empty;
        }

        public virtual Type ObjectType
        {
            get { return GetType(); }
        }

        protected int X1;
        protected int Y1;
        protected int Width;
        protected int MouseOperation;

        public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            // While the drawing is being placed, every mouse event goes to DrawingTest, even when
            // the drawing is hidden.
            if (IsDrawingMode)
                return dpnl != null && DrawingTest(dpnl, x, y, mop);
            if (dpnl == null || !IsVisible)
                return false;
            MarketChart m = dpnl.master;
            // Without capture this is only a hit test; a press on an editable drawing is what
            // starts a drag.
            if (m.MouseCaptureObject != this)
            {
                // A press on the drawing starts dragging it, unless it is locked.
                bool onDrawing = IsPointBelong2Drawing(x, y, dpnl);
                if (onDrawing && mop == DRASALIA.MouseOperation.LeftDown && !IsNotEditable(dpnl))
                {
                    UpdateMouseCapture(m, true);
                    m.MouseCapturePanel = dpnl;
                }
                return onDrawing;
            }
            // The point goes to the cursor itself, not shifted by where the press landed: pressing
            // 5 pixels right of the point makes it jump those 5 pixels at the first move.
            if (mop == DRASALIA.MouseOperation.Move)
            {
                X = Geometry.GetDateByX(m, x);
                Y = Geometry.GetPriceByY(dpnl, y);
                m.Mark2Invalidate(true);
            }
            else if (mop == DRASALIA.MouseOperation.LeftUp)
            {
                // Runs on every release that ends a drag, whether or not the point moved.
                UpdateMouseCapture(m, false);
                m.OnObjectChanged();
            }
            return true;
        }

        /// <summary>
        /// While the mouse drags the drawing, the chart sends the mouse to it first; afterwards it lets it go.
        /// </summary>
        protected void UpdateMouseCapture(MarketChart m, bool isMouseOnDrawing)
        {
            if (m == null)
                return;
            if (isMouseOnDrawing)
            {
                m.MouseCaptureObject = this;
                // Before OnAdded gives the drawing a panel, the panel under the mouse is captured
                // instead.
                m.MouseCapturePanel = Panel ?? m.MouseHoverPanel;
            }
            else if (m.MouseCaptureObject == this)
            {
                m.MouseCaptureObject = null;
                m.MouseCapturePanel = null;
            }
        }

        /// <summary>
        /// A drawing is locked while the chart is in public (read-only) mode, or when the user locked it.
        /// </summary>
        protected new bool IsLocked(ChartPanel pnl)
        {
            // The new modifier lets this method hide the inherited IsLocked property, which stays
            // reachable through base.
            return base.IsLocked || pnl?.master != null && pnl.master.IsInPublicMode;
        }
        protected bool IsNotEditable(ChartPanel pnl)
        {
            // A drawing still being placed also counts as not editable, so a press cannot start a
            // drag during placement.
            return IsLocked(pnl) || IsDrawingMode;
        }

        protected virtual bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            // The anchor is turned into pixels on each call, so the hit area follows any change of
            // the chart's scale.
            return Geometry.IsPointNearPoint(Geometry.GetXByDate(panel.master, X), Geometry.GetYByPrice(panel, Y), x, y, Shift);
        }

        public virtual void OnSelect(bool selected, ChartPanel pnl)
        {

        }

        public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
            // IsMouseHovered and UpdateMouseCapture read Panel; OnRemoved clears it again.
            Panel = panel;
        }
        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
            Panel = null;
        }
    }
}
