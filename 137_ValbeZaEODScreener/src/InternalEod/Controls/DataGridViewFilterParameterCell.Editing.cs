using System;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    internal partial class DataGridViewFilterParameterCell
    {
        /// <summary>
        /// The grid's combo box while this cell is edited.
        /// </summary>
        protected DataGridViewComboBoxEditingControl EditingControl => DataGridView?.EditingControl as DataGridViewComboBoxEditingControl;

        /// <summary>
        /// The grid's cell style, whose back colour marks an unchanged parameter.
        /// </summary>
        private DataGridViewCellStyle DefaultCellStyle => DataGridView?.DefaultCellStyle ?? new DataGridViewCellStyle();

        private bool IsCellReadOnly(int index) => ReadOnly;
    }

    /// <summary>
    /// A filter parameter cell edited with a range slider: its value is the parameter's "from,to" range.
    /// </summary>
    internal sealed class DataGridViewRangeSliderCell : DataGridViewFilterParameterCell
    {
        public override Type EditType => typeof(AlroniaDataGridViewRangeSlider);

        public override Type ValueType => typeof(string);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            var slider = (AlroniaDataGridViewRangeSlider)DataGridView.EditingControl;
            slider.EditingControlFormattedValue = initialFormattedValue;
        }

        public override void DetachEditingControl()
        {
        }

        /// <summary>
        /// The range goes into the parameter as its value id.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            bool result = base.SetValue(rowIndex, value);
            if (result && _parameter != null)
                _parameter.ValueChanged = string.IsNullOrEmpty(value as string) ? null : (string)value;
            return result;
        }
    }
}
