/*
 * A text box column whose cell template is set to a MatrixDataGridViewTextBoxCell in its
 * constructor; the CellTemplate override only hides that property from designer serialization and
 * from the property grid.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.CorrelationMatrix
{
    public class MatrixDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public MatrixDataGridViewTextBoxColumn() => CellTemplate = new MatrixDataGridViewTextBoxCell();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set { base.CellTemplate = value; }
        }
    }
}
