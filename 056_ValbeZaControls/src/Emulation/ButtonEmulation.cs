/*
 * Provides a button that is not a control of its own but is drawn on a host control. The
 * constructor attaches the instance's handlers to the host's Paint, MouseDown, MouseMove and
 * MouseUp events, so the host's painting and mouse input drive the button. The shadow button, the
 * tooltip, the glow width and the two timestamps are static and shared by every instance. The
 * creation time and an index are per instance and are read once at construction. Click and
 * MouseMove are this emulation's own events and are separate from the host's events of the same
 * names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Image = System.Drawing.Image;
using ToolTip = ValbeZa.Controls.AlroniaToolTip;

namespace ValbeZa.Controls.Emulation
{
    public sealed class ButtonEmulation : ControlEmulation
    {
        #region Events

        public event EventHandler Click;
        public event EventHandler MouseMove;

        #endregion

        #region Members

        /// <summary>
        /// Static, so every emulated button in the process shares this one shadow button and this
        /// one tooltip.
        /// </summary>
        private static NButton _shadow;
        private static ToolTip _toolTip;
        private static int _glowWidth = 4;
        /// <summary>
        /// These two timestamps are static, so the values are shared across all buttons rather than
        /// kept per instance.
        /// </summary>
        private static long _focusTimestamp;
        private static long _clickTimestamp;

        private InteractiveState _state;
        private bool _isMouseDown;
        private Size _size;
        /// <summary>
        /// Read once from Core.Instance's millisecond clock when the instance is created, and fixed
        /// after that.
        /// </summary>
        private readonly long _timestamp = Core.Instance.GetCurrentMilliseconds();
        /// <summary>
        /// Computed once at construction as the index of Core.Instance.GetUiTopParent within
        /// PublishedInstances.
        /// </summary>
        private readonly int _appGlowWatcher = PublishedInstances.IndexOf(Core.Instance.GetUiTopParent);

        #endregion

        /// <summary>
        /// A button drawn on <paramref name="parent"/>, which hands it its paint and mouse events.
        /// </summary>
        public ButtonEmulation(Control parent) : base(parent)
        {
            // Handling the host's events is how this emulation receives painting and input. The
            // host keeps these handlers, and through them a reference to this instance, until they
            // are removed.
            Parent.Paint += button_Paint;
            Parent.MouseDown += button_MouseDown;
            Parent.MouseMove += button_MouseMove;
            Parent.MouseUp += button_MouseUp;
        }

        #region Properties

        private bool ParentEnabled
        {
            get { return true; }
        }

        public override bool Enabled
        {
            get
            {
                return true;
            }

            set { ; }
        }

        protected override InteractiveState State
        {
            get { return _state; }
            set { ; }
        }

        private Size ButtonSize
        {
            // ButtonSize reads this class's own _size field, while Size reads the base value, so
            // the two are separate values.
            get { return _size; }
            set { ; }
        }

        public override Size Size
        {
            get { return base.Size; }
            set {; }
        }
        #endregion

        #region Methods

        private static void button_ParentChanged(object sender, EventArgs e)
        {
        }

        private void CreateSpinnerTimer()
        {

        }

        private void SetUpdateRate()
        {
        }

        private void button_Paint(object sender, PaintEventArgs e)
        {
        }

        private void DrawButton(PaintEventArgs e)
        {
        }

        private void SpinnerTimerTimerEvent()
        {

        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void button_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void toolTip_Popup(object sender, EventArgs e)
        {
        }

        private bool PointInCircle(MouseEventArgs e)
        {
            return true;
        }

        private void button_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private bool PointInCircle(Point point)
        {
            return true;
        }

        private void OnMouseEnter()
        {
        }

        private void OnMouseLeave()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
