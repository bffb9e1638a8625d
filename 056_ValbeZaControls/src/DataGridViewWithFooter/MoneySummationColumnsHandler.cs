/*
 * Keeps money amounts in grid cells and a running total for each column in the footer sum row.
 * Each cell's Tag holds the Money and its Value holds the formatted text. Every set or remove
 * moves the sum cell by the difference instead of adding up the column again, so cells must change
 * only through these methods for the total to stay right.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler;

namespace ValbeZa.Controls.DataGridViewWithFooter
{
    public partial class MoneySummationColumnsHandler : SummationColumnsHandlerBase
    {
        /// <summary>
        /// Turns a Money into the text shown in a cell.
        /// </summary>
        private readonly MoneyFormatterDelegate MoneyFormatter;

        public void SetCellValue(DataGridViewRow row, int columnIndex, Money value, bool updateTotalCell = true)
        {
            var cell = row.Cells[columnIndex];
            // Null when the cell held no Money, so nothing is subtracted from the total.
            var oldValue = cell.Tag as Money;

            cell.Tag = value;
            cell.Value = MoneyFormatter(value);

            // Without a sum row there is no total to update; a write to the sum row itself never
            // feeds back into the total.
            var totalRowIndex = Grid.HasSumRow ? Grid.SumRow.Index : -1;
            if (updateTotalCell && Grid.HasSumRow && row.Index != totalRowIndex)
                UpdateTotalValue(row, cell, oldValue, value);
        }

        private void UpdateTotalValue(DataGridViewRow row,
                                      DataGridViewCell cell,
                                      Money oldValue,
                                      Money newValue)
        {
            var totalCell = Grid.SumRow.Cells[cell.ColumnIndex];
            // Example: a total of 100, an old value of 30 and a new value of 50 give 100 - 30 + 50
            // = 120; an empty sum cell starts from Money.Zero.
            var total = totalCell.Tag as Money ?? Money.Zero;
            if (oldValue != null)
                total -= oldValue;
            total += newValue;
            totalCell.Tag = total;
            totalCell.Value = MoneyFormatter(total);
        }

        public void RemoveCellValue(DataGridViewRow row, int columnIndex, bool updateTotalCell = true)
        {
            var cell = row.Cells[columnIndex];
            var oldValue = cell.Tag as Money;

            // Cells without Money return early, so removing a value twice subtracts it only once.
            if (oldValue == null)
                return;

            cell.Tag = null;
            cell.Value = null;

            var totalRowIndex = Grid.HasSumRow ? Grid.SumRow.Index : -1;
            if (updateTotalCell && row.Index != totalRowIndex)
            {
                var totalCell = Grid.SumRow.Cells[columnIndex];
                var total = totalCell.Tag as Money ?? Money.Zero;
                total -= oldValue;
                totalCell.Tag = total;
                totalCell.Value = MoneyFormatter(total);
            }
        }

        public void Clear(int columnIndex)
        {
            // The sum row is cleared first, and its own index keeps it from adjusting a total; the
            // other rows are then cleared without touching the total.
            RemoveCellValue(Grid.SumRow, columnIndex);
            foreach (DataGridViewRow row in Grid.Rows)
                RemoveCellValue(row, columnIndex, false);
        }

        public void ChangeTotalCurrency(int columnIndex, Currencies currency)
        {
            var sumRow = Grid.SumRow;
            if (sumRow == null)
                return;

            var cell = sumRow.Cells[columnIndex];
            if (cell.Tag is Money value)
            {
                // The sum cell shows the converted amount, while its Tag keeps the unconverted
                // Money.
                var valueInBaseCurrency = value.ChangeCurrency(currency, Currencies.Euro);
                cell.Tag = value;
                cell.Value = MoneyFormatter(valueInBaseCurrency);
            }
        }
    }
}
