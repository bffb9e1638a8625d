/*
 * A channel between two times: a base line through the two anchor prices, plus two parallel lines
 * pushed out to the farthest bar high above it and the farthest bar low below it. GetLines takes
 * the bars from DataChart, or from the panel chart's master data when DataChart is null. It leaves
 * its results in the public Y1h, Y2h, Y1l, Y2l and X fields and in Range. Rows turns the three
 * lines into pixel segments, and both Paint and MouseTest recompute them on every call. Placing
 * and dragging use ChartDrawing's DrawingTest and MoveTest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartErrorChannel : ChartDrawing
    {
        /// <summary>
        /// When this is null, the master data chart of the panel's chart supplies the bars.
        /// </summary>
        public DataChart DataChart;

        protected TagDrawingProperties TagProperties;

        protected List<DrawingLine> Lines;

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
        private long _prevHighestCalcUntilBarsBack = long.MinValue;
        private long _prevLowestCalcUntilBarsBack = long.MinValue;
        DataChart data_copy;
        protected MouseAction _mouseAction;
        protected enum MouseAction
        {
            None,
            MovePoint1,
            MovePoint2,
            MoveMainLine,
            MoveHighLine,
            MoveLowLine
        }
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

        /// <summary>
        /// This goes through ChartDrawing's parameterless constructor, so the channel starts out of
        /// drawing mode.
        /// </summary>
        public ChartErrorChannel(DataChart data)
        {
            DataChart = data;
        }
        public ChartErrorChannel() : this(false, null)
        {
        }
        public ChartErrorChannel(bool isDrawingMode) : this(isDrawingMode, null)
        {
        }
        public ChartErrorChannel(bool isDrawingMode, DataChart data) : base(isDrawingMode)
        {
            DataChart = data;
        }
        /// <summary>
        /// Both anchor prices start at 0, so the base line sits at price 0 until Y1 and Y2 are set.
        /// </summary>
        public ChartErrorChannel(DateTime x1, DateTime x2, DataChart data) : base(x1, 0, x2, 0)
        {
            DataChart = data;
        }

        /// <summary>
        /// The bars between the two times.
        /// </summary>
        protected List<CandleBar> BarsBetween(DataChart data)
        {
            var bars = new List<CandleBar>();
            // Ordering the two times lets the anchors lie either way round. Both ends are
            // inclusive, and every bar of the data is scanned.
            DateTime from = X1 < X2 ? X1 : X2, to = X1 < X2 ? X2 : X1;
            // A null data chart ends the loop at once and yields an empty list.
            for (int i = 0; data != null && i < data.Count; i++)
                if (data.Get(i) is CandleBar bar && bar.Date >= from && bar.Date <= to)
                    bars.Add(bar);
            return bars;
        }

        /// <summary>
        /// How far a time lies from the first time towards the second (0 at the first, 1 at the second).
        /// </summary>
        protected double At(DateTime time)
        {
            // Example: a bar one hour after X1, with X2 two hours after X1, gives 0.5. Equal times
            // give 0, which avoids dividing by zero.
            return X2 == X1 ? 0 : (time - X1).TotalMilliseconds / (X2 - X1).TotalMilliseconds;
        }

        /// <summary>
        /// The base line's prices at the two times: through the two points.
        /// </summary>
        protected virtual void MainLine(List<CandleBar> bars, out double y1, out double y2)
        {
            y1 = Y1;
            y2 = Y2;
        }

        /// <summary>
        /// The channel's lines as their prices at the first and the second time: the base line, and the lines
        /// bounding the bars' highs above it and their lows below it.
        /// </summary>
        public virtual IList<double[]> GetLines(DataChart data)
        {
            var bars = BarsBetween(data);
            MainLine(bars, out double y1, out double y2);
            // Starting both offsets at 0 keeps the upper line at or above the base line and the
            // lower line at or below it; with no bars, all three lines coincide and Range is 0.
            double up = 0, down = 0;
            foreach (CandleBar bar in bars)
            {
                // Example: y1 = 100, y2 = 110 and a bar half way along give a line price of 105. A
                // high of 108 and a low of 101 make up 3 and down 4, so the upper line runs from
                // 103 to 113, the lower from 96 to 106, and Range is 7.
                double line = y1 + (y2 - y1) * At(bar.Date);
                up = Math.Max(up, bar.High - line);
                down = Math.Max(down, line - bar.Low);
            }
            // These public fields are overwritten on every call, including the calls made from
            // Paint and MouseTest.
            Y1h = y1 + up; Y2h = y2 + up; Y1l = y1 - down; Y2l = y2 - down;
            X1h = X1l = X1; X2h = X2l = X2;
            Range = up + down;
            // The order is base, upper, lower, each given as its prices at the first and second
            // time.
            return new[] { new[] { y1, y2 }, new[] { Y1h, Y2h }, new[] { Y1l, Y2l } };
        }

        private IEnumerable<Point[]> Rows(ChartPanel pnl)
        {
            // All three lines share the two times, so their x pixels are computed once.
            int x1 = Geometry.GetXByDate(pnl.master, X1), x2 = Geometry.GetXByDate(pnl.master, X2);
            foreach (double[] line in GetLines(DataChart ?? pnl.master.MasterDataChart))
                yield return new[] { new Point(x1, Geometry.GetYByPrice(pnl, line[0])), new Point(x2, Geometry.GetYByPrice(pnl, line[1])) };
        }

        protected virtual bool CanDragAdditionalLines
        {
            get { return false; }
        }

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
            if (!IsVisible)
                return;
            foreach (Point[] row in Rows(pnl))
                e.Graphics.DrawLine(Pen, row[0], row[1]);
        }

        protected virtual void CalculateLines(ChartPanel pnl)
        {

        }

        /// <summary>
        /// While drawn, the first press and the drag give the two points; then a hit on any of the lines.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            // isSelected is false, so only the lines themselves count here; MoveTest tests the
            // selection points of a selected channel.
            foreach (Point[] row in Rows(dpnl))
                if (IsMouseNearLine(x, y, row[0].X, row[0].Y, row[1].X, row[1].Y, false))
                    return MoveTest(dpnl, x, y, mop, true);
            // MoveTest still runs when no line is hit, so a drag in progress goes on and its
            // release is seen.
            return MoveTest(dpnl, x, y, mop, false);
        }

        protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
        {

        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // A channel does not stretch the panel's price scale.
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }

        public override Tag PropertiesTag
        {
            // The tag is looked up among the tags on each access rather than kept in a field.
            get { return GetTag<TagDrawingProperties>(); }
        }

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

        [StructLayout(LayoutKind.Auto)]
        private struct AdjustParams
        {
            public ChartErrorChannel Channel;
            public int X;
            public int Y;
            public ChartPanel PanelForAdjust;
        }
    }
}
