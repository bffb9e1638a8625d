using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewWithGrouping
{
    /// <summary>
    /// Grid whose rows can be gathered under group header rows (DataGridViewGroupingRow).
    /// </summary>
    public class DataGridViewGrouping : DataGridView
    {
    }
}
