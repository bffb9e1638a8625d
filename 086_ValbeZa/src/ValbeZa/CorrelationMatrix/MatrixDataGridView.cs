/*
 * A data grid for the matrix. CellSize applies one height to the row template and every row, and
 * one width to every column. The top-left header cell can show an image instead of its normal
 * content.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace ValbeZa.CorrelationMatrix
{
    public sealed class MatrixDataGridView : AlroniaDataGridView
    {
        private readonly HashSet<DataGridViewCell> markedCells;
        private Bitmap topLeftHeaderCellImage;

        public Bitmap TopLeftHeaderCellImage
        {
            get
            {
                return topLeftHeaderCellImage;
            }
            set
            {
                topLeftHeaderCellImage = value;
                // Repaints right away so the new image, or its removal, shows without waiting for
                // another redraw.
                Invalidate();
            }
        }

        public Size CellSize
        {
            // Width is read from the first column, or 0 with no columns, and relies on the setter
            // giving every column the same width.
            get { return new Size(Columns.Count > 0 ? Columns[0].Width : 0, RowTemplate.Height); }
            set
            {
                // The row template carries the height to rows added later; existing rows are
                // updated one by one below.
                RowTemplate.Height = value.Height;
                foreach (DataGridViewRow row in Rows)
                    row.Height = value.Height;
                foreach (DataGridViewColumn column in Columns)
                    column.Width = value.Width;
            }
        }

        public MatrixDataGridView()
        {
            markedCells = new HashSet<DataGridViewCell>();
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
        }

        /// <summary>
        /// The top-left header cell shows the image when one is set.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Row and column index -1 together mark the top-left header cell. Setting Handled
            // skips the default painting, so only the background and the image appear, with the
            // image drawn from the cell's corner at its own size rather than fitted to the cell.
            if (e.RowIndex == -1 && e.ColumnIndex == -1 && topLeftHeaderCellImage != null)
            {
                e.PaintBackground(e.CellBounds, false);
                e.Graphics.DrawImage(topLeftHeaderCellImage, e.CellBounds.Location);
                e.Handled = true;
                return;
            }
            base.OnCellPainting(e);
        }
    }
}
