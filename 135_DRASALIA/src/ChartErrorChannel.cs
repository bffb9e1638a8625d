using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Channel made of a main line with upper and lower bands, built against the DataChart it is
    /// given.
    /// </summary>
    public class ChartErrorChannel : ChartDrawing
    {
        /// <summary>
        /// Public field, so outside code can replace the chart after construction.
        /// </summary>
        public DataChart DataChart;

        protected TagDrawingProperties TagProperties;

        protected List<DrawingLine> Lines;

        /// <summary>
        /// Price and time endpoints of the upper (h) and lower (l) bands.
        /// </summary>
        public double Y1h;
        public double Y1l;
        public double Y2h;
        public double Y2l;
        public double Range;
        public DateTime X1h;
        public DateTime X2h;
        public DateTime X1l;
        public DateTime X2l;

        private DateTime _prevStartDate;
        private DateTime _prevEndDate;
        private double _prevRangeSize;
        private double _prevTrackedRange;
        /// <summary>
        /// long.MinValue marks that no bars-back value has been recorded yet, so the first real
        /// value always counts as changed.
        /// </summary>
        private long _prevHighestCalcUntilBarsBack = long.MinValue;
        private long _prevLowestCalcUntilBarsBack = long.MinValue;
        /// <summary>
        /// Field kept separate from the public DataChart field.
        /// </summary>
        DataChart data_copy;
        protected MouseAction _mouseAction;
        /// <summary>
        /// Mouse drag mode; each move value picks which endpoint or which line is being dragged.
        /// </summary>
        protected enum MouseAction
        {
            None,
            MovePoint1,
            MovePoint2,
            MoveMainLine,
            MoveHighLine,
            MoveLowLine
        }
        /// <summary>
        /// Integer coordinates for the main line and for the h and l band endpoints.
        /// </summary>
        protected int _x1;
        protected int _x2;
        protected int _y1;
        protected int _y2;
        protected int _x1h;
        protected int _x2h;
        protected int _y1h;
        protected int _y2h;
        protected int _x1l;
        protected int _x2l;
        protected int _y1l;
        protected int _y2l;

        public ChartErrorChannel(DataChart data)
        {

        }
        public ChartErrorChannel(bool isDrawingMode, DataChart data)
        {

        }
        public ChartErrorChannel(DateTime x1, DateTime x2, DataChart data)
        {

        }

        /// <summary>
        /// False unless overridden.
        /// </summary>
        protected virtual bool CanDragAdditionalLines
        {
            get { return false; }
        }

        /// <summary>
        /// Public entry for a refresh; Update is the virtual hook derived channels override.
        /// </summary>
        public void TryUpdate()
        {

        }

        public virtual void Update()
        {
        }

        protected override void OnTagAdded(Tag tag)
        {

        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {

        }

        protected virtual void CalculateLines(ChartPanel pnl)
        {

        }

        /// <summary>
        /// Reports a hit for every mouse position and operation.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }

        protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
        {

        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override Tag PropertiesTag
        {
            get { return null; }
        }

        /// <summary>
        /// Overrides the base size but also returns Rectangle.Empty.
        /// </summary>
        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return Rectangle.Empty;
        }

        void AdjustPointIfNeed(ref AdjustParams ap)
        {

        }

        void AdjustLineIfNeed(ref AdjustParams ap)
        {
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields; this struct is not meant for interop or a
        /// fixed memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct AdjustParams
        {
            public ChartErrorChannel Channel;
            public int X;
            public int Y;
            /// <summary>
            /// Panel that the adjustment is made against.
            /// </summary>
            public ChartPanel PanelForAdjust;
        }
    }
}
