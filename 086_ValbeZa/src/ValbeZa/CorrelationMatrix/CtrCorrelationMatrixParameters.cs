using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.CorrelationMatrix
{
    public class CtrCorrelationMatrixParameters : AlroniaBaseUserControl
    {
        /// <summary>
        /// Placeholder combo entry shown when the chart settings come from a template.
        /// </summary>
        public const string FromTemplate = "<From Template>";
        /// <summary>
        /// Suggested bar count for a history request; larger counts mean a longer load.
        /// </summary>
        public const int RecommendedBarsCount = 5000;

        private readonly ICore pluginCore;
        private IContainer components;
        private PeriodicitiesComboBox periodComboBox;
        private NButton importButton;
        private NButton exportButton;
        private AlroniaComboBox templateComboBox;
        private AlroniaDateTimePicker fromDatePicker;
        private AlroniaDateTimePicker toDatePicker;
        private NNumericUpDown barsBackUpDown;
        private AlroniaRadioButton maxDataRadioButton;
        private AlroniaRadioButton barsBackRadioButton;
        private NNumericUpDown barsCountUpDown;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel parametersLayoutPanel;
        private NNumericUpDown fontSizeUpDown;
        private System.Windows.Forms.Panel parametersPanel;
        private NGroupBox rangeGroupBox;
        private NNumericUpDown rangeUpDown;
        private AlroniaToolTip rangeToolTip;
        private AlroniaToolTip periodToolTip;
        private NRadioButton parametersRadioButton;
        private NRadioButton instrumentsRadioButton;
        private System.Windows.Forms.Panel minPeriodPanel;
        private NNumericUpDown minPeriodUpDown;
        private System.Windows.Forms.Label minPeriodLabel;
        private CtrChartGroupInstruments instrumentsControl;

        public bool AllowEmptyList
        {
            get => true;
            set { }
        }

        public IInstrumentsList SelectedList => null;

        public int SelectedPerid
        {
            get { return 0; }
            set { }
        }

        private ITimeFrame GetSelectedPeriod() => null;

        private void SetSelectedPeriod(ITimeFrame period)
        {
        }

        /// <summary>
        /// Builds the history request from the range controls and converts a request back into
        /// those controls.
        /// </summary>
        public DatafeedHistoryRequest HistoryRequest
        {
            get
            {
                DateTime from = fromDatePicker.Value.Date;
                // Extends the end date to the last millisecond of that day so the whole final day
                // is included. For example, a 5 March pick becomes 5 March 23:59:59.999.
                DateTime to = toDatePicker.Value.Date + new TimeSpan(0, 23, 59, 59, 999);

                int barsBackCount = (int)barsBackUpDown.Value;

                // Max-data mode sends a default From date, meaning no lower bound.
                if (maxDataRadioButton.Checked)
                    from = default(DateTime);
                else if (barsBackRadioButton.Checked)
                    barsBackCount = 0;

                BarsPeriod period = periodComboBox.SelectedPeriod.BarsPeriod;

                DatafeedHistoryRequest historyRequest =
                new DatafeedHistoryRequest(from, to, barsBackCount, period);
                return historyRequest;
            }
            set
            {
                ApplyHistoryRequest(value);

                // ApplyHistoryRequest fills barsCountUpDown, not barsBackUpDown, so the bars-back
                // box is copied here after the mode has been applied.
                if (barsBackRadioButton.Checked)
                    barsBackUpDown.Value = value.BarsBackCount;
            }
        }

        public string ChartTemplate
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        private void UpdateLayoutVisibility()
        {
        }

        private void UpdatePanelVisibility()
        {
        }

        /// <summary>
        /// Picks one of three modes from the request: max data, bars back or a date range.
        /// </summary>
        private void ApplyHistoryRequest(DatafeedHistoryRequest request)
        {
            DateTime current = DateTime.Now;

            // Both defaults are today at midnight, with the time part dropped.
            DateTime defaultFromDate = new DateTime(current.Year, current.Month, current.Day);
            DateTime defaultToDate = new DateTime(current.Year, current.Month, current.Day);

            // A null request, or one with no dates and no positive bar count, means max data. The
            // date pickers are reset to today.
            if (request == null || request.From == default(DateTime) && request.Until == default(DateTime) && request.BarsBackCount <= 0)
            {
                maxDataRadioButton.Checked = true;
                fromDatePicker.Value = defaultFromDate;
                toDatePicker.Value = defaultToDate;

                barsBackRadioButton.Checked = false;
                barsCountUpDown.Value = 0;
                return;
            }

            // A From year of 1 is the default date. With a positive bar count this means bars-back
            // mode.
            if (request.From.Year == 1 && request.BarsBackCount > 0)
            {
                maxDataRadioButton.Checked = false;
                fromDatePicker.Value = defaultFromDate;
                toDatePicker.Value = defaultToDate;

                barsBackRadioButton.Checked = true;
                barsCountUpDown.Value = (decimal)request.BarsBackCount;
                return;
            }
            maxDataRadioButton.Checked = false;

            DateTime fromDate = request.From;
            // DateTimePicker throws when Value falls outside MinDate..MaxDate, so both ends are
            // clamped to the picker bounds first.
            fromDatePicker.Value = fromDate >= fromDatePicker.MinDate ? fromDate : fromDatePicker.MinDate;

            DateTime toDate = request.Until;
            toDatePicker.Value = toDate <= toDatePicker.MaxDate ? toDate : toDatePicker.MaxDate;

            barsBackRadioButton.Checked = false;
            barsCountUpDown.Value = 0;
        }

        /// <summary>
        /// symbolsList is not used by the code shown here.
        /// </summary>
        public CtrCorrelationMatrixParameters(ICore core, IEnumerable<IInstrumentsList> symbolsList)
        {
            InitializeComponent();

            pluginCore = core;
        }

        protected override void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
        {
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
        }

        private void OnEditTemplate(object sender, EventArgs e)
        {
        }

        private void OnTemplateSelected(object sender, EventArgs e)
        {
        }

        private void OnInstrumentsCheckedChanged(object sender, EventArgs e)
        {
        }

        private void OnExportClick(object sender, EventArgs e)
        {
        }

        private void OnImportClick(object sender, EventArgs e)
        {
        }

        private void OnDateChanged(object sender, EventArgs e)
        {
        }

        private void OnParametersCheckedChanged(object sender, EventArgs e)
        {
        }

        private void OnBarsBackChanged(object sender, EventArgs e)
        {
        }

        private void UpdateToolTips()
        {
        }

        private void SetMaximumToolTip(NNumericUpDown upDown, System.Windows.Forms.ToolTip tip, bool clear = true)
        {
        }

        private void UpdateRangeToolTip(bool show = true)
        {
        }

        private void UpdatePeriodToolTip(bool show = true)
        {
        }

        private void AdjustDropDownWidth()
        {
        }

        private void UpdateButtons()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
