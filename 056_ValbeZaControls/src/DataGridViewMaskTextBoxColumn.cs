using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A grid column of text cells for masked values (the exchange settings pages' time and marker columns).
    /// </summary>
    public class DataGridViewMaskTextBoxColumn : DataGridViewTextBoxColumn
    {
    }
}
