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
            base.OnGotFocus(e);
        }


        /// <summary>
        /// Raises EnabledChanged and repaints the button, greyed while it is disabled.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// The button's bounds follow the form's DPI or font scaling, as its neighbours' do.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }
        #endregion
    }

    #endregion
}
