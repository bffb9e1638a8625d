/*
 * Declares a combo-box column type that adds nothing to its base.
 */
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class DataGridViewColorColumn : AlroniaDataGridViewComboBoxColumn
    {
        public DataGridViewColorColumn() : base()
        {
        }
    }
}
