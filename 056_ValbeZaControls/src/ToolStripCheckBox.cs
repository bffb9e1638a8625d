/*
 * Hosts a Nevron NCheckBox on a ToolStrip; the designer offers this item only for ToolStrip.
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
        /// Content serialization makes the designer write the hosted check box's own properties
        /// into the form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NCheckBox CheckBoxControl
        {
            get { return Control as NCheckBox; }
        }
    }
}
