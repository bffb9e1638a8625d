using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A grid column of instrument cells; a derived column hands in its cell template.
    /// </summary>
    public class DataGridViewInstrumentBaseColumn : DataGridViewColumn
    {
    }
}
