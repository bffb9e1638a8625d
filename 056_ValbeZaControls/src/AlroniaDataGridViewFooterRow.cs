/*
 * Draws a footer row under a grid's displayed rows. GetFooterRowRectangle finds the strip below
 * the last displayed row, and Paint walks the columns across that strip, styling and painting each
 * visible cell in turn. Before the first column's cell is painted, it receives the row count
 * passed in as sum, unless the cell holds a caption.
 */
#region Using

using System;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewFooterRow : DataGridViewRow
    {
        internal Rectangle GetFooterRowRectangle(ScrollBar hsb, ScrollBar vsb)
        {
            var overlap = vsb != null && vsb.Visible ? vsb.Width : 0;
            DataGridView grid = this.DataGridView;

            // X follows horizontal scrolling, and Y sits under the column headers plus all
            // displayed rows. For example, RowHeadersWidth 40, offset 10, visible columns 300 wide
            // and a visible 17-pixel vertical scrollbar give x 32 and width 279.
            return new Rectangle(
                grid.RowHeadersWidth - grid.HorizontalScrollingOffset + 2,
                grid.ColumnHeadersHeight + grid.Rows.GetRowsHeight(DataGridViewElementStates.Displayed),
                grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - 4 - overlap,
                this.Height);
        }

        public AlroniaDataGridViewFooterRow()
            : base()
        {
        }

        internal void Paint(PaintEventArgs e, int sum, ScrollBar hsb, ScrollBar vsb)
        {
            Rectangle rowRect = this.GetFooterRowRectangle(hsb, vsb);
            Rectangle cellRect = rowRect;

            foreach (DataGridViewColumn col in DataGridView.Columns)
            {
                // Width is set for every column, but X only advances for visible ones, so hidden
                // columns take no room in the strip.
                cellRect.Width = col.Width;
                if (col.Visible)
                {
                    // The colours go on the cell's own Style at every paint, so any style set on
                    // these cells elsewhere is overwritten here.
                    DataGridViewCellStyle style = this.Cells[col.HeaderCell.ColumnIndex].Style;
                    style.BackColor = Color.Gray;
                    style.SelectionBackColor = Color.WhiteSmoke;
                    style.SelectionForeColor = Color.Black;
                    style.ForeColor = Color.WhiteSmoke;

                    // aggregate and paint: the first column counts the rows unless a caption was put there; the
                    // other columns keep the totals their summation handlers put there.
                    var value = this.Cells[col.HeaderCell.ColumnIndex].Value as string;
                    int count;
                    // The count as text, so 12 becomes "12". A cell holding "Total" keeps it. A
                    // non-string value such as a boxed int reads as null through the cast but is
                    // not null in the cell, so it is kept too.
                    string aggregate = sum.ToString();
                    // Written only on change: a written value repaints the grid, which paints the footer again.
                    if (col.HeaderCell.ColumnIndex == 0 && (this.Cells[0].Value == null || value != null && (value.Length == 0 || int.TryParse(value, out count))) &&
                        !Equals(this.Cells[0].Value, aggregate))
                        this.Cells[0].Value = aggregate;

                    this.Cells[col.HeaderCell.ColumnIndex].PaintForcedWork(e.Graphics, cellRect, rowRect, this.Index);
                    cellRect.X += col.Width;
                }
            }
        }
    }
}
