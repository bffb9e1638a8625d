using System;
using System.Globalization;
using System.Windows.Forms;
using ValbeZa.Controls.Properties;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A grid column of whole or decimal numbers kept between Minimum and Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn()
            : base(new DataGridViewNumericUpDownCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is DataGridViewNumericUpDownCell))
                    throw new InvalidCastException(Resources.DataGridViewNumericUpDownColumn_Value_provided_for_CellTemplate_must_be_of_type_DataGridViewNumericUpDownElements_DataGridViewNumericUpDownCell_or_derive_from_it_);
                base.CellTemplate = value;
            }
        }

        private DataGridViewNumericUpDownCell Template
        {
            get
            {
                var template = (DataGridViewNumericUpDownCell)CellTemplate;
                if (template == null)
                    throw new InvalidOperationException(Resources.DataGridViewNumericUpDownColumn_Operation_cannot_be_completed_because_this_DataGridViewColumn_does_not_have_a_CellTemplate_);
                return template;
            }
        }

        public decimal Minimum
        {
            get { return Template.Minimum; }
            set { Template.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return Template.Maximum; }
            set { Template.Maximum = value; }
        }
    }

    /// <summary>
    /// A number cell: the typed text is parsed and brought into the cell's range.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        public decimal Minimum { get; set; }

        public decimal Maximum { get; set; } = 100m;

        public override Type ValueType
        {
            get { return base.ValueType ?? typeof(int); }
        }

        public override object Clone()
        {
            var cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            return cell;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            decimal number;
            if (!decimal.TryParse(Convert.ToString(formattedValue), NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                number = Minimum;
            number = Math.Max(Minimum, Math.Min(Maximum, number));
            return Convert.ChangeType(number, ValueType, CultureInfo.InvariantCulture);
        }
    }
}
