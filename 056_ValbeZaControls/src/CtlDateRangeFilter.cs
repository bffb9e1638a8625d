/*
 * Lets a user pick a date range, a preset period and a set of accounts, and reports each change
 * through the ApplyFilter event. The two date pickers, the period combo box, the account combo box
 * and the Apply button all feed OnApplyFilter, which raises ApplyFilter with this control as
 * sender. The Connect button raises ConnectToChart instead. SaveState copies the current values
 * into a DateRangeFilterState, and LoadState pushes one back while skipping any part left null,
 * empty or default. LoadState can only select a period that is already in the list, so the
 * constructor fills the list first and attaches the change handlers last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A simple DateTime range filter controller
    /// </summary>
    public class CtlDateRangeFilter : UserControl
    {
        /// <summary>
        /// Backing delegates for the three events below. The explicit add and remove accessors
        /// combine into and remove from these fields, and a null field means there is no
        /// subscriber.
        /// </summary>
        private EventHandler _applyFilter;
        private EventHandler _connectToChart;
        private EventHandler _toggleChartExpanded;
        private IContainer components;
        private AlroniaExpander expander;
        private NButton buttonApply;
        private NButton buttonConnectToChart;
        private AlroniaDateTimePicker dateTimePickerFrom;
        private AlroniaDateTimePicker dateTimePickerTo;
        private AlroniaComboBox comboBoxType;
        private FlowLayoutPanel flowLayoutPanel;
        private AccountsPopupComboBox comboBoxAccounts;
        private ToolTip toolTip;
        /// <summary>
        /// These three flags mirror the Visible state of the Connect button, the period combo and
        /// the account combo. Each setter only acts when the value changes, so the flags start true
        /// to match controls that are visible by default.
        /// </summary>
        private bool _allowConnectToChart = true;
        private bool _isFilterByTypeVisible = true;
        private bool _showAccounts = true;
        /// <summary>
        /// Custom period list. While it is null, FillFilterTypes uses the four built-in entries.
        /// </summary>
        private DateRangeFilterType[] _filterTypeItems;
        /// <summary>
        /// Holds the period last given to the FilterType setter. The getter falls back to it while
        /// the combo has no selected item.
        /// </summary>
        private DateRangeFilterType _filterType;

        /// <summary>
        /// The chart core
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICore Core
        {
            // Passes straight through to the account combo box, which holds the core.
            get { return comboBoxAccounts.Core; }
            set { comboBoxAccounts.Core = value; }
        }

        /// <summary>
        /// Start date of the filter
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime From
        {
            // Reads and writes only the picker's Value. LoadState also keeps UtcValue in step.
            get { return dateTimePickerFrom.Value; }
            set { dateTimePickerFrom.Value = value; }
        }

        ///<summary>
        ///The end date of the filter
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime To
        {
            get { return dateTimePickerTo.Value; }
            set { dateTimePickerTo.Value = value; }
        }

        /// <summary>
        /// Controls whether the "From" and "To" controls should display the date only
        /// </summary>
        public bool ShowDateOnly { get; set; } = true;

        /// <summary>
        /// Controls whether the ConnectToChart button is visible    
        /// </summary>
        public bool AllowConnectToChart // default is connect to chart enabled
        {
            get { return _allowConnectToChart; }
            // The chained assignment stores the flag and sets the button's Visible in one step.
            set { if (_allowConnectToChart != value) buttonConnectToChart.Visible = _allowConnectToChart = value; }
        }

        /// <summary>
        /// Controls whether the ChartComboBox is visible
        /// </summary>
        public bool IsFilterByTypeVisible // default is filter by type on
        {
            get { return _isFilterByTypeVisible; }
            set { if (_isFilterByTypeVisible != value) comboBoxType.Visible = _isFilterByTypeVisible = value; }
        }

        /// <summary>
        /// Define the filters, if no filters are passed the default filters defined in <see cref="DateRangeFilterType"/> (Last60Days, Last6Months, Last12Months, All)
        /// </summary>
        public DateRangeFilterType[] FilterTypeItems
        {
            get { return _filterTypeItems; }
            set
            {
                // Replacing the list rebuilds the combo items at once. An empty array gives an
                // empty list, because only null selects the built-in entries.
                _filterTypeItems = value;
                FillFilterTypes();
            }
        }

        /// <summary>
        /// Gets or set the selected Filter
        /// </summary>
        public DateRangeFilterType FilterType
        {
            // Reads the FilterTypeEntry kept in the selected item's Tag. With no selection, it
            // returns the value last set through this property.
            get { return (comboBoxType.SelectedNItem?.Tag as FilterTypeEntry)?.FilterType ?? _filterType; }
            set
            {
                // The fallback is stored before selecting, so the getter still returns this value
                // when it is missing from the list and nothing gets selected.
                _filterType = value;
                // A state with only FilterType set leaves accounts and dates alone, because
                // LoadState skips parts that are null, empty or default.
                LoadState(new DateRangeFilterState { FilterType = value });
            }
        }

        /// <summary>
        /// Gets the filtered accounts
        /// </summary>
        public IEnumerable<IAccount> CheckedAccounts => comboBoxAccounts.CheckedAccounts.ToArray();

        /// <summary>
        /// Controls whether this filter will show a accounts-combobox
        /// </summary>
        public bool ShowAccounts
        {
            get { return _showAccounts; }
            set { if (_showAccounts != value) comboBoxAccounts.Visible = _showAccounts = value; }
        }

        public event EventHandler ApplyFilter
        {
            // Subscribers are kept in _applyFilter, which OnApplyFilter invokes.
            add => _applyFilter = (EventHandler) Delegate.Combine(_applyFilter, value);
            remove => _applyFilter = (EventHandler) Delegate.Remove(_applyFilter, value);
        }

        public event EventHandler ConnectToChart
        {
            add => _connectToChart = (EventHandler) Delegate.Combine(_connectToChart, value);
            remove => _connectToChart = (EventHandler) Delegate.Remove(_connectToChart, value);
        }

        public event EventHandler ToggleChartExpanded
        {
            add => _toggleChartExpanded = (EventHandler) Delegate.Combine(_toggleChartExpanded, value);
            remove => _toggleChartExpanded = (EventHandler) Delegate.Remove(_toggleChartExpanded, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtlDateRangeFilter" /> class.
        /// </summary>
        public CtlDateRangeFilter()
        {
            InitializeComponent();

            // LoadState looks the period up among the combo items and selects nothing when no item
            // matches, so the items must exist before any state is loaded.
            FillFilterTypes();

            // Loading the default state, today, before the handlers are attached keeps the defaults from
            // raising ApplyFilter during construction.
            LoadState(new DateRangeFilterState { FromDate = DateTime.Today, ToDate = DateTime.Today });

            // From here on, changing either date, the account checks or the period raises
            // ApplyFilter, as does the Apply button wired in InitializeComponent.
            dateTimePickerFrom.ValueUtcChanged += OnApplyFilter;
            dateTimePickerTo.ValueUtcChanged += OnApplyFilter;
            
            comboBoxAccounts.CheckedChanged += OnApplyFilter;

            comboBoxType.SelectedIndexChanged += OnApplyFilter;
        }

        /// <summary>
        /// Fills the period list from FilterTypeItems, or with the four built-in entries while it is null.
        /// </summary>
        private void FillFilterTypes()
        {
            // Clearing first makes a repeated call replace the entries rather than append to them.
            comboBoxType.Items.Clear();

            // Custom entries take their text from the period value's ToString, while the built-in
            // ones carry readable labels.
            var filterTypeItems = FilterTypeItems?.Select(filterType => new FilterTypeEntry(filterType.ToString(), filterType)).ToArray() ?? new[]
            {
                new FilterTypeEntry("Last 60 Days", DateRangeFilterType.Last60Days), new FilterTypeEntry("Last 6 Months", DateRangeFilterType.Last6Months),
                new FilterTypeEntry("Last 12 Months", DateRangeFilterType.Last12Months),
                new FilterTypeEntry("All", DateRangeFilterType.All)
            };

            // Each combo item keeps its FilterTypeEntry in Tag. The FilterType getter and
            // LoadState read it back to map a selection to a period.
            foreach (var filterTypeEntry in filterTypeItems)
                comboBoxType.Items.Add(new NListBoxItem { Text = filterTypeEntry.Text, Tag = filterTypeEntry });
        }

        /// <summary>
        /// Refresh the filter by Invoking the ApplyFilter event in this <see cref="CtlDateRangeFilter"/>
        /// </summary>
        public void RefreshFilter() => OnApplyFilter(null, null);

        /// <summary>
        /// Saves the state.
        /// </summary>
        public DateRangeFilterState SaveState()
        {
            // When no combo item is selected, the saved period falls back to the value last given
            // to FilterType.
            return new DateRangeFilterState
            {
                CheckedAccountIds = CheckedAccounts.Select(account => account.Id).ToArray(),
                FromDate = dateTimePickerFrom.Value,
                ToDate = dateTimePickerTo.Value,
                FilterType = FilterType
            };
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        /// <param name="state">State.</param>
        public void LoadState(DateRangeFilterState state)
        {
            // Accounts change only when the state lists at least one id; a null or empty list
            // leaves the current checks as they are. Unchecking first stops accounts missing from
            // the list from staying checked, and UpdateText refreshes the shown text.
            if (state.CheckedAccountIds != null && state.CheckedAccountIds.Any())
            {
                comboBoxAccounts.UncheckAll();

                comboBoxAccounts.CheckedAccountIds = state.CheckedAccountIds;

                comboBoxAccounts.UpdateText();
            }

            // default(DateTime) stands for "not set", so a state without dates keeps the pickers'
            // current values.
            if (state.FromDate != default(DateTime))
            {
                dateTimePickerFrom.Value = state.FromDate;
                // UtcValue is derived from Value. ToUniversalTime treats a Local or Unspecified
                // value as local time, so midnight at UTC+2 becomes 22:00 UTC on the previous day.
                dateTimePickerFrom.UtcValue = dateTimePickerFrom.Value.ToUniversalTime();
            }

            if (state.ToDate != default(DateTime))
            {
                dateTimePickerTo.Value = state.ToDate;
                dateTimePickerTo.UtcValue = dateTimePickerTo.Value.ToUniversalTime();
            }

            if (state.FilterType != null)
            {
                var filterType = state.FilterType;

                var filterTypeItem = comboBoxType.Items.Cast<NListBoxItem>()
                    .FirstOrDefault(p => (p.Tag as FilterTypeEntry)?.FilterType == filterType);

                // An unknown period leaves the current selection unchanged. This is the last step,
                // so the early return skips nothing else.
                if (filterTypeItem == null)
                    return;

                comboBoxType.AccessorForControl(() => comboBoxType.SelectedNItem = filterTypeItem);
            }
        }

        private void OnApplyFilter(object sender, System.EventArgs e)
        {
            // The incoming sender and arguments are dropped. Subscribers get this control and
            // EventArgs.Empty, whether the change came from a picker, a combo, the Apply button or
            // RefreshFilter.
            _applyFilter?.Invoke(this, System.EventArgs.Empty);
        }

        private void OnButtonMouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip text comes from the sender's Tag, so any control using this handler
            // needs a non-null Tag. Both buttons set one in InitializeComponent.
            toolTip.Show(((Control) sender).Tag.ToString(),
                (IWin32Window) ((Control) sender).Parent, e.Location.X, e.Location.Y);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so the tooltip is disposed along with it.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The expander holds the account combo and a flow panel with the pickers, the period combo
        /// and both buttons. The picker values set here are replaced by the constructor's LoadState
        /// with today.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CtlDateRangeFilter));

            expander = new AlroniaExpander();
            flowLayoutPanel = new FlowLayoutPanel();

            buttonApply = new NButton();
            buttonConnectToChart = new NButton();

            dateTimePickerFrom = new AlroniaDateTimePicker();
            dateTimePickerTo = new AlroniaDateTimePicker();
            comboBoxType = new AlroniaComboBox();
            comboBoxAccounts = new AccountsPopupComboBox();
            toolTip = new ToolTip(components);

            expander.SuspendLayout();
            flowLayoutPanel.SuspendLayout();

            ((ISupportInitialize) buttonApply).BeginInit();
            ((ISupportInitialize) buttonConnectToChart).BeginInit();
            ((ISupportInitialize) dateTimePickerFrom).BeginInit();
            ((ISupportInitialize) dateTimePickerTo).BeginInit();
            ((ISupportInitialize) comboBoxType).BeginInit();

            SuspendLayout();

            // 
            // expander1
            // 
            expander.AutoSize = true;

            expander.Controls.Add(flowLayoutPanel);
            expander.Controls.Add(comboBoxAccounts);
            expander.BackColor = System.Drawing.Color.DarkGray;
            expander.CollapseImage =
                ((System.Drawing.Image) (componentResourceManager.GetObject("expander1.CollapseImage")));
            expander.Dock = System.Windows.Forms.DockStyle.Fill;
            expander.ExpandImage =
                ((System.Drawing.Image) (componentResourceManager.GetObject("expander1.ExpandImage")));
            expander.Header = "S&&P 500 (USD)";
            expander.Location = new System.Drawing.Point(0, 0);
            expander.Margin = new System.Windows.Forms.Padding(0);
            expander.Name = "expander1";
            expander.Size = new System.Drawing.Size(363, 84);
            expander.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel.AutoSize = true;

            flowLayoutPanel.Controls.Add(dateTimePickerFrom);
            flowLayoutPanel.Controls.Add(dateTimePickerTo);
            flowLayoutPanel.Controls.Add(comboBoxType);
            flowLayoutPanel.Controls.Add(buttonApply);
            flowLayoutPanel.Controls.Add(buttonConnectToChart);

            flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
            flowLayoutPanel.Location = new System.Drawing.Point(7, 35);
            flowLayoutPanel.Margin = new System.Windows.Forms.Padding(7, 2, 0, 0);
            flowLayoutPanel.Name = "flowLayoutPanel1";
            flowLayoutPanel.Size = new System.Drawing.Size(345, 46);
            flowLayoutPanel.TabIndex = 1;
            // 
            // buttonApply
            // 
            buttonApply.ButtonDisplayMode = Nevron.UI.WinForm.Controls.NButtonDisplayMode.ImageAndText;
            buttonApply.ImageAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            buttonApply.Location = new System.Drawing.Point(179, 4);
            buttonApply.Margin = new System.Windows.Forms.Padding(4, 4, 3, 2);
            buttonApply.Name = "buttonApply";
            buttonApply.Size = new System.Drawing.Size(75, 27);
            buttonApply.TabIndex = 3;
            buttonApply.Text = "A&pply";
            buttonApply.TextAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            buttonApply.Tooltip = toolTip;
            buttonApply.Click += OnApplyFilter;
            buttonApply.MouseMove += OnButtonMouseMove;
            buttonApply.Tag = "Applies the selected filters.";
            // 
            // buttonConnectToChart
            // 
            buttonConnectToChart.ButtonDisplayMode = Nevron.UI.WinForm.Controls.NButtonDisplayMode.ImageAndText;
            buttonConnectToChart.ImageAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            buttonConnectToChart.Location = new System.Drawing.Point(260, 4);
            buttonConnectToChart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 2);
            buttonConnectToChart.Name = "buttonConnectToChart";
            buttonConnectToChart.Size = new System.Drawing.Size(82, 27);
            buttonConnectToChart.TabIndex = 4;
            buttonConnectToChart.Text = "&Connect";
            buttonConnectToChart.TextAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            buttonConnectToChart.Tooltip = toolTip;
            buttonConnectToChart.Click += (sender, e) => _connectToChart?.Invoke(this, System.EventArgs.Empty);
            buttonConnectToChart.MouseMove += OnButtonMouseMove;
            buttonConnectToChart.Tag = "Connects the selected filters with the active chart.";
            // 
            // dateTimePickerFrom
            // 
            dateTimePickerFrom.CalendarMonthBackground = System.Drawing.Color.White;
            dateTimePickerFrom.ClientSizeString = "150,150";
            dateTimePickerFrom.DropDownCalendar.AlignControlRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            dateTimePickerFrom.DropDownCalendar.CalendarHeaderApperance = null;
            dateTimePickerFrom.DropDownCalendar.CalendarTodayFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerFrom.DropDownCalendar.CalendarTodayString = "Today";
            dateTimePickerFrom.DropDownCalendar.CalendarTodayStringVisible = false;
            dateTimePickerFrom.DropDownCalendar.DisplayRangeMax = new System.DateTime(((long) (0)));
            dateTimePickerFrom.DropDownCalendar.DisplayRangeMin = new System.DateTime(((long) (0)));
            dateTimePickerFrom.DropDownCalendar.FirstDayOfWeekIndex = 0;
            dateTimePickerFrom.DropDownCalendar.FocusRectangleColor = System.Drawing.Color.Black;
            dateTimePickerFrom.DropDownCalendar.HoliDaysApperance = null;
            dateTimePickerFrom.DropDownCalendar.MonthAutoShiftBackIndex = 0;
            dateTimePickerFrom.DropDownCalendar.MonthBorderColor = System.Drawing.Color.Black;
            dateTimePickerFrom.DropDownCalendar.MonthDayApperance = null;
            dateTimePickerFrom.DropDownCalendar.MonthDayApperanceSelected = null;
            dateTimePickerFrom.DropDownCalendar.MonthDayDateMarkers = null;
            dateTimePickerFrom.DropDownCalendar.MonthDaysFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerFrom.DropDownCalendar.MonthGridLinesWidth = 1;
            dateTimePickerFrom.DropDownCalendar.MonthHeaderApperance = null;
            dateTimePickerFrom.DropDownCalendar.MonthHeaderBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (228)))), ((int) (((byte) (233)))));
            dateTimePickerFrom.DropDownCalendar.MonthHeaderBackMouseOverColor = System.Drawing.Color.FromArgb(((int) (((byte) (174)))), ((int) (((byte) (210)))), ((int) (((byte) (255)))));
            dateTimePickerFrom.DropDownCalendar.MonthHeaderFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerFrom.DropDownCalendar.MonthHeaderForeColor = System.Drawing.Color.Black;
            dateTimePickerFrom.DropDownCalendar.MonthHeaderForeColorMouseOver = System.Drawing.Color.Black;
            dateTimePickerFrom.DropDownCalendar.MonthHeaderTextAlignment = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleCenter;
            dateTimePickerFrom.DropDownCalendar.MonthHeaderTextString = "{0} [A]";
            dateTimePickerFrom.DropDownCalendar.MonthHeaderTextStringDateFormat = "yy MMM MM/dd/yyyy";
            dateTimePickerFrom.DropDownCalendar.MonthHeaderYearlyDateFormat = "[MMMM]";
            dateTimePickerFrom.DropDownCalendar.MonthHoveredBorderColor = System.Drawing.Color.DarkBlue;
            dateTimePickerFrom.DropDownCalendar.MonhtMultiSelect = true;
            dateTimePickerFrom.DropDownCalendar.ShowCalendarWeek = false;
            dateTimePickerFrom.DropDownCalendar.ShowFocusRectangle = false;
            dateTimePickerFrom.DropDownCalendar.ShowFocusRectangleAlways = true;
            dateTimePickerFrom.DropDownCalendar.ShowSelDays = false;
            dateTimePickerFrom.DropDownCalendar.ShowSelDaysAlways = false;
            dateTimePickerFrom.DropDownCalendar.ShowSelWeek = true;
            dateTimePickerFrom.DropDownCalendar.ShowTodayDay = true;
            dateTimePickerFrom.DropDownCalendar.ShowTodayDayAlways = true;
            dateTimePickerFrom.DropDownCalendar.ShowYearOverview = true;
            dateTimePickerFrom.DropDownCalendar.ShowYearOverviewColorFill = false;
            dateTimePickerFrom.DropDownCalendar.ShowYearOverviewColors = false;
            dateTimePickerFrom.DropDownCalendar.SingleDayNavigation = true;
            dateTimePickerFrom.DropDownCalendar.TodayDayApperance = null;
            dateTimePickerFrom.DropDownCalendar.TodayDayApperanceSelected = null;
            dateTimePickerFrom.DropDownCalendar.TodayDayBorderColor = System.Drawing.Color.Black;
            dateTimePickerFrom.DropDownCalendar.WeekDayNamesFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerFrom.DropDownCalendar.WeekDayNamesHeight = 20F;
            dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePickerFrom.HeaderFontBold = false;
            dateTimePickerFrom.Location = new System.Drawing.Point(3, 3);
            dateTimePickerFrom.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            dateTimePickerFrom.Name = "dateTimePickerFrom";
            dateTimePickerFrom.ShowDateOnly = true;
            dateTimePickerFrom.Size = new System.Drawing.Size(105, 26);
            dateTimePickerFrom.TabIndex = 0;
            dateTimePickerFrom.UtcValue = new System.DateTime(2020, 3, 1, 14, 33, 49, 563);
            dateTimePickerFrom.Value = new System.DateTime(2020, 3, 1, 14, 33, 49, 563);
            // 
            // dateTimePickerTo
            // 
            dateTimePickerTo.CalendarMonthBackground = System.Drawing.Color.White;
            dateTimePickerTo.ClientSizeString = "150,150";
            dateTimePickerTo.DropDownCalendar.AlignControlRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            dateTimePickerTo.DropDownCalendar.CalendarHeaderApperance = null;
            dateTimePickerTo.DropDownCalendar.CalendarTodayFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerTo.DropDownCalendar.CalendarTodayString = "Today";
            dateTimePickerTo.DropDownCalendar.CalendarTodayStringVisible = false;
            dateTimePickerTo.DropDownCalendar.DisplayRangeMax = new System.DateTime(((long) (0)));
            dateTimePickerTo.DropDownCalendar.DisplayRangeMin = new System.DateTime(((long) (0)));
            dateTimePickerTo.DropDownCalendar.FirstDayOfWeekIndex = 0;
            dateTimePickerTo.DropDownCalendar.FocusRectangleColor = System.Drawing.Color.Black;
            dateTimePickerTo.DropDownCalendar.HoliDaysApperance = null;
            dateTimePickerTo.DropDownCalendar.MonthAutoShiftBackIndex = 0;
            dateTimePickerTo.DropDownCalendar.MonthBorderColor = System.Drawing.Color.Black;
            dateTimePickerTo.DropDownCalendar.MonthDayApperance = null;
            dateTimePickerTo.DropDownCalendar.MonthDayApperanceSelected = null;
            dateTimePickerTo.DropDownCalendar.MonthDayDateMarkers = null;
            dateTimePickerTo.DropDownCalendar.MonthDaysFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerTo.DropDownCalendar.MonthGridLinesWidth = 1;
            dateTimePickerTo.DropDownCalendar.MonthHeaderApperance = null;
            dateTimePickerTo.DropDownCalendar.MonthHeaderBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (228)))), ((int) (((byte) (233)))));
            dateTimePickerTo.DropDownCalendar.MonthHeaderBackMouseOverColor = System.Drawing.Color.FromArgb(((int) (((byte) (174)))), ((int) (((byte) (210)))), ((int) (((byte) (255)))));
            dateTimePickerTo.DropDownCalendar.MonthHeaderFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerTo.DropDownCalendar.MonthHeaderForeColor = System.Drawing.Color.Black;
            dateTimePickerTo.DropDownCalendar.MonthHeaderForeColorMouseOver = System.Drawing.Color.Black;
            dateTimePickerTo.DropDownCalendar.MonthHeaderTextAlignment = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleCenter;
            dateTimePickerTo.DropDownCalendar.MonthHeaderTextString = "{0} [A]";
            dateTimePickerTo.DropDownCalendar.MonthHeaderTextStringDateFormat = "yy MMM MM/dd/yyyy";
            dateTimePickerTo.DropDownCalendar.MonthHeaderYearlyDateFormat = "[MMMM]";
            dateTimePickerTo.DropDownCalendar.MonthHoveredBorderColor = System.Drawing.Color.DarkBlue;
            dateTimePickerTo.DropDownCalendar.MonhtMultiSelect = true;
            dateTimePickerTo.DropDownCalendar.ShowCalendarWeek = false;
            dateTimePickerTo.DropDownCalendar.ShowFocusRectangle = false;
            dateTimePickerTo.DropDownCalendar.ShowFocusRectangleAlways = true;
            dateTimePickerTo.DropDownCalendar.ShowSelDays = false;
            dateTimePickerTo.DropDownCalendar.ShowSelDaysAlways = false;
            dateTimePickerTo.DropDownCalendar.ShowSelWeek = true;
            dateTimePickerTo.DropDownCalendar.ShowTodayDay = true;
            dateTimePickerTo.DropDownCalendar.ShowTodayDayAlways = true;
            dateTimePickerTo.DropDownCalendar.ShowYearOverview = true;
            dateTimePickerTo.DropDownCalendar.ShowYearOverviewColorFill = false;
            dateTimePickerTo.DropDownCalendar.ShowYearOverviewColors = false;
            dateTimePickerTo.DropDownCalendar.SingleDayNavigation = true;
            dateTimePickerTo.DropDownCalendar.TodayDayApperance = null;
            dateTimePickerTo.DropDownCalendar.TodayDayApperanceSelected = null;
            dateTimePickerTo.DropDownCalendar.TodayDayBorderColor = System.Drawing.Color.Black;
            dateTimePickerTo.DropDownCalendar.WeekDayNamesFont = new System.Drawing.Font("Segoe UI", 9F);
            dateTimePickerTo.DropDownCalendar.WeekDayNamesHeight = 20F;
            dateTimePickerTo.Enabled = true;
            dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePickerTo.HeaderFontBold = false;
            dateTimePickerTo.Location = new System.Drawing.Point(114, 3);
            dateTimePickerTo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            dateTimePickerTo.Name = "dateTimePickerTo";
            dateTimePickerTo.ShowDateOnly = true;
            dateTimePickerTo.Size = new System.Drawing.Size(105, 26);
            dateTimePickerTo.TabIndex = 1;
            dateTimePickerTo.UtcValue = new System.DateTime(2020, 3, 1, 14, 33, 49, 563);
            dateTimePickerTo.Value = new System.DateTime(2020, 3, 1, 14, 33, 49, 563);
            // 
            // flowLayoutPanel2
            // 
            comboBoxAccounts.AutoSize = true;
            comboBoxAccounts.CheckAllText = "All";
            comboBoxAccounts.CheckedAccounts = new System.Collections.Generic.List<ValbeZa.Plugins.IAccount>();
            comboBoxAccounts.CheckNoneText = "None";
            comboBoxAccounts.Dock = System.Windows.Forms.DockStyle.Left;
            comboBoxAccounts.Location = new System.Drawing.Point(7, 3);
            comboBoxAccounts.Margin = new System.Windows.Forms.Padding(7, 3, 0, 0);
            comboBoxAccounts.MinimumSize = new System.Drawing.Size(100, 0);
            comboBoxAccounts.Name = "flowLayoutPanel2";
            comboBoxAccounts.Size = new System.Drawing.Size(221, 29);
            comboBoxAccounts.TabIndex = 0;
            comboBoxAccounts.Text = "(All Accounts)";
            // Sets the default coloration
            comboBoxAccounts.SelectionColor = System.Drawing.Color.FromArgb(10, 36, 106);
            comboBoxAccounts.SelectedAccountTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            comboBoxAccounts.UnselectedAccountColor = System.Drawing.Color.FromArgb(255, 255, 255);
            comboBoxAccounts.UnselectedAccountTextColor = System.Drawing.Color.FromArgb(0, 0, 0);
            comboBoxAccounts.SelectorBackgroundColor = System.Drawing.Color.FromArgb(110, 99, 49);
            comboBoxAccounts.SelectorForegroundColor = System.Drawing.Color.FromArgb(0, 0, 0);
            comboBoxAccounts.HeaderIconColor = System.Drawing.Color.FromArgb(255, 255, 255);
            comboBoxAccounts.HeaderFontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // comboBoxType
            // 
            comboBoxType.BorderColor = System.Drawing.Color.Black;
            comboBoxType.FlatStyle = Nevron.UI.WinForm.Controls.NControlBorderStyle.NoBorder;
            comboBoxType.Location = new System.Drawing.Point(3, 36);
            comboBoxType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 2);
            comboBoxType.Name = "comboBoxType";
            comboBoxType.Size = new System.Drawing.Size(171, 26);
            comboBoxType.TabIndex = 2;
            // 
            // CtlDateRangeFilter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            
            Controls.Add(expander);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(0, 60);
            Name = "CtlDateRangeFilter";
            Size = new System.Drawing.Size(363, 84);
            
            expander.ResumeLayout(false);
            expander.PerformLayout();
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();

            ((ISupportInitialize) buttonApply).EndInit();
            ((ISupportInitialize) buttonConnectToChart).EndInit();
            ((ISupportInitialize) dateTimePickerFrom).EndInit();
            ((ISupportInitialize) dateTimePickerTo).EndInit();
            ((ISupportInitialize) comboBoxType).EndInit();
            
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// An entry of the filter type list with its display text
        /// </summary>
        private class FilterTypeEntry
        {
            private readonly string _text;
            private readonly DateRangeFilterType _filterType;

            public string Text => _text;

            public DateRangeFilterType FilterType => _filterType;

            public FilterTypeEntry(string text, DateRangeFilterType filterType)
            {
                _text = text;
                _filterType = filterType;
            }

            /// <summary>
            /// Equality is by value, on both text and period, so two entries built separately
            /// compare equal. GetHashCode uses the same two fields.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as FilterTypeEntry;
                return other != null && other._text == _text && Equals(other._filterType, _filterType);
            }

            public override int GetHashCode()
            {
                return (_text?.GetHashCode() ?? 0) ^ _filterType.GetHashCode();
            }

            public override string ToString()
            {
                // The text returned here is what the entry shows when displayed as plain text.
                return _text;
            }
        }
    }
}
