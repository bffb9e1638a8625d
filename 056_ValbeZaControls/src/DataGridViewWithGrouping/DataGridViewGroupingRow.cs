using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewWithGrouping
{
    /// <summary>
    /// Group header row of a DataGridViewGrouping: the group it shows and the indices of the rows under it.
    /// </summary>
    public class DataGridViewGroupingRow : DataGridViewRow
    {
        public IDataGridViewGroup Group { get; set; }

        public List<int> AssociatedRows { get; } = new List<int>();
    }
}
