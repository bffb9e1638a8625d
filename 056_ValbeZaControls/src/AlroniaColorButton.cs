/*
 * A Nevron button that shows a chosen colour as a swatch and lets the user change it by clicking.
 * A click asks the program's GUI manager for a colour, and a non-empty result goes through the
 * Color setter. The setter repaints and raises ColorChanged, whose handlers live in the control's
 * Events list. OnPaint draws the base button first and the swatch over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    #region AlroniaColorButton

    public class AlroniaColorButton : NButton
    {
        #region fields

        /// <summary>
        /// Key under which ColorChanged handlers are stored in the Events list.
        /// </summary>
        private static readonly object EventColorChanged = new object();

        private Color _color = Color.Empty;
        /// <summary>
        /// Guards OnClick against re-entry while the colour dialog is open.
        /// </summary>
        private bool _currentlyDroppedDown;
        private bool _allowTransparentColor;

        #endregion

        #region events

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            // No text whatever is assigned; empty rather than null, since a window can't take a null caption.
            get { return string.Empty; }
            set { }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Allow user select transparency color")]
        public bool AllowTransparentColor
        {
            get { return _allowTransparentColor; }
            set { _allowTransparentColor = value; }
        }

        [Description("Gets/sets the color displayed by the button.")]
        public Color Color
        {
            get { return _color; }
            set {
                // Setting the same colour again neither repaints nor raises ColorChanged.
                if (_color == value)
                    return;
                _color = value;
                Invalidate();
                OnColorChanged();
                }
        }

        public event EventHandler ColorChanged
        {
            add {
                Events.AddHandler(EventColorChanged, value);
                }

            remove
            {
                Events.RemoveHandler(EventColorChanged, value);
            }
        }

        #endregion

        #region methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawColorRect(e.Graphics);
        }

        protected internal virtual void OnColorChanged()
        {
            (Events[EventColorChanged] as EventHandler)?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The colour as a swatch inside the button's border; no swatch while no colour is chosen.
        /// </summary>
        protected internal virtual void DrawColorRect(Graphics g)
        {
            // Swatch sits 4 pixels in from each edge: an 80x24 client area gives a 72x16 rectangle
            // at (4,4), and a side of 8 pixels or less gives no swatch.
            var rect = Rectangle.Inflate(ClientRectangle, -4, -4);
            if (_color.IsEmpty || rect.Width <= 0 || rect.Height <= 0)
                return;
            // Disabled buttons fill with the system dark control colour, keeping the chosen alpha;
            // the brush is disposed after the fill.
            using (var brush = new SolidBrush(Enabled ? _color : Color.FromArgb(_color.A, SystemColors.ControlDark)))
                g.FillRectangle(brush, rect);
            g.DrawRectangle(SystemPens.ControlDarkDark, rect);
        }

        /// <summary>
        /// Lets the user pick the colour in the program's colour dialog; a cancelled dialog keeps the colour.
        /// The button picks the colour itself, so its users listen to ColorChanged.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            var gui = ValbeZa.Plugins.Core.Instance?.GuiManager;
            // Clicks do nothing without a GUI manager, or while the dialog from an earlier click
            // is still open.
            if (_currentlyDroppedDown || gui == null)
                return;
            _currentlyDroppedDown = true;
            try
            {
                // An empty colour opens the dialog on black.
                var color = gui.GetColorFromUser(this, _color.IsEmpty ? Color.Black : _color, AllowTransparentColor);
                if (!color.IsEmpty)
                    Color = color;
            }
            finally
            {
                // Cleared in finally, so a dialog that throws doesn't block later clicks.
                _currentlyDroppedDown = false;
            }
        }

        #endregion
    }

    #endregion
}
