using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    #region AlroniaColorButton

    /// <summary>
    /// Button that shows a colour and raises ColorChanged through the control's event list.
    /// </summary>
    public class AlroniaColorButton : NButton
    {
        #region fields

        /// <summary>
        /// Private key object used to store ColorChanged handlers in the control's event list.
        /// </summary>
        private static readonly object EventColorChanged = new object();

        /// <summary>
        /// Color.Empty means no colour has been chosen yet.
        /// </summary>
        private Color _color = Color.Empty;
        private bool _currentlyDroppedDown;

        #endregion

        #region events

        /// <summary>
        /// Hidden from the designer, IntelliSense and serialization, because the button shows a
        /// colour instead of text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            // The getter always returns null, whatever is assigned.
            get { return null; }
            set { }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Allow user select transparency color")]
        public bool AllowTransparentColor
        {
            // The getter always returns true, so the setter has no visible effect.
            get { return true; }
            set { }
        }

        [Description("Gets/sets the color displayed by the button.")]
        public Color Color
        {
            get { return _color; }
            set {
                if (_color == value)
                    return;
                _color = value;
                Invalidate();
                OnColorChanged();
                }
        }

        /// <summary>
        /// Custom accessors are used so that handlers live in the control's event list under
        /// EventColorChanged instead of a field.
        /// </summary>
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
        }

        /// <summary>
        /// Protected internal virtual so that derived classes and this assembly can raise or extend
        /// colour-change handling.
        /// </summary>
        protected internal virtual void OnColorChanged()
        {
            (Events[EventColorChanged] as EventHandler)?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void DrawColorRect(Graphics g)
        {
        }

        protected override void OnClick(EventArgs e)
        {
        }

        #endregion
    }

    #endregion
}
