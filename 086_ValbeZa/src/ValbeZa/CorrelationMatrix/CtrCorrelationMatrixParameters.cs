/*
 * Edits the inputs of a correlation matrix in two panes that the Parameters and Instruments radio
 * buttons switch between. One pane holds the period, template, data range, correlation range, font
 * size and minimum period; the other is a CtrChartGroupInstruments that offers the instrument
 * lists. HistoryRequest turns the range controls into a DatafeedHistoryRequest, and its setter
 * uses ApplyHistoryRequest to turn a request back into radio and picker states.
 * InitializeComponent must run before anything touches the child controls, because it creates all
 * of them.
 */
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
        public const string FromTemplate = "<From Template>";
        /// <summary>
        /// Starting value of barsBackUpDown.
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
        /// <summary>
        /// Created in InitializeComponent; AllowEmptyList and SelectedList forward to it, so they
        /// work only after the constructor has run.
        /// </summary>
        private CtrChartGroupInstruments instrumentsControl;

        public bool AllowEmptyList
        {
            get => instrumentsControl.AllowEmptyList;
            set { instrumentsControl.AllowEmptyList = value; }
        }

        public IInstrumentsList SelectedList => instrumentsControl.GetSelectedList();

        public int SelectedPerid
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Builds a time frame from the combo box's periodicity with a second argument of 1.
        /// </summary>
        private ITimeFrame GetSelectedPeriod() => new TimeFrame(periodComboBox.Periodicity, 1);

        private void SetSelectedPeriod(ITimeFrame period)
        {
        }

        public DatafeedHistoryRequest HistoryRequest
        {
            get
            {
                // From starts at midnight of its day, and To is pushed to the last millisecond of
                // its day so the whole last day is included: a To of day D 14:20 becomes D
                // 23:59:59.999.
                DateTime from = fromDatePicker.Value.Date;
                DateTime to = toDatePicker.Value.Date + new TimeSpan(0, 23, 59, 59, 999);

                int barsBackCount = (int)barsBackUpDown.Value;

                // Max-data mode sends a default From date, meaning no lower bound, and no bar count;
                // bars-back mode a default From date with the count; a date range no count.
                if (maxDataRadioButton.Checked)
                {
                    from = default(DateTime);
                    barsBackCount = 0;
                }
                else if (barsBackRadioButton.Checked)
                    from = default(DateTime);
                else
                    barsBackCount = 0;

                ITimeFrame period = GetSelectedPeriod();

                DatafeedHistoryRequest historyRequest =
                new DatafeedHistoryRequest(from, to, barsBackCount, period);
                return historyRequest;
            }
            set
            {
                // ApplyHistoryRequest sets the radio buttons and barsCountUpDown, but the getter
                // reads barsBackUpDown, so in bars-back mode the count is copied there as well.
                ApplyHistoryRequest(value);

                if (barsBackRadioButton.Checked)
                    barsBackUpDown.Value = value.BarsCount;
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

        /// <summary>
        /// Both radio handlers call this, so each pane's visibility follows its own button.
        /// </summary>
        private void UpdatePanelVisibility()
        {
            parametersPanel.Visible = parametersRadioButton.Checked;
            instrumentsControl.Visible = instrumentsRadioButton.Checked;
        }

        /// <summary>
        /// Picks a mode from the shape of the request: null or all-default gives max data, a year-1
        /// From with a positive count gives bars back, and anything else gives a date range. In the
        /// first two modes both pickers are reset to today's midnight and only the radio buttons
        /// carry the choice.
        /// </summary>
        private void ApplyHistoryRequest(DatafeedHistoryRequest request)
        {
            DateTime current = DateTime.Now;

            DateTime defaultFromDate = new DateTime(current.Year, current.Month, current.Day);
            DateTime defaultToDate = new DateTime(current.Year, current.Month, current.Day);

            // && binds tighter than ||, so this reads as null, or both dates default with no
            // positive count.
            if (request == null || request.FromDate == default(DateTime) && request.ToDate == default(DateTime) && request.BarsCount <= 0)
            {
                maxDataRadioButton.Checked = true;
                fromDatePicker.Value = defaultFromDate;
                toDatePicker.Value = defaultToDate;

                barsBackRadioButton.Checked = false;
                barsCountUpDown.Value = 0;
                return;
            }

            // A year of 1 matches default(DateTime). A request with a default From, a set To and
            // no count falls through to the date-range branch, where From is clamped to MinDate.
            if (request.FromDate.Year == 1 && request.BarsCount > 0)
            {
                maxDataRadioButton.Checked = false;
                fromDatePicker.Value = defaultFromDate;
                toDatePicker.Value = defaultToDate;

                barsBackRadioButton.Checked = true;
                barsCountUpDown.Value = (decimal)request.BarsCount;
                return;
            }
            maxDataRadioButton.Checked = false;

            DateTime fromDate = request.FromDate;
            // Keeps the stored dates within the pickers' MinDate to MaxDate range.
            fromDatePicker.Value = fromDate >= fromDatePicker.MinDate ? fromDate : fromDatePicker.MinDate;

            DateTime toDate = request.ToDate;
            toDatePicker.Value = toDate <= toDatePicker.MaxDate ? toDate : toDatePicker.MaxDate;

            barsBackRadioButton.Checked = false;
            barsCountUpDown.Value = 0;
        }

        /// <summary>
        /// The instruments part offers the lists of <paramref name="symbolsList"/>.
        /// </summary>
        public CtrCorrelationMatrixParameters(ICore core, IEnumerable<IInstrumentsList> symbolsList)
        {
            // Runs first because the lines below use instrumentsControl, which it creates.
            InitializeComponent();

            pluginCore = core;
            instrumentsControl.Core = core;
            instrumentsControl.InstrumentsList = symbolsList;
            // Brings the panes in line with the initial radio state, where Parameters is checked,
            // so the parameters panel shows and the instruments control is hidden.
            UpdatePanelVisibility();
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
            UpdatePanelVisibility();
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
            UpdatePanelVisibility();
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
            // components owns toolTip, so disposing the container disposes it as well.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls laid out plainly: what to set (parameters or instruments) on top, then the period,
        /// template, range, font size and minimum period rows, or the instruments part.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new System.Windows.Forms.ToolTip(components);
            rangeToolTip = new AlroniaToolTip();
            periodToolTip = new AlroniaToolTip();
            parametersRadioButton = new NRadioButton { Name = "parametersRadioButton", Text = "Parameters", Checked = true, AutoSize = true };
            instrumentsRadioButton = new NRadioButton { Name = "instrumentsRadioButton", Text = "Instruments", AutoSize = true };
            periodComboBox = new PeriodicitiesComboBox { Name = "periodComboBox", Width = 150 };
            templateComboBox = new AlroniaComboBox { Name = "templateComboBox", Width = 150 };
            importButton = new NButton { Name = "importButton", Text = "Import...", AutoSize = true };
            exportButton = new NButton { Name = "exportButton", Text = "Export...", AutoSize = true };
            maxDataRadioButton = new AlroniaRadioButton { Name = "maxDataRadioButton", Text = "Max data", AutoSize = true };
            barsBackRadioButton = new AlroniaRadioButton { Name = "barsBackRadioButton", Text = "Bars back", AutoSize = true };
            barsBackUpDown = new NNumericUpDown { Name = "barsBackUpDown", Maximum = 1000000, Value = RecommendedBarsCount, Width = 80 };
            barsCountUpDown = new NNumericUpDown { Name = "barsCountUpDown", Maximum = 1000000, Width = 80 };
            fromDatePicker = new AlroniaDateTimePicker { Name = "fromDatePicker", Width = 110 };
            toDatePicker = new AlroniaDateTimePicker { Name = "toDatePicker", Width = 110 };
            rangeUpDown = new NNumericUpDown { Name = "rangeUpDown", Minimum = 2, Maximum = 5000, Value = 30, Width = 80 };
            fontSizeUpDown = new NNumericUpDown { Name = "fontSizeUpDown", Minimum = 6, Maximum = 30, Value = 9, Width = 80 };
            minPeriodUpDown = new NNumericUpDown { Name = "minPeriodUpDown", Minimum = 1, Maximum = 5000, Value = 1, Width = 80 };
            minPeriodLabel = new System.Windows.Forms.Label { Name = "minPeriodLabel", Text = "Min. period", AutoSize = true, Dock = DockStyle.Left };
            minPeriodPanel = new System.Windows.Forms.Panel { Name = "minPeriodPanel", Height = 26, Dock = DockStyle.Fill };
            minPeriodPanel.Controls.Add(minPeriodUpDown);
            minPeriodPanel.Controls.Add(minPeriodLabel);
            minPeriodUpDown.Dock = DockStyle.Left;

            var range = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            range.Controls.AddRange(new Control[] { maxDataRadioButton, barsBackRadioButton, barsBackUpDown, fromDatePicker, toDatePicker, barsCountUpDown });
            rangeGroupBox = new NGroupBox { Name = "rangeGroupBox", Text = "Range", Dock = DockStyle.Fill, Height = 90 };
            rangeGroupBox.Controls.Add(range);

            var template = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            template.Controls.AddRange(new Control[] { templateComboBox, importButton, exportButton });

            parametersLayoutPanel = new System.Windows.Forms.TableLayoutPanel { Name = "parametersLayoutPanel", Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            parametersLayoutPanel.Controls.Add(new System.Windows.Forms.Label { Text = "Period", AutoSize = true }, 0, 0);
            parametersLayoutPanel.Controls.Add(periodComboBox, 1, 0);
            parametersLayoutPanel.Controls.Add(new System.Windows.Forms.Label { Text = "Template", AutoSize = true }, 0, 1);
            parametersLayoutPanel.Controls.Add(template, 1, 1);
            parametersLayoutPanel.Controls.Add(rangeGroupBox, 0, 2);
            parametersLayoutPanel.SetColumnSpan(rangeGroupBox, 2);
            parametersLayoutPanel.Controls.Add(new System.Windows.Forms.Label { Text = "Correlation range", AutoSize = true }, 0, 3);
            parametersLayoutPanel.Controls.Add(rangeUpDown, 1, 3);
            parametersLayoutPanel.Controls.Add(new System.Windows.Forms.Label { Text = "Font size", AutoSize = true }, 0, 4);
            parametersLayoutPanel.Controls.Add(fontSizeUpDown, 1, 4);
            parametersLayoutPanel.Controls.Add(minPeriodPanel, 0, 5);
            parametersLayoutPanel.SetColumnSpan(minPeriodPanel, 2);

            parametersPanel = new System.Windows.Forms.Panel { Name = "parametersPanel", Dock = DockStyle.Fill };
            parametersPanel.Controls.Add(parametersLayoutPanel);
            instrumentsControl = new CtrChartGroupInstruments { Name = "instrumentsControl", Dock = DockStyle.Fill };

            var choice = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            choice.Controls.AddRange(new Control[] { parametersRadioButton, instrumentsRadioButton });

            parametersRadioButton.CheckedChanged += OnParametersCheckedChanged;
            instrumentsRadioButton.CheckedChanged += OnInstrumentsCheckedChanged;
            periodComboBox.SelectedIndexChanged += OnValueChanged;
            templateComboBox.SelectedIndexChanged += OnTemplateSelected;
            importButton.Click += OnImportClick;
            exportButton.Click += OnExportClick;
            fromDatePicker.ValueChanged += OnDateChanged;
            toDatePicker.ValueChanged += OnDateChanged;
            barsBackUpDown.ValueChanged += OnBarsBackChanged;

            Controls.Add(parametersPanel);
            Controls.Add(instrumentsControl);
            Controls.Add(choice);
            Name = "CtrCorrelationMatrixParameters";
            Size = new System.Drawing.Size(420, 330);
        }
    }
}
