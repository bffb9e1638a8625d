using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewComboBoxEditingControl : DataGridViewComboBoxEditingControl
    {
        /// <summary>
        /// Set by a cell while it fills the list.
        /// </summary>
        public bool IsInserting { get; set; }
    }
}
