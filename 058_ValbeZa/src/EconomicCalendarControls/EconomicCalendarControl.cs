/*
 * Shows an economic-release calendar in a read-only grid, loads it page by page from an HTTP
 * service, and lets the user set time alerts on upcoming releases. LoadData clears the table,
 * marks the request as current and starts a download. Each response reaches OnLoadCompleted, which
 * moves to the UI thread, adds one row per occurrence joined with its event, and then either asks
 * for the next page by cursor or ends loading. The current request is the shared token: a callback
 * whose request no longer matches it, after a cancel, a newer load or disposal, is dropped. A
 * currency filter on the table's default view narrows the rows shown, and the right-click menu
 * adds or removes alerts kept per data row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using GridLoading;
using LoadRequests;
using Settings;
using CalendarEvents;
using ValbeZa.FinancialCalendars;
using ValbeZa.FinancialCalendars.Properties;

namespace EconomicCalendarControls
{
    using ICore = ValbeZa.Plugins.ICore;

    internal sealed class EconomicCalendarControl : DataLoadingControl
    {
        #region Fields

        private readonly ICore core;
        private DataTable dataTable;
        /// <summary>
        /// The load in progress, or null. Callbacks compare their own request to it by reference,
        /// so replacing or clearing it makes late pages from an older load do nothing.
        /// </summary>
        private LoadRequest currentRequest;
        private HttpClientHelper httpClient;
        private Dictionary<string, string> eventLinks;
        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NContextMenu contextMenu;
        private NCommand disableAlertCommand;
        private NCommand createTimeAlertCommand;
        private string countriesFilter;
        /// <summary>
        /// Alerts created from this grid, keyed by DataRow instance. A reload adds new row
        /// instances, so entries for earlier rows match no row that is shown.
        /// </summary>
        private readonly Dictionary<DataRow, ITimeAlert> alerts = new Dictionary<DataRow, ITimeAlert>();

        /// <summary>
        /// The calendar service's address; set in the program's configuration (appSettings "FinancialCalendars.Host").
        /// </summary>
        internal static string Host = ConfigurationManager.AppSettings["FinancialCalendars.Host"] ?? "http://127.0.0.1:8095/";

        #endregion

        #region Constructors

        public EconomicCalendarControl(ICore core)
        {
            this.core = core;
            httpClient = new HttpClientHelper();
            // Must run before SetupControls, which binds and configures the grid and menu created
            // here.
            InitializeComponent();
            SetupControls();
        }

        #endregion

        #region Properties

        protected override AlroniaDataGridView DataGrid
        {
            get { return dataGridView; }
        }

        public override bool IsLoading
        {
            // True from LoadData until the last page is applied, or until CancelLoading or
            // disposal clears the request.
            get { return currentRequest != null; }
        }

        /// <summary>
        /// Currencies, joined by commas, whose releases the grid shows; null or empty shows all.
        /// </summary>
        public string CountriesFilter
        {
            get { return countriesFilter; }
            // Goes through UpdateData, which both stores the text and rebuilds the view's row
            // filter.
            set { UpdateData(value); }
        }

        /// <summary>
        /// The releases loaded, the filtered ones aside.
        /// </summary>
        public DataView Rows
        {
            get { return dataTable.DefaultView; }
        }

        #endregion

        #region Public Methods

        public override void CancelLoading()
        {
            // Only forgets the request. Rows added from earlier pages stay in the table, and a
            // download still in flight finishes but its result is thrown away.
            currentRequest = null;
            RaiseLoadStateChanged();
        }

        public override void LoadData(LoadRequest request)
        {
            currentRequest = request;
            // Cleared before the first page, so all pages of this load are added to an empty
            // table.
            dataTable.Rows.Clear();
            // Raised after currentRequest is set, so listeners already see IsLoading as true.
            RaiseLoadStateChanged();
            httpClient.BeginDownloadString(BuildRequestUri(request, null), null, OnLoadCompleted, request);
        }

        #endregion

        #region Private Methods

        private void LocalizeContextMenu()
        {
            createTimeAlertCommand.Properties.Text = Resources.Str_CtlFinancialCalendar_LocalizeContextMenu_CreateTimeAlert;
            disableAlertCommand.Properties.Text = "Disable alert";
        }

        private void InitializeFilters()
        {
            UpdateData(countriesFilter);
        }

        private Uri BuildRequestUri(LoadRequest request, string query)
        {
            // The invariant culture keeps both dates as yyyy-MM-dd whatever the user's culture is.
            var path = string.Format(CultureInfo.InvariantCulture, "events?from={0:yyyy-MM-dd}&to={1:yyyy-MM-dd}", request.From, request.To);
            if (!string.IsNullOrEmpty(query))
                path += "&cursor=" + Uri.EscapeDataString(query);
            // Resolved as a relative URI, so Host needs a trailing slash; without it "events"
            // replaces Host's last path segment instead of being added after it.
            return new Uri(new Uri(Host), path);
        }

        private void OnLoadCompleted(IAsyncResult result)
        {
            var request = (LoadRequest)result.AsyncState;
            EventsResponse response = null;
            try
            {
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<EventsResponse>(httpClient.EndDownloadString(result, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                // A network or JSON failure is logged and leaves response null. The apply step
                // then adds no rows, stops paging and leaves IsOnceLoaded false.
                core?.Log.InfoException("FinancialCalendars", ex);
            }
            Action apply = () =>
            {
                // Drops the page if the load was cancelled or replaced while it was downloading.
                if (request != currentRequest)
                    return;
                // Events are indexed by id, and the first is kept when the same id comes twice, so
                // ToDictionary cannot throw on duplicates.
                var events = (response?.Events ?? new List<EventData.EconomicEvent>()).GroupBy(e => e.EventId).ToDictionary(g => g.Key, g => g.First());
                foreach (var occurrence in response?.Occurrences ?? new List<EventOccurrences.EventOccurrence>())
                {
                    EventData.EconomicEvent economicEvent;
                    // An occurrence with no matching event still gets a row, with null currency,
                    // importance and name.
                    events.TryGetValue(occurrence.EventId, out economicEvent);
                    // Values follow the column order of CreateResultTable. The name prefers the
                    // translated text, then the long name, then the short name, and missing
                    // figures become DBNull so IsNull treats them as empty.
                    dataTable.Rows.Add(occurrence.OccurrenceTime?.LocalDateTime ?? (object)DBNull.Value, economicEvent?.Currency,
                        economicEvent?.Importance, economicEvent?.EventTranslated ?? economicEvent?.LongName ?? economicEvent?.ShortName,
                        (object)occurrence.Actual ?? DBNull.Value, (object)occurrence.Forecast ?? DBNull.Value,
                        (object)occurrence.Previous ?? DBNull.Value, occurrence.Unit, occurrence.EventId);
                }
                // A non-empty cursor means there are more pages. The same request object is passed
                // on, so it stays current and IsLoading stays true until the last page.
                if (response != null && !string.IsNullOrEmpty(response.NextPageCursor))
                {
                    httpClient.BeginDownloadString(BuildRequestUri(request, response.NextPageCursor), null, OnLoadCompleted, request);
                    return;
                }
                currentRequest = null;
                // With paging this reflects only the final response, so a failure on a later page
                // keeps the earlier rows but sets IsOnceLoaded to false.
                IsOnceLoaded = response != null;
                eventLinks = GetEventLinks();
                RaiseLoadStateChanged();
            };
            // The download callback may arrive on another thread. BeginInvoke needs a window
            // handle, so without one the step runs inline.
            if (IsHandleCreated)
                BeginInvoke(apply);
            else
                apply();
        }

        /// <summary>
        /// The column order here must match the order of values in OnLoadCompleted's Rows.Add.
        /// </summary>
        private DataTable CreateResultTable()
        {
            var table = new DataTable("EconomicCalendar");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Currency", typeof(string));
            table.Columns.Add("Importance", typeof(string));
            table.Columns.Add("Event", typeof(string));
            table.Columns.Add("Actual", typeof(decimal));
            table.Columns.Add("Forecast", typeof(decimal));
            table.Columns.Add("Previous", typeof(decimal));
            table.Columns.Add("Unit", typeof(string));
            table.Columns.Add("EventId", typeof(int));
            return table;
        }

        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only Actual cells in data rows are styled; header cells have a row index of -1.
            if (e.RowIndex < 0 || dataGridView.Columns[e.ColumnIndex].Name != "Actual")
                return;
            var row = ((DataRowView)dataGridView.Rows[e.RowIndex].DataBoundItem).Row;
            if (row.IsNull("Actual") || row.IsNull("Forecast"))
                return;
            // Actual at or above the forecast shows green and below shows red: 2.1 against 2.0 is
            // green, 1.9 is red. Rows missing either value keep the default colour.
            e.CellStyle.ForeColor = (decimal)row["Actual"] >= (decimal)row["Forecast"] ? Color.Green : Color.Red;
        }

        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // Right-clicking selects the row under the pointer before the menu shows, so the menu
            // handlers, which read the selection, act on that row.
            var hit = dataGridView.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0)
                return;
            dataGridView.ClearSelection();
            dataGridView.Rows[hit.RowIndex].Selected = true;
            contextMenu.Show(dataGridView, e.Location);
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            var row = SelectedRow();
            // With nothing selected the menu is cancelled.
            e.Cancel = row == null;
            // Alerts are offered only for rows whose time is later than the local clock, and only
            // when the core supplies an alert manager.
            createTimeAlertCommand.Enabled = row != null && core?.AlertManager != null && !row.IsNull("Time") && (DateTime)row["Time"] > DateTime.Now;
            // Disable is offered only for rows that got an alert through this control.
            disableAlertCommand.Enabled = row != null && alerts.ContainsKey(row);
        }

        private DataRow SelectedRow()
        {
            return dataGridView.SelectedRows.Count == 0 ? null : (dataGridView.SelectedRows[0].DataBoundItem as DataRowView)?.Row;
        }

        private void CreateTimeAlertCommand_Click(object sender, CommandEventArgs e)
        {
            var row = SelectedRow();
            if (row == null || row.IsNull("Time"))
                return;
            // The reason joins currency and event name, so "USD" and "Retail Sales" give "USD
            // Retail Sales".
            alerts[row] = core.AlertManager.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = (DateTime)row["Time"], Reason = row["Currency"] + " " + row["Event"], IsActive = true });
        }

        private void DisableAlertCommand_Click(object sender, CommandEventArgs e)
        {
            var row = SelectedRow();
            ITimeAlert alert;
            if (row != null && alerts.TryGetValue(row, out alert))
            {
                // The alert is removed from the manager and the local entry is dropped, so the row
                // can take a new alert.
                core.AlertManager.RemoveTimeAlert(alert);
                alerts.Remove(row);
            }
        }

        /// <summary>
        /// Each event's name and its id, for the time alerts' reasons.
        /// </summary>
        private Dictionary<string, string> GetEventLinks()
        {
            // Keys are event names; when two rows share a name, the later row's id replaces the
            // earlier one.
            var links = new Dictionary<string, string>();
            foreach (DataRow row in dataTable.Rows)
                if (!row.IsNull("Event"))
                    links[(string)row["Event"]] = row["EventId"].ToString();
            return links;
        }

        private void UpdateData(string countriesFilter = null)
        {
            this.countriesFilter = countriesFilter;
            // For " USD, eur,," this yields 'USD' and 'eur'. Empty entries are dropped, spaces are
            // trimmed, and single quotes are doubled so they stay valid inside RowFilter string
            // literals.
            var currencies = (countriesFilter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => "'" + c.Trim().Replace("'", "''") + "'").ToList();
            // Builds e.g. Currency IN ('USD','eur'). It only changes what the view shows, the
            // table keeps every row, and an empty list clears the filter.
            dataTable.DefaultView.RowFilter = currencies.Count == 0 ? "" : "Currency IN (" + string.Join(",", currencies) + ")";
        }

        protected override void RaiseLoadStateChanged()
        {
            base.RaiseLoadStateChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the request makes any download that finishes after disposal throw away
                // its result.
                currentRequest = null;
                components?.Dispose();
                dataGridView?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupControls()
        {
            dataTable = CreateResultTable();
            // Subscribed before the data source is set, so the first binding already adjusts the
            // columns.
            dataGridView.DataBindingComplete += (s, e) => UpdateColumns();
            // Binding to the default view lets UpdateData's row filter hide rows without removing
            // them.
            dataGridView.DataSource = dataTable.DefaultView;
            LocalizeContextMenu();
            // Needs dataTable, so it must come after CreateResultTable.
            InitializeFilters();
            AddControl(dataGridView);
        }

        private void InitializeComponent()
        {
            components = new Container();
            dataGridView = new AlroniaDataGridView();
            contextMenu = new NContextMenu();
            createTimeAlertCommand = new NCommand();
            disableAlertCommand = new NCommand();
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.CellFormatting += DataGridView_CellFormatting;
            dataGridView.MouseClick += DataGridView_MouseClick;
            contextMenu.Commands.Add(createTimeAlertCommand);
            contextMenu.Commands.Add(disableAlertCommand);
            contextMenu.Opening += ContextMenu_Opening;
            createTimeAlertCommand.Click += CreateTimeAlertCommand_Click;
            disableAlertCommand.Click += DisableAlertCommand_Click;
            Name = "EconomicCalendarControl";
            Size = new Size(800, 400);
        }

        private void AddControl(Control control)
        {
            SuspendLayout();
            Controls.Add(control);
            ResumeLayout(false);
        }

        private void UpdateColumns()
        {
            // DataBindingComplete can fire before the grid has generated its columns; until the
            // EventId column exists, nothing is adjusted.
            if (!dataGridView.Columns.Contains("EventId"))
                return;
            dataGridView.Columns["EventId"].Visible = false;
            // "g" shows short date plus short time in the current culture.
            dataGridView.Columns["Time"].DefaultCellStyle.Format = "g";
            // A weight of 300 against the default of 100 gives the event name about three times
            // the width share of the other columns.
            dataGridView.Columns["Event"].FillWeight = 300;
        }
        #endregion
    }
}
