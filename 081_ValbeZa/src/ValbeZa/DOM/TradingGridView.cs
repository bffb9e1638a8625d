using System;
using System.Windows.Forms;

namespace ValbeZa.DOM
{
    /// <summary>
    /// The grid of a trading pad (the DOM ladder).
    /// </summary>
    internal class TradingGridView : DataGridView
    {
        /// <summary>
        /// The index of the first row shown under the column headers, -1 without one. It is read from
        /// where the rows are drawn: under Mono FirstDisplayedScrollingRowIndex only keeps what it is set to.
        /// </summary>
        internal int FirstShownRowIndex
        {
            get { return HitTest(1, ColumnHeadersHeight + 1).RowIndex; }
        }

        /// <summary>
        /// Empties the grid from its top, so the scroll position starts again with the new rows (Mono
        /// keeps the scroll bar's position when the rows are cleared and draws from the first row).
        /// </summary>
        internal void ClearRows()
        {
            if (Rows.Count > 0)
                CurrentCell = Rows[0].Cells[0];
            Rows.Clear();
        }

        /// <summary>
        /// Scrolls the rows so the row of the index is the first shown: the current cell goes to that
        /// row (a row above the view is scrolled to the top) and then to the last row of that view (a
        /// row below it is scrolled to the bottom), which scrolls the grid under .NET and Mono alike, and
        /// is let go. It stops a row short of the grid's last row: Mono puts its scroll bar past the rows
        /// for that one, and the user's next scroll up would not move them.
        /// </summary>
        internal void ShowFirst(int index)
        {
            var last = Math.Min(Rows.Count - 2, index + DisplayedRowCount(false) - 1);
            if (index < 0 || last < 0)
                return;
            CurrentCell = Rows[Math.Min(index, last)].Cells[0];
            CurrentCell = Rows[last].Cells[0];
            FirstDisplayedScrollingRowIndex = index;
            CurrentCell = null;
        }
    }
}
