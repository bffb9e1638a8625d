/*
 * Hosts a Nevron NCheckBox on a ToolStrip: the constructor creates the check box, and
 * CheckBoxControl exposes it typed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox()
            : base(new NCheckBox())
        {
        }

        /// <summary>
        /// Content serialization lets the designer save the hosted check box's own properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NCheckBox CheckBoxControl => Control as NCheckBox;
    }
}
