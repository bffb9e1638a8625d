/*
 * A command that hosts a Nevron NNumericUpDown, capped at 60 by 27 pixels.
 */
namespace ValbeZa.Controls
{
    public class NumericUpDownCommand : ControlHostCommand<Nevron.UI.WinForm.Controls.NNumericUpDown>
    {
        public NumericUpDownCommand()
        {
            MaximumSize = new System.Drawing.Size(60, 27);
        }
    }
}
