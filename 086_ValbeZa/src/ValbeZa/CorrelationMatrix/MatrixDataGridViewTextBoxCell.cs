/*
 * The cell type that MatrixDataGridViewTextBoxColumn uses as its template.
 */
using System.Windows.Forms;

namespace ValbeZa.CorrelationMatrix
{
    public class MatrixDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        public MatrixDataGridViewTextBoxCell()
        {
        }
    }
}
