/*
 * Shows per-row double or Money values in a grid with a footer, keeping a running total in the
 * footer row for each summed column. The base class turns the footer on, writes the total caption
 * into one footer column and holds optional up, down and zero colours per column. Each cell's raw
 * value lives in its Tag, while its displayed value comes from a formatter supplied by the caller.
 * Setting or removing a row value adjusts the footer by subtracting the old Tag and adding the new
 * value, so totals are kept without rescanning rows. The Money variant can also convert a footer
 * total to another currency.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler;
using ValbeZa.TradingGui.Properties;


namespace ValbeZa.TradingGui
{
    internal class SummationColumnsHandlerBase
    {
        protected readonly AlroniaDataGridViewWithFooter Grid;
        /// <summary>
        /// Columns absent from this list keep whatever colours they already have; lookup is by
        /// column index.
        /// </summary>
        protected readonly SortedList<int, CellColors> ColumnIndex2Colors =
            new SortedList<int, CellColors>();

        protected SummationColumnsHandlerBase(AlroniaDataGridViewWithFooter dgv, int sumationCaptionColumnIndex)
        {
            Grid = dgv;
            Grid.FooterRowVisible = true;
            // If the caption column were also a summed column, its footer caption would be
            // overwritten by a formatted total.
            Grid.FooterRow.Cells[sumationCaptionColumnIndex].Value = Resources.TradingGUI_TotalRowName;
        }

        public void SetColumnColors(int columnIndex, Color upColor, Color downColor, Color @default)
        {
            ColumnIndex2Colors[columnIndex] = new CellColors
            {
                DefaultColor = @default,
                DownColor = downColor,
                UpColor = upColor,
            };
        }

        protected struct CellColors
        {
            public Color UpColor;
            public Color DownColor;
            public Color DefaultColor;
        }
    }

    internal class SummationColumnsHandler : SummationColumnsHandlerBase
    {
        /// <summary>
        /// The row argument is the owning row when SetCellValue is used, but RemoveCellValue and
        /// Clear pass null for the footer, so an implementation must accept a null row.
        /// </summary>
        public delegate object ValueFormatterDelegate(double value, DataGridViewRow row, int columnIndex);

        private readonly ValueFormatterDelegate _formatter;

        public SummationColumnsHandler(AlroniaDataGridViewWithFooter dgv, int sumationCaptionColumnIndex,
            ValueFormatterDelegate formatter)
            : base(dgv, sumationCaptionColumnIndex)
        {
            _formatter = formatter;
        }

        public void SetCellValue(DataGridViewRow row, int columnIndex, double value, bool updateTotalCell = true)
        {
            DataGridViewCell dgvCell = row.Cells[columnIndex];
            DataGridViewCell totalCell = Grid.FooterRow.Cells[columnIndex];

            // Example: a footer Tag of 10, an old row Tag of 3 and a new value of 5 give 10 - 3 +
            // 5 = 12. A null Tag counts as zero, so a row's first value simply adds.
            double total = (totalCell.Tag == null? 0.0: (double) totalCell.Tag)
                - (dgvCell.Tag == null? 0.0: (double) dgvCell.Tag)
                + value;

            SetCellValue(row, dgvCell, value);
            // With false, the footer is left as it is and does not reflect this change.
            if (updateTotalCell)
                SetCellValue(row, totalCell, total);
        }

        private void SetCellValue(DataGridViewRow row, DataGridViewCell cell, double value)
        {
            // Tag keeps the raw number because Value holds whatever object the formatter returns,
            // which the totals cannot read back.
            cell.Value = _formatter(value, row, cell.ColumnIndex);
            cell.Tag = value;

            CellColors colors;
            if (!ColumnIndex2Colors.TryGetValue(cell.ColumnIndex, out colors))
                return;

            Color color;
            // Positive values use UpColor, negative values DownColor and exactly zero
            // DefaultColor. The selection colour is set the same way so the sign stays visible
            // when a row is selected.
            if (value > 0)
            {
                color = colors.UpColor;
            }
            else if (value < 0)
            {
                color = colors.DownColor;
            }
            else
            {
                color = colors.DefaultColor;
            }

            cell.Style.ForeColor = color;
            cell.Style.SelectionForeColor = color;
        }

        public void RemoveCellValue(DataGridViewRow row, int columnIndex, bool updateTotalCell = true)
        {
            DataGridViewCell dgvCell = row.Cells[columnIndex];
            DataGridViewCell totalCell = Grid.FooterRow.Cells[columnIndex];

            // The row's old Tag is taken out of the total; for example, a footer of 12 minus a row
            // value of 5 leaves 7.
            double total = (totalCell.Tag == null? 0.0: (double) totalCell.Tag)
                - (dgvCell.Tag == null? 0.0: (double) dgvCell.Tag);

            dgvCell.Value = null;
            // Tag is zeroed rather than nulled, so a later SetCellValue subtracts nothing for this
            // row.
            dgvCell.Tag = 0.0;
            if (updateTotalCell)
            {
                totalCell.Value = _formatter(total, null, columnIndex);
                totalCell.Tag = total;
            }
        }

        public void Clear(int columnIndex)
        {
            // Only the footer total is reset; row cells keep their Tags.
            DataGridViewCell dgvCell = Grid.FooterRow.Cells[columnIndex];
            dgvCell.Value = _formatter(0.0, null, columnIndex);
            dgvCell.Tag = 0.0;
        }
    }

    internal class MoneySummationColumnsHandler : SummationColumnsHandlerBase
    {
        public delegate object MoneyFormatterDelegate(Money value, DataGridViewRow row, int columnIndex);

        private readonly MoneyFormatterDelegate _formatter;

        public MoneySummationColumnsHandler(AlroniaDataGridViewWithFooter dgv, int sumationCaptionColumnIndex,
            MoneyFormatterDelegate formatter)
            : base(dgv, sumationCaptionColumnIndex)
        {
            _formatter = formatter;
        }

        public void SetCellValue(DataGridViewRow row, int columnIndex, Money value, bool updateTotalCell = true)
        {
            DataGridViewCell dgvCell = row.Cells[columnIndex];
            DataGridViewCell totalCell = Grid.FooterRow.Cells[columnIndex];

            // Same arithmetic as the double variant, using Money operators; a null Tag becomes a
            // default Money.
            Money total = (totalCell.Tag == null? new Money(): (Money) totalCell.Tag)
                - (dgvCell.Tag == null? new Money(): (Money) dgvCell.Tag)
                + value;

            SetCellValue(row, dgvCell, value);
            if (updateTotalCell)
                SetCellValue(row, totalCell, total);
        }

        private void SetCellValue(DataGridViewRow row, DataGridViewCell cell, Money value)
        {
            cell.Value = _formatter(value, row, cell.ColumnIndex);
            cell.Tag = value;

            CellColors colors;
            if (!ColumnIndex2Colors.TryGetValue(cell.ColumnIndex, out colors))
                return;

            Color color;
            if (value.Amount > 0)
            {
                color = colors.UpColor;
            }
            else if (value.Amount < 0)
            {
                color = colors.DownColor;
            }
            else
            {
                color = colors.DefaultColor;
            }

            cell.Style.ForeColor = color;
            cell.Style.SelectionForeColor = color;
        }

        public void RemoveCellValue(DataGridViewRow row, int columnIndex, bool updateTotalCell = true)
        {
            DataGridViewCell dgvCell = row.Cells[columnIndex];
            DataGridViewCell totalCell = Grid.FooterRow.Cells[columnIndex];

            Money total = (totalCell.Tag == null? new Money(): (Money) totalCell.Tag)
                - (dgvCell.Tag == null? new Money(): (Money) dgvCell.Tag);

            dgvCell.Value = _formatter(new Money(), row, columnIndex);
            // Tag goes back to null, which later arithmetic treats as a default Money.
            dgvCell.Tag = null;

            if (updateTotalCell)
            {
                // assume that it's impossible to remove row with not 0 money column,
                // if yes then div by 0-currency exception may happen here
                totalCell.Value = total;
                totalCell.Tag = total;
            }
        }

        public void Clear(int columnIndex)
        {
            DataGridViewCell dgvCell = Grid.FooterRow.Cells[columnIndex];
            dgvCell.Value = _formatter(new Money(), null, columnIndex);
            // Keeps the footer's currency while zeroing its amount; if there is no Tag yet,
            // nothing is stored.
            if (dgvCell.Tag != null)
            {
                // no matter that row === null for total call formatting 
                dgvCell.Tag = new Money(((Money) dgvCell.Tag).Currency);
            }
        }

        public void ChangeTotalCurrency(int columnIndex, Currencies currency)
        {
            DataGridViewCell totalCell = Grid.FooterRow.Cells[columnIndex];

            // With no total yet, a zero total is started in the new currency; otherwise the stored
            // total is converted with ConvertToCurrency.
            Money total = totalCell.Tag == null
                ? new Money(currency)
                : ((Money) totalCell.Tag).ConvertToCurrency(currency);

            // A null row sends the footer through the same formatting and colouring path as row
            // cells.
            SetCellValue(null, totalCell, total);
        }
    }
}
