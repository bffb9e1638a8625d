using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.OrderParameters
{
    /// <summary>
    /// The order's time in force: day, good till canceled, or good till the date and time given.
    /// </summary>
    public class CtlOrderExpiryParameters : UserControl
    {
        internal readonly RadioButton rbtnDay = new RadioButton { Text = "Day", Left = 8, Top = 4, Width = 160 };
        internal readonly RadioButton rbtnGtc = new RadioButton { Text = "Good till canceled", Left = 8, Top = 28, Width = 160 };
        internal readonly RadioButton rbtnGtd = new RadioButton { Text = "Good till date", Left = 8, Top = 52, Width = 110 };
        private readonly DateTimePicker _dtpGtd = new DateTimePicker { Left = 120, Top = 50, Width = 150, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Enabled = false };

        public CtlOrderExpiryParameters()
        {
            Height = 78;
            Width = 280;
            Controls.AddRange(new Control[] { rbtnDay, rbtnGtc, rbtnGtd, _dtpGtd });
            rbtnGtd.CheckedChanged += (s, e) => _dtpGtd.Enabled = rbtnGtd.Checked;
            rbtnDay.Checked = true;
        }

        public TimeInForce TimeInForce
        {
            get { return rbtnGtc.Checked ? TimeInForce.Gtc : rbtnGtd.Checked ? TimeInForce.Gtd : TimeInForce.Day; }
            set { (value == TimeInForce.Gtc ? rbtnGtc : value == TimeInForce.Gtd ? rbtnGtd : rbtnDay).Checked = true; }
        }

        public DateTime GtdTime
        {
            get { return _dtpGtd.Value; }
            set { _dtpGtd.Value = value < _dtpGtd.MinDate ? DateTime.Now : value; }
        }

        /// <summary>
        /// The expiry of an order that isn't a real one can't be changed.
        /// </summary>
        public void UpdateFromOrder(bool isOrderReadOnly)
        {
            Enabled = !isOrderReadOnly;
        }
    }
}
