using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
    }
}
