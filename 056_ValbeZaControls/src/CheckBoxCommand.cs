/*
 * Command that hosts an NCheckBox, taking all its behaviour from ControlHostCommand.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class CheckBoxCommand : ControlHostCommand<NCheckBox>
    {
        public CheckBoxCommand()
            : base()
        {
        }
    }
}
