/*
 * Hosts a Nevron NNumericUpDown on a ToolStrip; the designer offers this item only for ToolStrip.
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
        /// Content serialization makes the designer write the hosted numeric control's own
        /// properties into the form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NNumericUpDown NumericUpDownControl
        {
            get { return Control as NNumericUpDown; }
        }
    }
}
