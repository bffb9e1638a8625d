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
        /// Shorthand for a label with no pixel offset, near string alignment, left horizontal
        /// alignment and bottom vertical alignment.
        /// </summary>
        public ChartLabel(DateTime x, double y, string text) : this(x, y, text, 0, StringAlignment.Near, HorizontalAlignment.Left, VerticalAlignment.Bottom)
        {
        } // ChartLabel

        /// <summary>
        /// Each label creates its own StringFormat, so changing Sf on one label never affects
        /// another.
        /// </summary>
        public ChartLabel(DateTime x, double y, string text, int yPixelOffset, StringAlignment sa, HorizontalAlignment ha, VerticalAlignment va)
        {
            this.Text = text;
            this.YPixelOffset = yPixelOffset;
            this.Sf = new StringFormat();
            // sa sets only the alignment of the text within its layout box; ha and va are stored
            // separately in HAlign and VAlign.
            this.Sf.Alignment = sa;
            this.HAlign = ha;
            this.VAlign = va;
        } // ChartLabel

        #endregion Constructors

        #region Public Members

        public string Text;

        /// <summary>
        /// Vertical shift in pixels; the shorter constructor passes zero.
        /// </summary>
        public int YPixelOffset;

        /// <summary>
        /// StringFormat is disposable and holds GDI+ resources, so the label owns this instance.
        /// </summary>
        public StringFormat Sf;

        public HorizontalAlignment HAlign;

        public VerticalAlignment VAlign;

        protected override void OnTagAdded(Tag tag)
        {
        } // OnTagAdded

        public override Type ObjectType
        {
            get
            {
                return null;
            }
        }

        #endregion Public Members

        #region Overrides

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        } // Paint

        /// <summary>
        /// Always reports a hit for any point, panel pair and operation.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        } // MouseTest

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
        }

        public override Tag PropertiesTag
        {
            get
            {
                return null;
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

        /// <summary>
        /// Separate flags for moving and dragging, kept as two states of the label's movement.
        /// </summary>
        private bool isMoving;
        private bool isDragging;
        #endregion Movement

        #region Rendering
        private RectangleF textBounds;

        /// <summary>
        /// Pixel edges of the text box, with margin as spacing around the text.
        /// </summary>
        private int left;
        private int top;
        private int right;
        private int bottom;
        private int margin;

        private PointF[] GetCorners()
        {
            return null;
        }

        #endregion Rendering
        #endregion Tags

        #endregion "Private members"


        /// <summary>
        /// Holds one point to test and the outcome, so a single tester can be reused across corner
        /// checks.
        /// </summary>
        private sealed class PointTester
        {
            public int x;

            public int y;

            public bool result;

            /// <summary>
            /// Always returns true for any point.
            /// </summary>
            internal bool Contains(PointF p)
            {
                return true;
            } // Contains
        }
    } // ChartLabel
} // namespace DRASALIA
