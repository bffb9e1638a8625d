/*
 * Sorts grid rows with a comparison supplied by the caller. The comparison runs on the objects
 * stored in each row's Tag, and the base grid sort comparer calls it for each pair of cells.
 */
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;

namespace GridSorting
{
    internal class SortComparer<T> : App.Sorting.GridSortComparer
        where T : class
    {
        readonly System.Comparison<T> comparison;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortComparer(System.Comparison<T> comparison)
        {
            this.comparison = comparison;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override int CompareCells(DataGridViewSortCompareEventArgs e)
        {
            // The rows carry their items in Tag.
            var rows = e.Column.DataGridView.Rows;
            // A Tag that is empty or not a T arrives as null, so the comparison must accept null
            // arguments.
            return comparison(rows[e.RowIndex1].Tag as T, rows[e.RowIndex2].Tag as T);
        }
    }
}
