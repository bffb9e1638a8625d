using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    #region AlroniaButton

    /// <summary>
    /// NButton subclass that hides the inherited Tooltip and overrides focus, enable and scaling
    /// behaviour.
    /// </summary>
    public class AlroniaButton : NButton
    {
        #region events

        /// <summary>
        /// Hidden from the designer and never serialized, so form designer code never sets a
        /// tooltip here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Tooltip
        {
            // With the new modifier, code typed as NButton still reaches the base Tooltip, not
            // this one.
            get { return null; }
            set { }
        }

        #endregion

        #region methods

        protected override void OnGotFocus(System.EventArgs e)
        {
        }


        protected override void OnEnabledChanged(System.EventArgs e)
        {
        }

        /// <summary>
        /// Overriding ScaleControl without calling base leaves the button's bounds unchanged on DPI
        /// or font scaling.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
        }
        #endregion
    }

    #endregion
}
