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

        internal static object ConvertValue(object value)
        {
            // The stored display name, "Value Kind" or just "Kind" for a value of 1, back as its
            // time frame; anything else, such as the select prompt, gives null.
            string[] parts = (value as string ?? string.Empty).Split(' ');
            DatafeedHistoryPeriodicity periodicity;
            int periodicityValue = 1;
            if (parts.Length > 2 || (parts.Length == 2 && !int.TryParse(parts[0], out periodicityValue)) || !Enum.TryParse(parts[parts.Length - 1], out periodicity))
                return null;
            return new TimeFrame(periodicity, periodicityValue);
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
            // The editing control may not be the time frame editor, and the value may name no time
            // frame; in either case nothing is pushed into the editor.
            DataGridViewTimeFrameEditingControl timeFrameHost = this.DataGridView.EditingControl as DataGridViewTimeFrameEditingControl;
            ITimeFrame timeFrame = this.Value as ITimeFrame ?? ConvertValue(this.Value) as ITimeFrame;

            if (timeFrameHost != null && timeFrame != null)
                timeFrameHost.SetTimeFrame(timeFrame);
        }

        #endregion
    }
}
