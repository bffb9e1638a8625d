using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    /// <summary>
    /// Column of numbers of the given width; a format with "{0" is a composite format (e.g. "{0:0.00} %").
    /// With CausesFormat off the value is shown as it is.
    /// </summary>
    internal class DataGridViewDoubleColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewDoubleColumn() : this(80)
        {
        }

        public DataGridViewDoubleColumn(int width)
        {
            Width = width;
            CellTemplate = new DataGridViewDoubleCell();
        }

        public bool CausesFormat { get; set; } = true;

        internal class DataGridViewDoubleCell : DataGridViewTextBoxCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                var format = cellStyle.Format;
                if (value is IFormattable number && (OwningColumn as DataGridViewDoubleColumn)?.CausesFormat != false && !string.IsNullOrEmpty(format))
                    return format.Contains("{0") ? string.Format(cellStyle.FormatProvider ?? CultureInfo.CurrentCulture, format, number) : number.ToString(format, cellStyle.FormatProvider);
                return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Column of numbers painted green or red by the sign of the row's change (of its own value
    /// where the grid has no Change column).
    /// </summary>
    internal sealed class ColorDoubleColumn : DataGridViewDoubleColumn
    {
        public ColorDoubleColumn() : this(80)
        {
        }

        public ColorDoubleColumn(int width) : base(width)
        {
            CellTemplate = new ColorDoubleCell();
        }

        private sealed class ColorDoubleCell : DataGridViewDoubleCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                var change = DataGridView?.Columns.Contains("Change") == true && rowIndex >= 0 ? DataGridView.Rows[rowIndex].Cells["Change"].Value : value;
                if (change is double d && d != 0)
                    cellStyle.ForeColor = d > 0 ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }
    }
}
