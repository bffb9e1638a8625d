using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Combo box cell whose value is a time frame display string, edited through a hosted time
    /// frame editor instead of a plain list.
    /// </summary>
    public class DataGridViewTimeFrameCell : ValbeZa.Controls.AlroniaDataGridViewComboBoxCell
    {
        #region Overrides

        public override Type ValueType
        {
            get { return typeof(string); }
        }
                
        public override Type FormattedValueType
        {
            get { return typeof(string); }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewTimeFrameEditingControl); }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A null, empty or non-string value shows the select prompt rather than a blank cell.
            if (string.IsNullOrEmpty(value as string))
                return Strings.PleaseSelect;
            else
                return value as string;
        }

        private static object ConvertValue(object value)
        {
            return null;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Hands the edited text back unchanged, so the stored value is the display string and
            // not an ITimeFrame.
            return formattedValue;
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// Sets the value of the current cell.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The editing control may not be the time frame editor, and the value may not be an
            // ITimeFrame; in either case nothing is pushed into the editor.
            DataGridViewTimeFrameEditingControl timeFrameHost = this.DataGridView.EditingControl as DataGridViewTimeFrameEditingControl;
            ITimeFrame timeFrame = this.Value as ITimeFrame;

            if (timeFrameHost != null && timeFrame != null)
                timeFrameHost.SetTimeFrame(timeFrame);
        }

        #endregion
    }
}
