using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls.Chart
{
    /// <summary>
    /// The chart's parameters: the time frame (periodicity and its value) and the days back of its history request.
    /// </summary>
    public class CtrChartParameters : UserControl
    {
        private DatafeedHistoryRequest _request;
        private readonly ComboBox _periodicity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly NumericUpDown _periodicityValue = new NumericUpDown { Minimum = 1, Maximum = 100000, Dock = DockStyle.Fill };
        private readonly NumericUpDown _daysBack = new NumericUpDown { Minimum = 1, Maximum = 36500, Dock = DockStyle.Fill };

        public CtrChartParameters()
        {
            _periodicity.Items.AddRange(PeriodicitiesComboBox.TimeBasedPeriodicityItems);
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.Controls.Add(new Label { Text = "Periodicity", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(_periodicity, 1, 0);
            table.Controls.Add(new Label { Text = "Value", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(_periodicityValue, 1, 1);
            table.Controls.Add(new Label { Text = "Days back", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(_daysBack, 1, 2);
            Controls.Add(table);
        }

        /// <summary>
        /// The request shown; read back, a copy of it with the time frame and days back as edited (null when none was
        /// given).
        /// </summary>
        public DatafeedHistoryRequest HistoryRequest
        {
            get
            {
                if (_request == null)
                    return null;
                var request = new DatafeedHistoryRequest(_request)
                {
                    TimeFrame = new TimeFrame((_periodicity.SelectedItem as PeriodicitiesComboBox.PeriodicityItem)?.Periodicity ?? _request.TimeFrame.Periodicity, (int)_periodicityValue.Value)
                };
                request.SetDaysBack((int)_daysBack.Value);
                return request;
            }
            set
            {
                _request = value;
                if (value?.TimeFrame == null)
                    return;
                _periodicity.SelectedItem = new PeriodicitiesComboBox.PeriodicityItem(value.TimeFrame.RootTimeFrame.Periodicity, string.Empty);
                _periodicityValue.Value = Math.Max(_periodicityValue.Minimum, Math.Min(_periodicityValue.Maximum, value.TimeFrame.PeriodicityValue));
                _daysBack.Value = Math.Max(_daysBack.Minimum, Math.Min(_daysBack.Maximum, value.DaysBack));
            }
        }
    }
}
