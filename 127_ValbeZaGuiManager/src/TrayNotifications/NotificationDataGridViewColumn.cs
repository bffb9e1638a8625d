/*
 * Text-box grid column that is always read-only: the getter returns true and the setter ignores
 * any assignment.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.TrayNotifications
{
    internal sealed class NotificationDataGridViewColumn : DataGridViewTextBoxColumn
    {    
        public NotificationDataGridViewColumn()
        {
        }

        [Browsable(false)]
        public override bool ReadOnly { get => true; set { } }
    }
}
