using System;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        public override Type EditType => typeof(AlroniaDataGridViewComboBoxEditingControl);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var comboBox = this.DataGridView?.EditingControl as ComboBox;
            if (comboBox == null || !(this.OwningColumn is AlroniaDataGridViewComboBoxColumn column) || !column.AutomaticContentWidth)
                return;

            int width = comboBox.Items.Cast<object>()
                .Select(item => TextRenderer.MeasureText(comboBox.GetItemText(item), comboBox.Font).Width)
                .DefaultIfEmpty(0)
                .Max() + SystemInformation.VerticalScrollBarWidth;
            comboBox.DropDownWidth = Math.Max(comboBox.Width, width);
        }
    }
}
