/*
 * Provides a vertical scroll bar drawn on a host control on top of ControlEmulation. Its range is
 * described by four doubles, Min and Max for the full range and Start and End for the visible
 * part. RangeChanged is the event it offers to listeners. The brushes and border pen are static,
 * so all scroll bars share one set of drawing objects. The static constructor subscribes to the
 * Nevron palette's PaletteChanged event and then sets up the default colors, once per process,
 * before the type is first used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.Emulation
{
    public sealed class VScrollBarEmulation : ControlEmulation
    {
        #region Events
        public event EventHandler RangeChanged;
        #endregion

        #region Members

        /// <summary>
        /// These brushes and the border pen are static, so they belong to the type and not to any
        /// single scroll bar instance.
        /// </summary>
        private static SolidBrush _backBrush;
        private static SolidBrush _thumbBrush;
        private static SolidBrush _thumbHoverBrush;
        private static SolidBrush _thumbPressedBrush;
        private static Pen _borderPen;
        private Rectangle _thumbRectangle;
        /// <summary>
        /// The range is held as doubles, so Min, Max, Start and End are not limited to whole pixel
        /// or item counts.
        /// </summary>
        private double _max;
        private double _min;
        private double _start;
        private double _end;
        private int _dragOffset;

        #endregion

        #region Properties

        public double Max
        {
            get { return 0; }
            set {; }
        }

        public double Min
        {
            get { return 0; }
            set {; }
        }

        public double Start
        {
            get { return 0; }
            set {; }
        }

        public double End
        {
            get { return 0; }
            set {; }
        }
        #endregion

        #region Construction

        public VScrollBarEmulation(Control parent) : base(parent)
        {
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the first instance is created or any
        /// static member is touched. The palette subscription made here lasts for the life of the
        /// process.
        /// </summary>
        static VScrollBarEmulation()
        {
            // Subscribing first means any palette change that happens after this point reaches
            // VScrollBarEmulation_PaletteChanged.
            NUIManager.Palette.PaletteChanged += VScrollBarEmulation_PaletteChanged;
            SetUpDefaultColors();
        }

        private static void VScrollBarEmulation_PaletteChanged(NPalette sender, PaletteChangeEventArgs args)
        {
        }

        #endregion

        private static void SetUpDefaultColors()
        {
        }

        #region Methods

        protected override void Dispose(bool disposing)
        {
        }

        private void CreateDrawObjects()
        {
        }

        private void DisposeDrawObjects()
        {
        }

        private void button_Paint(object sender, PaintEventArgs e)
        {
        }

        private void scroll_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void scroll_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void scroll_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void scroll_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
