/*
 * Extension method turning a StringHorizontalAlignment value into a DataGridViewContentAlignment
 * for grid cells.
 */
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public static class StringHorizontalAlignmentExtensions
    {
        public static DataGridViewContentAlignment ToDataGridViewAlignment(
            this StringHorizontalAlignment align)
        {
            return default(DataGridViewContentAlignment);
        }
    }
}
