/*
 * A Nevron check box whose text colour follows its enabled state, taken from two public colour
 * fields, and whose ApplyPalette does nothing with the palette it gets.
 */
using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    #region AlroniaCheckBox

    public class AlroniaCheckBox : NCheckBox
    {
        #region fields

        public Color DisableTextColor;
        public Color EnabledTextColor;

        #endregion

        #region methods

        public override void ApplyPalette(NPalette palette)
        {
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            Color textColor = Enabled ? EnabledTextColor : DisableTextColor;
            // An empty colour, the fields' default, leaves ForeColor as it is.
            if (!textColor.IsEmpty)
                ForeColor = textColor;
            base.OnEnabledChanged(e);
        }

        #endregion
    }

    #endregion
}
