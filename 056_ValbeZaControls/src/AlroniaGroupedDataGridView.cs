/*
 * Hides repeated values in chosen grid columns so that runs of equal adjacent cells read as one
 * group. Both overrides ask HasSameValueAsPreviousRow whether a cell's formatted value equals the
 * one in the row above. When it does, painting drops the cell's top border and formatting shows
 * empty text.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaGroupedDataGridView : AlroniaDataGridView
    {
        /// <summary>
        /// Indexes of the grouped columns; when it is null or empty, no column is grouped.
        /// </summary>
        public HashSet<int> GroupedColumnsIndex = new HashSet<int>();

        public AlroniaGroupedDataGridView() : base( ) { }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs args)
        {
            base.OnCellPainting(args);

            // Row 0 has no row above it, and header cells with index -1 are excluded as well.
            if (this.GroupedColumnsIndex == null || !this.GroupedColumnsIndex.Contains(args.ColumnIndex) || args.RowIndex < 1)
                return;

            if (this.HasSameValueAsPreviousRow(args.RowIndex, args.ColumnIndex))
                args.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs args)
        {
            base.OnCellFormatting(args);

            // Only grouped columns
            if (this.GroupedColumnsIndex == null || this.GroupedColumnsIndex.Count == 0 || !this.GroupedColumnsIndex.Contains(args.ColumnIndex))
                return;

            // Not the first row
            if (args.RowIndex < 1)
                return;

            // Inherit style if the value is the same as for the previous row
            bool isSameStringValue = this.HasSameValueAsPreviousRow(args.RowIndex, args.ColumnIndex);
            if (isSameStringValue)
            {
                if ("".Equals(args.Value))
                    return;

                // Setting FormattingApplied tells the grid to show the empty string as it is,
                // without converting it further.
                args.Value = "";
                args.FormattingApplied = true;
            }
        }

        /// <summary>Whether value in two cells of the same column and adjacent rows are the same</summary>
        private bool HasSameValueAsPreviousRow(int rowIndex, int columnIndex)
        {
            return object.Equals(this.Rows[rowIndex - 1].Cells[columnIndex].FormattedValue, this.Rows[rowIndex].Cells[columnIndex].FormattedValue);
        }
    }
}
