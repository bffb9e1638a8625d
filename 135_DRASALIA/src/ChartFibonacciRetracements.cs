/*
 * Draws Fibonacci retracements on a two-point rectangle drawing. Each visible level is a
 * horizontal line at that share of the way back from the second point's price to the first,
 * labelled with its percentage and price. Paint and MouseTest both call SyncProjectionPoints
 * before reading the pixel fields. Both take their lines from Levels and their right end from
 * RightEdge, so drawn and hit-tested lines match. InitTag makes the shared retracement default the
 * working tag until a matching style tag arrives through OnTagAdded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartFibonacciRetracements : ChartRectangle
    {
        private FibonacciTag _tag;

        /// <summary>
        /// The levels and how they are shown (the workspace keeps them with the drawing).
        /// </summary>
        public FibonacciTag.DisplayOptions DisplayOptions => (_tag ?? FibonacciTag.RetracementsDefault).Options;
        public FibonacciTag.TextPosition TextPosition => (_tag ?? FibonacciTag.RetracementsDefault).PositionOfText;
        public List<FibonacciNumber> Numbers => (_tag ?? FibonacciTag.RetracementsDefault).Numbers;
        internal List<LineWithText> FiboLines;
        private bool _logarithmicScale;
        private ChartPanel _referencePanel;
        public bool ShowText = true;
        private int _firstDrawingCoordinateCalc = int.MinValue;
        private bool _firstPriceUpdate = true;

        /// <summary>
        /// The number of decimal places for label prices, passed straight to Math.Round.
        /// </summary>
        private int _priceDigits = 2;

        public int PriceDigits
        {
            get
            {
                return _priceDigits;
            }
            set
            {
                _priceDigits = value;
            }
        }

        public bool UseLogarithmicScale
        {
            get
            {
                return _logarithmicScale;
            }
            set
            {
                _logarithmicScale = value;
            }
        }

        public ChartFibonacciRetracements()
        {
        }

        public ChartFibonacciRetracements(bool isDrawingMode)
            : base(isDrawingMode)
        {
        }

        public ChartFibonacciRetracements(DateTime x1, double y1, DateTime x2, double y2)
            : base(x1, y1, x2, y2)
        {
        }

        public ChartFibonacciRetracements(DateTime x1, double y1, DateTime x2, double y2, int priceDigits) 
            : base(x1, y1, x2, y2)
        {
            PriceDigits = priceDigits;
        }

        protected override void OnTagAdded(Tag tag)
        {
            // The base sees every tag first. Only the matching style tag is also kept here as the
            // Fibonacci settings.
            base.OnTagAdded(tag);
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciRetracements_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
            }
        }

        private void InitTag()
        {
            // Once set, _tag stays non-null, so later reads of its levels and options need no
            // fallback.
            if (_tag == null)
                _tag = FibonacciTag.RetracementsDefault;
        }

        /// <summary>
        /// The levels: at each Fibonacci number n the price n of the way back from the second point to the first,
        /// a line from the first point's time to the second's (on to the plot's edge when extended right).
        /// </summary>
        private IEnumerable<KeyValuePair<FibonacciNumber, int>> Levels(ChartPanel pnl)
        {
            // This runs at the start of enumeration, so _tag is set before its levels are read.
            InitTag();
            // For example, Y1 = 100, Y2 = 150 and level 0.382 give 150 - 50 * 0.382 = 130.9. Level
            // 0 sits on the second point's price and level 1 on the first's.
            foreach (FibonacciNumber n in _tag.Numbers)
                if (!n.IsHidden)
                    yield return new KeyValuePair<FibonacciNumber, int>(n, Geometry.GetYByPrice(pnl, Y2 + (Y1 - Y2) * n.Number));
        }

        private int RightEdge(ChartPanel pnl)
        {
            // With ExtendRight set, lines reach the right side of the plot area; otherwise they
            // end at the rightmost anchor.
            return (_tag.Options & FibonacciTag.DisplayOptions.ExtendRight) != 0 ? pnl.master.ViewWidth - pnl.master.RightMargin : Math.Max(_x1, _x2);
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            SyncProjectionPoints(pnl);
            InitTag();
            MarketChart m = pnl.master;
            // The diagonal between the anchors is drawn only when the helper pen is set and not
            // fully transparent.
            if (_tag.HelperPen != null && _tag.HelperPen.Color.A > 0)
                e.Graphics.DrawLine(_tag.HelperPen, _x1, _y1, _x2, _y2);
            // Lines start at the leftmost anchor, whichever order the points were placed in.
            int left = Math.Min(_x1, _x2), right = RightEdge(pnl);
            foreach (var level in Levels(pnl))
            {
                // A level's own pen overrides the rectangle pen for both its line colour and its
                // label colour.
                Pen pen = level.Key.Pen ?? RectanglePen;
                e.Graphics.DrawLine(pen, left, level.Value, right, level.Value);
                if (!ShowText)
                    continue;
                // The label sits one font height above the line at its left end. The example level
                // reads "38.2% 130.9".
                using (var brush = new SolidBrush(pen.Color))
                    e.Graphics.DrawString(string.Format("{0:0.0}% {1}", level.Key.Number * 100, Math.Round(Y2 + (Y1 - Y2) * level.Key.Number, PriceDigits)),
                        Fonts.ChartLabelsFont, brush, left, level.Value - Fonts.ChartLabelsFont.Height);
            }
            // Selection handles mark the two anchors, drawn with the rectangle pen.
            if (ShouldDrawSelection(m, this))
                DrawSelection(e.Graphics, RectanglePen, new PointF(_x1, _y1), new PointF(_x2, _y2));
        }

        /// <summary>
        /// Hit on one of the level lines.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            // Hit testing uses the same refreshed pixel fields, left end and right edge as Paint.
            SyncProjectionPoints(dpnl);
            int left = Math.Min(_x1, _x2), right = RightEdge(dpnl);
            foreach (var level in Levels(dpnl))
                if (IsMouseNearLine(x, y, left, level.Value, right, level.Value, false))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, false);
        }

        /// <summary>
        /// A drawing does not stretch the panel's price scale.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return base.GetBounds(pnl, forScale);
        }

        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }

        internal override void AdjustDrawing()
        {
            base.AdjustDrawing();
        }

        private void AdjustPoints(List<LineWithText> lines)
        {
        }

        public override Tag PropertiesTag
        {
            get
            {
                return base.PropertiesTag;
            }
        }
    }
}
