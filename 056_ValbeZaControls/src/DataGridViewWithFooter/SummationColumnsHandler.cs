/*
 * Does the same footer bookkeeping for plain numbers. Each cell keeps the number to add in its Tag
 * and the formatted text in its Value, and each set or remove moves the sum row's total by the
 * change. The base class holds the grid and hooks its UpdateSumRowValues event when it is
 * constructed. It also stores up, down and default colors for each column.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewWithFooter
{
    public partial class SummationColumnsHandler : SummationColumnsHandlerBase
    {
        private readonly ValueFormatterDelegate ValueFormatter;

        public void SetCellValue(DataGridViewRow row,
                                 int columnIndex,
                                 double displayValue,
                                 bool updateTotalCell = true)
            => SetCellValue(row, columnIndex, displayValue, displayValue, updateTotalCell);

        /// <summary>
        /// Shows displayValue but stores and sums value, so a cell can display 12.5 while adding
        /// 1250 to the total; the shorter overload passes one number as both.
        /// </summary>
        public void SetCellValue(DataGridViewRow row,
                                 int columnIndex,
                                 double displayValue,
                                 double value,
                                 bool updateTotalCell = true)
        {
            var cell = row.Cells[columnIndex];
            // Any Tag that isn't a boxed double counts as no previous value.
            var oldValue = cell.Tag as double?;

            cell.Tag = value;
            cell.Value = ValueFormatter(displayValue);

            // With no sum row there is no total to update, and a write to the sum row never
            // updates itself.
            var totalRowIndex = Grid.HasSumRow ? Grid.SumRow.Index : -1;
            if (updateTotalCell && Grid.HasSumRow && row.Index != totalRowIndex)
                UpdateTotalValue(row, cell, oldValue, value);
        }

        private void UpdateTotalValue(DataGridViewRow row,
                                      DataGridViewCell cell,
                                      double? oldValue,
                                      double newValue)
        {
            var totalCell = Grid.SumRow.Cells[cell.ColumnIndex];
            // Example: a total of 10, an old value of 4 and a new value of 7 give 10 - 4 + 7 = 13;
            // a sum cell with no number starts at 0.
            var total = totalCell.Tag as double? ?? 0;
            if (oldValue.HasValue)
                total -= oldValue.Value;
            total += newValue;
            totalCell.Tag = total;
            totalCell.Value = ValueFormatter(total);
        }

        public void RemoveCellValue(DataGridViewRow row, int columnIndex, bool updateTotalCell = true)
        {
            var cell = row.Cells[columnIndex];
            var oldValue = cell.Tag as double?;

            // Cells with no stored number return early, leaving the total unchanged.
            if (oldValue == null)
                return;

            cell.Tag = null;
            cell.Value = null;

            var totalRowIndex = Grid.HasSumRow ? Grid.SumRow.Index : -1;
            if (updateTotalCell && Grid.HasSumRow && row.Index != totalRowIndex)
            {
                var totalCell = Grid.SumRow.Cells[columnIndex];
                var total = totalCell.Tag as double? ?? 0;
                total -= oldValue.Value;
                totalCell.Tag = total;
                totalCell.Value = ValueFormatter(total);
            }
        }

        public void Clear(int columnIndex)
        {
            // Clearing the sum row first can't change the total, because its index matches
            // totalRowIndex; the other rows then skip the total entirely.
            RemoveCellValue(Grid.SumRow, columnIndex);
            foreach (DataGridViewRow row in Grid.Rows)
                RemoveCellValue(row, columnIndex, false);
        }
    }

    public partial class SummationColumnsHandlerBase
    {
        protected readonly AlroniaDataGridViewWithFooter Grid;
        /// <summary>
        /// Colors are keyed and ordered by column index; setting a column again replaces its entry.
        /// </summary>
        protected readonly System.Collections.Generic.SortedList<int, CellColors> ColumnIndex2Colors;

        protected SummationColumnsHandlerBase(AlroniaDataGridViewWithFooter dgv, int sumationCaptionColumnIndex)
        {
            Grid = dgv;
            // The event is hooked in the constructor, so each handler created adds one more
            // subscription to the grid.
            Grid.UpdateSumRowValues += DataGridViewOnUpdateSumRowValues;

            ColumnIndex2Colors = new System.Collections.Generic.SortedList<int, CellColors>();
        }

        public void SetColumnColors(int columnIndex,
                                    System.Drawing.Color upColor,
                                    System.Drawing.Color downColor,
                                    System.Drawing.Color @default)
        {
            ColumnIndex2Colors[columnIndex] = new CellColors { UpColor = upColor, DownColor = downColor, DefaultColor = @default };
        }

        /// <summary>
        /// Holds three colors for a column: one for up, one for down and one default.
        /// </summary>
        protected struct CellColors
        {
            public System.Drawing.Color UpColor;
            public System.Drawing.Color DownColor;
            public System.Drawing.Color DefaultColor;
        }
    }
}
