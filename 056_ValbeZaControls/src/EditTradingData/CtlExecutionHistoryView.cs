using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// Edits an execution's time, price, quantity and commission; UpdateExecution writes them into the
    /// execution it was given.
    /// </summary>
    public class CtlExecutionHistoryView : UserControl
    {
        private readonly DateTimePicker dtpTime = new DateTimePicker { Name = "dtpTime", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        private readonly NumericUpDown nPrice = new NumericUpDown { Name = "nPrice", DecimalPlaces = 5, Maximum = decimal.MaxValue };
        private readonly NumericUpDown nQuantity = new NumericUpDown { Name = "nQuantity", Maximum = int.MaxValue };
        private readonly NumericUpDown nCommission = new NumericUpDown { Name = "nCommission", DecimalPlaces = 2, Maximum = decimal.MaxValue };
        private ExecutionHistory execution;

        public CtlExecutionHistoryView()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(table, "Time", dtpTime);
            AddRow(table, "Price", nPrice);
            AddRow(table, "Quantity", nQuantity);
            AddRow(table, "Commission", nCommission);
            Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel table, string label, Control editor)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true });
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(editor);
        }

        /// <summary>The execution shown; setting it loads its values into the editors.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExecutionHistory Execution
        {
            get { return execution; }
            set
            {
                execution = value;
                if (value == null)
                    return;
                if (value.LastChange >= dtpTime.MinDate)
                    dtpTime.Value = value.LastChange;
                nPrice.Value = (decimal)value.Price;
                nQuantity.Value = value.Quantity;
                nCommission.Value = (decimal)value.Commission;
            }
        }

        /// <summary>Writes the editors' values into the execution.</summary>
        public void UpdateExecution()
        {
            execution.LastChange = dtpTime.Value;
            execution.Price = (double)nPrice.Value;
            execution.Quantity = (int)nQuantity.Value;
            execution.Commission = (double)nCommission.Value;
        }
    }
}
