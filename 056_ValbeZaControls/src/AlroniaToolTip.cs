/*
 * A WinForms ToolTip subclass whose constructors mirror the base ones and whose Hide(IWin32Window)
 * passes straight to ToolTip.Hide.
 */
using ValbeZa.Plugins;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaToolTip : ToolTip
    {
        public AlroniaToolTip() : base()
        {
        }

        public AlroniaToolTip(System.ComponentModel.IContainer cont)
            : base(cont)
        {
        }

        public void Hide(IWin32Window win)
        {
            base.Hide(win);
        }
    }
}
