using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewComboBoxEditingControl : DataGridViewComboBoxEditingControl
    {
        /// <summary>
        /// Set by a cell while it fills the list.
        /// </summary>
        public bool IsInserting { get; set; }

        /// <summary>
        /// The grid the control edits a cell of.
        /// </summary>
        protected DataGridView DataGridView => EditingControlDataGridView;

        /// <summary>
        /// The row of the cell being edited.
        /// </summary>
        protected int RowIndex => EditingControlRowIndex;

        /// <summary>
        /// The column of the cell being edited.
        /// </summary>
        protected DataGridViewColumn OwningColumn => DataGridView?.CurrentCell?.OwningColumn;

        /// <summary>
        /// The value the editor holds for the cell.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Tells the grid that the edited value changed, so it marks the cell dirty.
        /// </summary>
        protected void NotifyDataGridViewOfValueChange()
        {
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        protected void OnValueChanged()
        {
            NotifyDataGridViewOfValueChange();
        }
    }
}
