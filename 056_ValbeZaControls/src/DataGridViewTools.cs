using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Measures of grid cells.
    /// </summary>
    internal static class DataGridViewTools
    {
        /// <summary>
        /// The height of a cell's content: one line of its font (the cell's own, else the grid's).
        /// </summary>
        public static int GetCellInternalHeight(DataGridViewCell cell)
        {
            var font = cell.Style.Font ?? cell.DataGridView?.Font ?? Control.DefaultFont;
            return font.Height;
        }

        /// <summary>
        /// The height the row shows at, taking a shared row's state at the given index.
        /// </summary>
        public static int GetHeight(this DataGridViewRow row, int rowIndex)
        {
            return (row.GetState(rowIndex) & DataGridViewElementStates.Visible) != 0 ? row.Height : 0;
        }
    }
}
