/*
 * A text box derived from AlroniaTextBox that keeps a watermark flag, watermark text and a hover
 * flag, and invalidates itself when one of them changes. Multiline always reads true, and setting
 * it always passes true to the base. A text change recomputes the watermark flag from the text and
 * the scroll position, and a font change clears it. OnPaint fills the control with BackColor in
 * place of base painting.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using ValbeZa.Helper.Text;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Robust single-line text box that supports a watermark text. that will appear
    /// in the text box until the user types something.
    /// </summary>
    public class SingleLineWatermarkedTextBox : AlroniaTextBox
    {
        /// <summary>
        /// The wrapper forwards its SelectionChanged and Scroll subscriptions to these.
        /// </summary>
        public event EventHandler<SelectionEventArgs> SelectionChanged;
        /// <summary>
        /// Raised by the WatermarkText setter with null event args.
        /// </summary>
        public event EventHandler WatermarkTextChanged;
        public event MouseEventHandler Scroll;

        private string _watermarkText;
        /// <summary>
        /// Serves as both the enabled setting and the current visibility: WatermarkEnabled reads
        /// and writes it, and OnTextChanged and OnFontChanged overwrite it.
        /// </summary>
        private bool _showWatermark;
        private bool _isMouseHover;
        /// <summary>
        /// Disposed and cleared when the border changes away from a non-None style, and on
        /// disposal.
        /// </summary>
        private Bitmap _offscreenBitmap;
        /// <summary>
        /// Read by OnTextChanged; any nonzero value keeps the watermark off.
        /// </summary>
        private int _scrollPos;
        private int _lastScrollPos;

        /// <summary>
        /// Gets or sets a value whether watermark is enabled
        /// </summary>
        [Browsable(true), CategoryWatermark, DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool WatermarkEnabled
        {
            get
            {
                return _showWatermark;
            }
            set
            {
                _showWatermark = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the watermark text to be shown, when no text has been entered.
        /// </summary>
        [Localizable(true), CategoryWatermark]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true), DefaultValue("")]
        public string WatermarkText
        {
            get
            {
                return _watermarkText;
            }
            set
            {
                // Assigning equal text neither invalidates nor raises WatermarkTextChanged, and
                // handlers receive null args.
                if (value != _watermarkText)
                {
                    _watermarkText = value;
                    base.Invalidate();
                    WatermarkTextChanged?.Invoke(this, null);
                }
            }
        }
        /// <summary>
        /// Hides the base property, so only calls through this type run it; the wrapper's
        /// DrawBorder does. Leaving a non-None style drops the cached bitmap.
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                if (base.BorderStyle != value)
                {
                    if (base.BorderStyle != BorderStyle.None)
                    {
                        if (_offscreenBitmap != null)
                        {
                            _offscreenBitmap.Dispose();
                            _offscreenBitmap = null;
                        }
                    }
                    base.BorderStyle = value;
                }
            }
        }

        /// <summary>
        /// Because this is always true, the wrapper lays edit out using the whole client height.
        /// </summary>
        public override bool Multiline
        {
            get
            {
                return true;
            }
            set
            {
                base.Multiline = true;
            }
        }

        /// <summary>
        /// Always null; the wrapper's Selection forwards it.
        /// </summary>
        public TextSelection Selection { get { return null; } }

        public SingleLineWatermarkedTextBox()
            : base()
        {
            // The watermark starts enabled.
            _showWatermark = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _offscreenBitmap != null)
            {
                _offscreenBitmap.Dispose();
                _offscreenBitmap = null;
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        private void ForceParentScroll()
        {

        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The watermark shows only while there is no text and nothing has been scrolled. It
            // does not depend on Multiline, which always reads true.
            _showWatermark = _scrollPos == 0 && TextLength == 0 && string.IsNullOrEmpty(Text);
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            HandleWatermark();
        }

        /// <summary>
        /// Hover is refreshed only while the watermark is enabled. Bounds is in parent coordinates,
        /// so the mouse position is converted with Parent, which must be set.
        /// </summary>
        private void HandleWatermark()
        {
            bool oldHover = _isMouseHover;

            if (WatermarkEnabled)
                _isMouseHover = (Bounds.Contains(Parent.PointToClient(Control.MousePosition)));

            if (_isMouseHover != oldHover)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// base.OnPaint is not called, so the Paint event is not raised, and the whole control is
        /// filled with BackColor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush b = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(b, new Rectangle(0, 0, Width, Height));
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The watermark stays off until the next text change recomputes the flag.
            _showWatermark = false;
            Invalidate();
            base.OnFontChanged(e);
        }
    }
}
