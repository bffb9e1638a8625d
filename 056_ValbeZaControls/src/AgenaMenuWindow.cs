/*
 * A Nevron menu window whose timer handler passes straight to the base, so menu timing stays as
 * NMenuWindow defines it.
 */
#region Using Directives
using System;
using Nevron.UI.WinForm.Controls;
#endregion

namespace ValbeZa.Controls
{
    public class AgenaMenuWindow : NMenuWindow
    {
        #region user extensible

        protected override void OnTimer(object sender, EventArgs e)
        {
            base.OnTimer(sender, e);
        }

        #endregion user extensible
    }
}
