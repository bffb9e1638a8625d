/*
 * Hides the Nevron explorer bar's ClientPadding from the property grid while passing reads and
 * writes straight to the base.
 */
using System.ComponentModel;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaExplorerBar : NExplorerBar
    {
        [Browsable(false)]
        public new NPadding ClientPadding
        {
            get
            {
                return base.ClientPadding;
            }
            set
            {
                base.ClientPadding = value;
            }
        }
    }
}
