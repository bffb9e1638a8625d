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
    }
}
