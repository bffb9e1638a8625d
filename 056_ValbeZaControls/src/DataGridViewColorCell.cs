/*
 * Supplies a combo-box cell whose value and formatted value are both Color. ToColor turns a Color,
 * a color name or nothing into a Color. It is used when formatting, painting and starting an edit,
 * so string values read as named colors. Painting hands the color's name to the base as the text
 * to draw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class DataGridViewColorCell : AlroniaDataGridViewComboBoxCell
    {
        public DataGridViewColorCell() : base() {
        }

        public override Type ValueType {
            get { return typeof(Color); }
        }

        public override Type FormattedValueType {
            get { return typeof(Color); }
        }

        public override Type EditType {
            get { return typeof(DataGridViewColorEditingControl); }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context) {
            // A non-null value is returned through ToColor; a null goes through ToColor, which gives
            // Color.Empty, and then the base.
            return value != null ? ToColor(value) : base.GetFormattedValue(ToColor(value), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        private static object ToColor(object value) {
            // "Red" gives Color.Red; null, "" or any non-string, non-Color value gives
            // Color.Empty.
            if (value is Color)
                return value;

            var name = value as string;
            return string.IsNullOrEmpty(name) ? Color.Empty : Color.FromName(name);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter) {
            return formattedValue;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue,
                                      string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {
            // The formatted value wins over the raw value, and the base gets no formatted value of
            // its own.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, ((Color)ToColor(formattedValue ?? value)).Name, null, errorText, cellStyle, advancedBorderStyle,
                       paintParts);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // The editing control receives a Color rather than a name.
            base.InitializeEditingControl(rowIndex, ToColor(initialFormattedValue), dataGridViewCellStyle);
        }
    }
}
