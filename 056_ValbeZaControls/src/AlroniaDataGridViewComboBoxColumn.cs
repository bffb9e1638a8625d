using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Combo box column whose cells edit through <see cref="AlroniaDataGridViewComboBoxEditingControl"/>.
    /// </summary>
    public class AlroniaDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
    {
        public AlroniaDataGridViewComboBoxColumn()
        {
            this.CellTemplate = new AlroniaDataGridViewComboBoxCell();
            this.AutomaticContentWidth = true;
        }

        /// <summary>
        /// The drop-down list widens to its widest item.
        /// </summary>
        [DefaultValue(true)]
        public bool AutomaticContentWidth { get; set; }

        public override object Clone()
        {
            var column = (AlroniaDataGridViewComboBoxColumn)base.Clone();
            column.AutomaticContentWidth = this.AutomaticContentWidth;
            return column;
        }
    }
}
