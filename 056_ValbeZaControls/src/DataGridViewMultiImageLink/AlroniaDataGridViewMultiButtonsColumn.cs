/*
 * Grid column for the multi-button cell, whose CellTemplate setter accepts only that cell type or
 * a type derived from it.
 */
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewMultiImageLink
{
    public class AlroniaDataGridViewMultiButtonsColumn : DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                var dataGridViewCell = value as AlroniaDataGridViewMultiButtonsCell;
                // Null passes through to the base setter; any other non-matching cell throws
                // InvalidCastException before the template changes.
                if (value != null && dataGridViewCell == null)
                {
                    throw new System.InvalidCastException(@"Value provided for CellTemplate must be of type ValbeZa.Controls.DataGridViewMultiImageLink.AlroniaDataGridViewMultiButtonsCell or derive from it.");
                }
                base.CellTemplate = value;
            }
        }
    }
}
