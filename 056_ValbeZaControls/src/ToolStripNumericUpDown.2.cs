/*
 * Hosts a Nevron NNumericUpDown on a ToolStrip: the constructor creates the control, and
 * NumericUpDownControl exposes it typed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NNumericUpDown())
        {
        }

        /// <summary>
        /// Content serialization lets the designer save the hosted control's own settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NNumericUpDown NumericUpDownControl => Control as NNumericUpDown;
    }
}
