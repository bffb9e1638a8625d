/*
 * A WinForms panel that exposes a ScrollChanged event through explicit accessors over a private
 * delegate field, and that filters automatic scaling before it reaches the base panel.
 */
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using System.Windows.Forms;
using System;

namespace CustomPanelControls
{
    /// <summary>
    /// Panel with a scroll change notification.
    /// </summary>
    internal class CustomPanel : System.Windows.Forms.Panel
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams _createPatameters = base.CreateParams;

                return _createPatameters;
            }
        }

        private EventHandler scrollChanged;

        internal event EventHandler ScrollChanged
        {
            add { scrollChanged += value; }
            remove { scrollChanged -= value; }
        }

        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            // Scaling reaches the base only when both factors differ from 1, so a factor of (1.5,
            // 1.0) is dropped entirely rather than applied to the width alone.
            if (factor.Width != 1f && factor.Height != 1f)
            {
                base.ScaleControl (factor, specified);
            }
        }
    }
}
