using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A grid cell that holds an instrument and shows its symbol.
    /// </summary>
    public class DataGridViewInstrumentBaseCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(IInstrument); }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            var instrument = value as IInstrument;
            return instrument != null ? instrument.Symbol : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
