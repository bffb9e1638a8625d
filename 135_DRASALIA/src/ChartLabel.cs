/*
 * Places a text label at a date and price on a chart panel. Paint turns the anchor into pixels,
 * lifts it by YPixelOffset and shifts it by the measured text size according to HAlign and VAlign.
 * It then fills, outlines and writes a box padded by 2 pixels, taking font and brushes from the
 * appearance tag or its defaults. The box edges are stored on each paint and MouseTest reads them,
 * so hit testing follows where the label was last drawn. Setting Font or TextColor creates the
 * appearance tag when none exists.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ValbeZa.Plugins;
using DRASALIA;
using DRASALIA.Tags;

#endregion Using directives

namespace DRASALIA
{
    /// <summary>
    /// Summary description for Label.
    /// </summary>
    public class ChartLabel : ChartDrawingOne, IDisposable
    {

        #region Constructors

        public ChartLabel()
        {
        } // ChartLabel

        public ChartLabel(bool isDrawingMode) : base(isDrawingMode)
        {
        } // ChartLabel

        /// <summary>
        /// Defaults: no pixel offset, near string alignment, and the anchor at the label's left and
        /// bottom edges, so the text sits above and right of the point.
        /// </summary>
        public ChartLabel(DateTime x, double y, string text) : this(x, y, text, 0, StringAlignment.Near, HorizontalAlignment.Left, VerticalAlignment.Bottom)
        {
        } // ChartLabel

        public ChartLabel(DateTime x, double y, string text, int yPixelOffset, StringAlignment sa, HorizontalAlignment ha, VerticalAlignment va) : base(x, y)
        {
            this.Text = text;
            this.YPixelOffset = yPixelOffset;
            // Sf is only set by this constructor; with the others it stays null and Paint uses
            // StringFormat.GenericDefault.
            this.Sf = new StringFormat();
            this.Sf.Alignment = sa;
            this.HAlign = ha;
            this.VAlign = va;
        } // ChartLabel

        #endregion Constructors

        #region Public Members

        public string Text;

        /// <summary>
        /// Subtracted from the pixel row, so a positive value raises the label on screen by that
        /// many pixels.
        /// </summary>
        public int YPixelOffset;

        public StringFormat Sf;

        public HorizontalAlignment HAlign;

        public VerticalAlignment VAlign;

        /// <summary>
        /// The label's font and text colour, kept in its text appearance tag.
        /// </summary>
        public Font Font
        {
            // Reading never creates a tag: with none, values come from TagTextAppearance.Default,
            // then Fonts.ChartFont.
            get { return (this.appearance ?? TagTextAppearance.Default).Font ?? Fonts.ChartFont; }
            set { Appearance().Font = value; }
        }

        public Color TextColor
        {
            // Only a SolidBrush yields a colour; any other brush, or none, reads as black.
            get { return ((this.appearance ?? TagTextAppearance.Default).Text as SolidBrush)?.Color ?? Color.Black; }
            set { Appearance().Text = new SolidBrush(value); }
        }

        private TagTextAppearance Appearance()
        {
            // Relies on AddTag reaching OnTagAdded, which is what sets the appearance field
            // returned next.
            if (this.appearance == null)
                AddTag(new TagTextAppearance(Fonts.ChartFont));
            return this.appearance;
        }

        protected override void OnTagAdded(Tag tag)
        {
            if (tag is TagTextAppearance a)
                this.appearance = a;
        } // OnTagAdded

        public override Type ObjectType
        {
            get
            {
                return typeof(ChartLabel);
            }
        }

        #endregion Public Members

        #region Overrides

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // Null or empty text paints nothing and leaves the hit box from the previous paint in
            // place.
            if (!IsVisible || string.IsNullOrEmpty(this.Text))
                return;
            TagTextAppearance appr = this.appearance ?? TagTextAppearance.Default;
            Font font = appr.Font ?? Fonts.ChartFont;
            SizeF size = e.Graphics.MeasureString(this.Text, font);
            // Example: an anchor at pixel (200, 150) with offset 10 gives y = 140; a 60 by 14 text
            // aligned Right and Bottom then starts at x = 140, y = 126.
            float x = (float)Geometry.GetDoubleXByDate(pnl.master, X), y = (float)Geometry.GetDoubleYByPrice(pnl, Y) - this.YPixelOffset;
            // The point is the label's left, centre or right edge, and its top, middle or bottom.
            if (this.HAlign == HorizontalAlignment.Center) x -= size.Width / 2;
            else if (this.HAlign == HorizontalAlignment.Right) x -= size.Width;
            if (this.VAlign == VerticalAlignment.Center) y -= size.Height / 2;
            else if (this.VAlign == VerticalAlignment.Bottom) y -= size.Height;
            // Continuing the example, the padded box spans left 138, top 124, right (int)(140 +
            // 60) + 2 = 202 and bottom (int)(126 + 14) + 2 = 142.
            this.margin = 2;
            this.textBounds = new RectangleF(x, y, size.Width, size.Height);
            this.left = (int)x - margin; this.top = (int)y - margin; this.right = (int)(x + size.Width) + margin; this.bottom = (int)(y + size.Height) + margin;
            // Fill, then outline, then text, so each is drawn over the one before.
            if (appr.Fill != null)
                e.Graphics.FillRectangle(appr.Fill, left, top, right - left, bottom - top);
            if (appr.Outline != null)
                e.Graphics.DrawRectangle(appr.Outline, left, top, right - left, bottom - top);
            // Text is laid out in the unpadded textBounds, not the padded box.
            e.Graphics.DrawString(this.Text, font, appr.Text ?? Brushes.Black, this.textBounds, this.Sf ?? StringFormat.GenericDefault);
        } // Paint

        /// <summary>
        /// Reads the box stored by the last Paint; before any paint all four edges are 0, so only
        /// the point (0, 0) hits.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            // A null target panel or a hidden label never hits, whatever the mouse operation.
            if (dpnl == null || !IsVisible)
                return false;
            // Inside the text box: right of and below its top left corner, and its bottom right
            // corner right of and below the point.
            return new PointTester { x = left, y = top }.Contains(new PointF(x, y)) && new PointTester { x = x, y = y }.Contains(new PointF(right, bottom));
        } // MouseTest

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X, Y, X, Y);
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            // Copies anchor and text only; alignment, pixel offset, format and appearance are left
            // as they were, and other types are ignored.
            if (sourceObject is ChartLabel l)
            {
                X = l.X;
                Y = l.Y;
                this.Text = l.Text;
            }
        }

        public override Tag PropertiesTag
        {
            get
            {
                // Null until a TagTextAppearance is added, for example by setting Font or
                // TextColor.
                return this.appearance;
            }
        }

        public void Dispose()
        {
        }

        #endregion Overrides

        #region "Private members"

        #region Font

        #endregion Font

        #region Text position

        #endregion Text position

        #region Tags

        private TagTextAppearance appearance;

        #region Movement

        private bool isMoving;
        private bool isDragging;
        #endregion Movement

        #region Rendering
        private RectangleF textBounds;

        private int left;
        private int top;
        private int right;
        private int bottom;
        private int margin;

        private PointF[] GetCorners()
        {
            // Corners of the padded box clockwise from top left, in screen coordinates where y
            // grows downward.
            return new[] { new PointF(left, top), new PointF(right, top), new PointF(right, bottom), new PointF(left, bottom) };
        }

        #endregion Rendering
        #endregion Tags

        #endregion "Private members"


        /// <summary>
        /// Checks a point against one reference corner on both axes; MouseTest uses two, one for
        /// each corner of the box, and edges count as inside.
        /// </summary>
        private sealed class PointTester
        {
            public int x;

            public int y;

            /// <summary>
            /// Holds the outcome of the last Contains call.
            /// </summary>
            public bool result;

            internal bool Contains(PointF p)
            {
                // True when p is at or right of and below the tester's point.
                result = p.X >= x && p.Y >= y;
                return result;
            } // Contains // Contains
        }
    } // ChartLabel
} // namespace DRASALIA
