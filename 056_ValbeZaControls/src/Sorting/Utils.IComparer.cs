/*
 * Sorts objects by their own IComparable ordering and negates the result for a descending
 * direction. For example, if x.CompareTo(y) returns 1, Descending returns -1, so y sorts first.
 */
using System;
using System.Collections;
using System.ComponentModel;


namespace Sorting
{
    /// <summary>
    /// Sort Comparer Class
    /// </summary>
    internal class ColumnSortComparer : IComparer
    {
        public ColumnSortComparer(int what, ListSortDirection direction)
        {
            _sortColumn = what;
            _direction = direction;
        }
        public int Compare(object x, object y)
        {
            int result = ((IComparable)x).CompareTo(y);
            return _direction == ListSortDirection.Descending ? -result : result;
        }
        private readonly int _sortColumn;
        private readonly ListSortDirection _direction;
    }
}
