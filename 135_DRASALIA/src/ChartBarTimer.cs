using System;
using System.Windows.Forms;
using System.Drawing;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Dock object that sits on a chart panel; it must be disposed by its owner, since it holds a
    /// StringFormat.
    /// </summary>
    public sealed class ChartBarTimer : ChartDockObject, IDisposable
    {
        /// <summary>
        /// TimerBar and Text are the two display modes a caller can pick through Style.
        /// </summary>
        public enum TimerStyle { TimerBar, Text }

        private double _value=30.0;
        private TimerStyle _style = TimerStyle.TimerBar;
        private bool _enabled = false;
        /// <summary>
        /// Number of sections the timer bar is split into; it is a public field, so callers can set
        /// it directly.
        /// </summary>
        public int Sections = 5;
        public string Text;
        /// <summary>
        /// Created once per instance and kept for the object's lifetime, so Dispose is the place to
        /// release it.
        /// </summary>
        private readonly StringFormat _stringFormat = new StringFormat();

        #region Properties

        /// <summary>
        /// The getter always returns 0 and the setter ignores its input, so callers cannot read
        /// back what they assign.
        /// </summary>
        public double Value
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }


        public TimerStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
            }
        }

        /// <summary>
        /// The getter always returns true, whatever value is assigned.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        #endregion


        #region Construction
        public ChartBarTimer()
        {


        }
        #endregion Construction

        #region Overrides
        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {

        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        /// <summary>
        /// Returns null, so callers must handle a missing bounds rectangle.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {

        }

        #endregion


        #region Helper Functions
        private void DrawDefault(ChartPanel panel, Graphics graphics)
        {

        }
        #endregion

        #region Proper Disposal of Class

        public void Dispose()
        {

        }

        #endregion

        #region Bar Draw Functions

        private SolidBrush GetBrushByBar(ChartPanel panel)
        {

            return null;
        }

        private bool DrawHighLowLine()
        {

            return true;
        }

        private void DefaultDrawBox(ChartPanel panel, Graphics graphics)
        {

        }

        /// <summary>
        /// Both out values are always set to 0 before return, which keeps the compiler's
        /// definite-assignment rule satisfied.
        /// </summary>
        private void DrawBoxAndLines(int left, int right, TagCandleAppearance cap, Graphics graph, out int bodyTop, out int bodyBottom)
        {
            bodyTop = 0;
            bodyBottom = 0;
        }
        #endregion
    }

}
