/*
 * Marks one moment on the chart with a vertical line across the whole panel, drawn at the x that
 * Geometry gives for X, with an optional date marker. Only X matters: the hit test looks at x
 * alone, the bounds run from the panel's Min to Max price at X, and Sync copies X from another
 * vertical line. Paint returns at once when the line is hidden; otherwise it stores the panel and
 * then draws. The date marker is created on first use and reused after that.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DRASALIA;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartVerticalLine : ChartDrawingOne, IDisposable
    {
        /// <summary>
        /// Static, so every instance shares this one format, which lays text out vertically.
        /// </summary>
        private static readonly StringFormat _vText = new StringFormat() { FormatFlags = StringFormatFlags.DirectionVertical };
        private TagDrawingProperties _propertiesTag;
        /// <summary>
        /// Made on the first paint that shows a marker, then reused with its Date refreshed on each
        /// paint.
        /// </summary>
        private ChartDateTimeMarker _dateMarker;
        private bool _show_line = true;
        public string Label = string.Empty;
        private Image _projectionImage = null;
        private Size _projectionImagesize = Size.Empty;
        private bool isShowMarker = true;
        private bool _isVisible = true;
        protected override Cursor EditCursor { get { return Cursors.VSplit; } }
        private ChartPanel _panel;
        public override bool IsVisible { get { return _isVisible; } set { _isVisible = value; } }

        public bool IsShowDateMarker
        {
            get
            {
                return isShowMarker;
            }
            set
            {
                isShowMarker = value;
            }
        }

        public Image Image
        {
            get
            {
                return _projectionImage;
            }
            set
            {
                _projectionImage = value;
            }
        }

        public Size ImageSize
        {
            get
            {
                return _projectionImagesize;
            }
            set
            {
                _projectionImagesize = value;
                // Setting ImageSize or ShowLine calls Invalidate so the new value is repainted.
                Invalidate();

            }
        }

        public bool ShowLine
        {
            get
            {
                return _show_line;
            }
            set
            {
                _show_line = value;
                Invalidate();
            }
        }

        public ChartVerticalLine()
        {
        }

        /// <summary>
        /// The price is passed as 0; painting, hit testing and bounds all use only X.
        /// </summary>
        public ChartVerticalLine(DateTime pos) : base(pos, 0)
        {
        }

        public ChartVerticalLine(bool isDrawingMode) : base(isDrawingMode)
        {
        }




        public void RemoveDrawing(ChartPanel pnl)
        {
            // Removes the first entry of Points; on an empty list RemoveAt throws
            // ArgumentOutOfRangeException.
            Points.RemoveAt(0);
        }


        protected override void OnTagAdded(Tag tag)
        {
            // Every tag is taken as the drawing properties, and a tag of any other type makes this
            // cast throw InvalidCastException.
            _propertiesTag = (TagDrawingProperties)tag;
        }




        private void SortPoints()
        {

        }

        private void RecalcPointsByMouse()
        {

        }

        public override Type ObjectType
        {
            get
            {
                return typeof(ChartVerticalLine);
            }
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            // Panel is set to the panel being painted before the drawing is done.
            Panel = pnl;
            PaintDrawing(pnl, e);
        }

        /// <summary>
        /// The line runs down the whole panel at the drawing's time.
        /// </summary>
        private void PaintDrawing(ChartPanel pnl, PaintEventArgs e)
        {
            float x = (float)Geometry.GetDoubleXByDate(pnl.master, X);
            // Uses the tag's pen when it has one with nonzero alpha, so a fully transparent pen
            // falls back to the shared default blue pen, or to Pens.Blue if that is null.
            Pen pen = _propertiesTag?.Pen != null && _propertiesTag.Pen.Color.A > 0 ? _propertiesTag.Pen : TagDrawingProperties.DefaultDrawingBluePen ?? Pens.Blue;
            // The line runs from AbsoluteTop to AbsoluteTop + AbsoluteHeight, the full height of
            // the panel.
            if (ShowLine)
                e.Graphics.DrawLine(pen, x, pnl.AbsoluteTop, x, pnl.AbsoluteTop + pnl.AbsoluteHeight);
            // No date marker is drawn while IsDrawingMode is true.
            if (IsShowDateMarker && !IsDrawingMode)
            {
                if (_dateMarker == null)
                    _dateMarker = new ChartDateTimeMarker();
                _dateMarker.Date = X;
                _dateMarker.Paint(pnl, e);
            }
        }

        #region Геометрия


        protected override bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            // Only the horizontal distance counts: a line at x 200.4 is hit by a click at x 203
            // (2.6 px away) at any y.
            return Math.Abs(x - Geometry.GetDoubleXByDate(panel.master, X)) <= Geometry.Deviation;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // Returns null for scale requests; otherwise a box from (X, Min) to (X, Max) of the
            // panel.
            return forScale ? null : new ProjectionRectangle(X, pnl.Min, X, pnl.Max);
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            // Sources of any other type leave this line unchanged.
            if (sourceObject is ChartVerticalLine line)
                X = line.X;
        }

        #endregion

        public override Tag PropertiesTag
        {
            get
            {
                return _propertiesTag;
            }
        }

        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return Rectangle.Empty;
        }

        public void Dispose()
        {
        }


    }
}
