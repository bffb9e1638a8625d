using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace ValbeZa.CorrelationMatrix
{
    /// <summary>
    /// Grid that draws the correlation matrix, with an optional image in the top-left header cell.
    /// </summary>
    public sealed class MatrixDataGridView : AlroniaDataGridView
    {
        /// <summary>
        /// Set of marked cells. As a HashSet, the same cell is held only once.
        /// </summary>
        private readonly HashSet<DataGridViewCell> markedCells;
        private Bitmap topLeftHeaderCellImage;

        public Bitmap TopLeftHeaderCellImage
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Size CellSize
        {
            get { return Size.Empty; }
            set
            {
            }
        }

        public MatrixDataGridView()
        {
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
        }
    }
}
