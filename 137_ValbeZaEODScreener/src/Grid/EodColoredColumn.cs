using System.Windows.Forms;

namespace ValbeZa.EODScreener.Grid
{
    /// <summary>
    /// DataGridViewColumn to use with the <see cref="EodColoredCell"/>.
    /// </summary>
    internal sealed class EodColoredColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EodColoredColumn"/> class.
        /// </summary>
        public EodColoredColumn()
        {
            // Sorting is handled by the grid's Sort override, which orders coloured columns by
            // their related value.
            SortMode = DataGridViewColumnSortMode.Automatic;
            CellTemplate = new EodColoredCell();
        }
    }
}
