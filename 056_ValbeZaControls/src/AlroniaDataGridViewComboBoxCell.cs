using System;
using System.Drawing;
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

        /// <summary>
        /// Paints the cell showing the given text, in the given fore colour unless it is empty.
        /// </summary>
        protected void InternalPaint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            string text, Color foreColor, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, StyleColors style)
        {
            var textStyle = new DataGridViewCellStyle(cellStyle);
            if (!foreColor.IsEmpty)
                textStyle.ForeColor = foreColor;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, text, text, errorText, textStyle, advancedBorderStyle, paintParts);
        }
    }

    /// <summary>
    /// The look a cell is painted in.
    /// </summary>
    public enum StyleColors
    {
        Default,
        DropDownList
    }
}
