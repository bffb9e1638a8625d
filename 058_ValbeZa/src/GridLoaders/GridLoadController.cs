using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LoadableData;
using LoadRequests;
using ValbeZa.FinancialCalendars;
using ValbeZa.FinancialCalendars.Properties;

namespace GridLoaders
{
    /// <summary>
    /// The calendar grids' toolbar: the period to load and the Load / Stop button of the selected grid.
    /// </summary>
    internal sealed class GridLoadController : Panel
    {
        private readonly ComboBox _periods = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Width = 160, Location = new Point(3, 4) };
        private readonly Button _load = new Button { Width = 90, Location = new Point(170, 3) };
        private IDataLoader _loader;

        public GridLoadController()
        {
            Dock = DockStyle.Top;
            Height = 30;
            _periods.Items.AddRange(Enum.GetValues(typeof(CalendarPeriodType)).Cast<CalendarPeriodType>().Where(p => p != CalendarPeriodType.Unknown).Cast<object>().ToArray());
            _periods.Format += (s, e) => e.Value = PeriodText((CalendarPeriodType)e.ListItem);
            PeriodType = CalendarPeriodType.Today;
            _load.Click += (s, e) => OnLoadClick();
            Controls.Add(_periods);
            Controls.Add(_load);
            UpdateButton();
        }

        public CalendarPeriodType PeriodType
        {
            get { return (CalendarPeriodType)_periods.SelectedItem; }
            set { _periods.SelectedItem = value; }
        }

        /// <summary>
        /// The grid the toolbar loads.
        /// </summary>
        public IDataLoader Loader
        {
            get { return _loader; }
            set
            {
                if (_loader != null)
                    _loader.LoadStateChanged -= OnLoadStateChanged;
                _loader = value;
                if (_loader != null)
                    _loader.LoadStateChanged += OnLoadStateChanged;
                UpdateButton();
            }
        }

        private void OnLoadClick()
        {
            if (_loader == null)
                return;
            if (_loader.IsLoading)
                _loader.CancelLoading();
            else
                _loader.LoadData(new LoadRequest(PeriodType));
        }

        private void OnLoadStateChanged(object sender, EventArgs e)
        {
            UpdateButton();
        }

        private void UpdateButton()
        {
            _load.Enabled = _loader != null;
            _load.Text = _loader != null && _loader.IsLoading ? Resources.Str_CtlCalendarToolBar_Stop : Resources.Str_CtlCalendarToolBar_Load;
        }

        private static string PeriodText(CalendarPeriodType period)
        {
            switch (period)
            {
                case CalendarPeriodType.TwoDaysAgo: return Resources.Str_EconomicCalendar_PeriodType_TwoDaysAgo;
                case CalendarPeriodType.Yesterday: return Resources.Str_FinancialCalendar_PeriodType_Yesterday;
                case CalendarPeriodType.Tomorrow: return Resources.Str_FinancialCalendar_PeriodType_Tomorrow;
                case CalendarPeriodType.TwoDaysAhead: return Resources.Str_FinancialCalendar_PeriodType_TwoDaysAhead;
                case CalendarPeriodType.ThisWeek: return Resources.Str_FinancialCalendar_PeriodType_ThisWeek;
                case CalendarPeriodType.NextWeek: return Resources.Str_FinancialCalendar_PeriodType_NextWeek;
                default: return Resources.Str_FinancialCalendar_PeriodType_Today;
            }
        }
    }
}
