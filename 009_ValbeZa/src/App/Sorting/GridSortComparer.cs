using System.Windows.Forms;

namespace App.Sorting
{
    /// <summary>
    /// A grid's sort order given by comparing the cells of two rows: hooked to the grid's SortCompare
    /// event, it sets the event's result from <see cref="CompareCells"/>.
    /// </summary>
    internal abstract class GridSortComparer
    {
        public void SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.SortResult = CompareCells(e);
            e.Handled = true;
        }

        protected abstract int CompareCells(DataGridViewSortCompareEventArgs e);
    }
}
