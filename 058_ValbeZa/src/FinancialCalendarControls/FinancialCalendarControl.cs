/*
 * Shows company earnings in a read-only grid, loaded page by page from the same service host as
 * the economic calendar, with time alerts on upcoming report dates. LoadData clears the table and
 * starts a request. OnLoadCompleted moves to the UI thread, hands each response to
 * TableFormatter.FillTable, and follows the earnings page cursor until none is left. The current
 * request is the token that lets stale or cancelled callbacks be ignored. A right-click stores a
 * TrueeventEx in the clicked grid row's Tag, and the menu handlers read the release time and alert
 * reason from it, with alerts kept per grid row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.FinancialCalendars;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using GridLoading;
using LoadRequests;
using Settings;
using EconomicCalendar;
using EconomicCalendarControls;
using ValbeZa.FinancialCalendars.Properties;

namespace FinancialCalendarControls
{
    using ICore = ValbeZa.Plugins.ICore;

    internal sealed class FinancialCalendarControl : DataLoadingControl
    {
        #region Fields

        private readonly ICore core;
        private HttpClientHelper httpClient;
        private Dictionary<string, string> eventLinks;
        private LoadRequest currentRequest;
        private DataTable dataTable;
        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NContextMenu contextMenu;
        private NCommand disableAlertCommand;
        private NCommand createTimeAlertCommand;
        /// <summary>
        /// Keyed by the grid's DataGridViewRow objects, not by the table's DataRows.
        /// </summary>
        private readonly Dictionary<DataGridViewRow, ITimeAlert> alerts = new Dictionary<DataGridViewRow, ITimeAlert>();

        #endregion

        #region Constructors

        public FinancialCalendarControl(ICore core)
        {
            this.core = core;
            httpClient = new HttpClientHelper();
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
            // True from LoadData until the last page is applied or CancelLoading clears the
            // request.
            get { return currentRequest != null; }
        }

        /// <summary>
        /// The earnings loaded.
        /// </summary>
        public DataView Rows
        {
            get { return dataTable.DefaultView; }
        }

        #endregion

        #region Public Methods

        public override void CancelLoading()
        {
            // Rows from pages already applied stay; a response still in flight is thrown away when
            // it arrives.
            currentRequest = null;
            RaiseLoadStateChanged();
        }

        public override void LoadData(LoadRequest request)
        {
            currentRequest = request;
            dataTable.Rows.Clear();
            RaiseLoadStateChanged();
            // The same two fixed query prefixes are passed on the first page and on every later
            // page.
            httpClient.BeginGetResponse(BuildRequestUri(request, null), "instruments?ids=", "key-metrics?ids=", OnLoadCompleted, request);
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
            UpdateData();
        }

        private Uri BuildRequestUri(LoadRequest request, string query)
        {
            var path = string.Format(CultureInfo.InvariantCulture, "earnings?from={0:yyyy-MM-dd}&to={1:yyyy-MM-dd}", request.From, request.To);
            if (!string.IsNullOrEmpty(query))
                path += "&cursor=" + Uri.EscapeDataString(query);
            // Reuses the economic calendar control's Host, so both calendars query the same
            // service.
            return new Uri(new Uri(EconomicCalendarControl.Host), path);
        }

        private void OnLoadCompleted(IAsyncResult result)
        {
            var request = (LoadRequest)result.AsyncState;
            EquityResearch.EquityResearchResponse response = null;
            try
            {
                response = httpClient.EndGetResponse(result);
            }
            catch (Exception ex)
            {
                // A failure leaves response null: no rows are added, paging stops and IsOnceLoaded
                // ends false.
                core?.Log.InfoException("FinancialCalendars", ex);
            }
            Action apply = () =>
            {
                // Drops the page if the load was cancelled or replaced while it was downloading.
                if (request != currentRequest)
                    return;
                if (response != null)
                    TableFormatter.FillTable(response, dataTable);
                // A response without an earnings page or cursor ends loading.
                var cursor = response?.GetEarningsPage()?.Cursor;
                if (!string.IsNullOrEmpty(cursor))
                {
                    // Passes the same request object on, so it stays current and IsLoading stays
                    // true.
                    httpClient.BeginGetResponse(BuildRequestUri(request, cursor), "instruments?ids=", "key-metrics?ids=", OnLoadCompleted, request);
                    return;
                }
                currentRequest = null;
                IsOnceLoaded = response != null;
                eventLinks = GetEventLinks();
                RaiseLoadStateChanged();
            };
            // The callback may arrive on another thread; without a window handle BeginInvoke is
            // not possible, so the step runs inline.
            if (IsHandleCreated)
                BeginInvoke(apply);
            else
                apply();
        }

        private DataTable CreateResultTable()
        {
            var table = new DataTable("Earnings");
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Symbol", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Country", typeof(string));
            table.Columns.Add("EPS", typeof(decimal));
            // CellFormatting finds a forecast column by adding " Forecast" to the column name, so
            // "EPS"/"EPS Forecast" and "Revenue"/"Revenue Forecast" must stay paired.
            table.Columns.Add("EPS Forecast", typeof(decimal));
            table.Columns.Add("Revenue", typeof(decimal));
            table.Columns.Add("Revenue Forecast", typeof(decimal));
            table.Columns.Add("Phase", typeof(string));
            table.Columns.Add("Market Cap", typeof(decimal));
            return table;
        }

        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var name = dataGridView.Columns[e.ColumnIndex].Name;
            // Only EPS and Revenue cells in data rows are coloured.
            if (e.RowIndex < 0 || (name != "EPS" && name != "Revenue"))
                return;
            var row = ((DataRowView)dataGridView.Rows[e.RowIndex].DataBoundItem).Row;
            if (row.IsNull(name) || row.IsNull(name + " Forecast"))
                return;
            // An EPS of 1.25 against a forecast of 1.10 shows green, and 1.00 shows red; a missing
            // value on either side keeps the default colour.
            e.CellStyle.ForeColor = (decimal)row[name] >= (decimal)row[name + " Forecast"] ? Color.Green : Color.Red;
        }

        private DateTime GetServerTime()
        {
            // Release times are checked against server time rather than the local clock.
            return this.ServerWorldTimeNow();
        }

        private static DateTime GetReleaseTime(DataGridViewRow row)
        {
            // Valid only for rows that have been right-clicked, since the Tag is set in
            // DataGridView_MouseClick and the cast needs a TrueeventEx.
            return ((TrueeventEx) row.Tag).ReleasedOn;
        }

        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var hit = dataGridView.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0)
                return;
            var row = dataGridView.Rows[hit.RowIndex];
            var data = ((DataRowView)row.DataBoundItem).Row;
            // The Tag is rebuilt from the row's data on each right-click. A row without a date
            // gets DateTime.MinValue, which is never later than server time, so creating an alert
            // stays disabled for it.
            row.Tag = new TrueeventEx { Name = data["Symbol"] + " " + Resources.Str_FinancialCalendars_Title, ReleasedOn = data.IsNull("Date") ? DateTime.MinValue : (DateTime)data["Date"] };
            dataGridView.ClearSelection();
            row.Selected = true;
            contextMenu.Show(dataGridView, e.Location);
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            var row = dataGridView.SelectedRows.Count == 0 ? null : dataGridView.SelectedRows[0];
            // A row selected only by left-click has no Tag, so the menu is cancelled for it as
            // well as when nothing is selected.
            e.Cancel = row?.Tag == null;
            if (e.Cancel)
                return;
            // Create is enabled only for a future release and when the core has an alert manager.
            createTimeAlertCommand.Enabled = core?.AlertManager != null && GetReleaseTime(row) > GetServerTime();
            disableAlertCommand.Enabled = alerts.ContainsKey(row);
        }

        private void CreateTimeAlertCommand_Click(object sender, CommandEventArgs e)
        {
            var row = dataGridView.SelectedRows[0];
            // The reason is the tag's name: the symbol followed by the resource title text.
            alerts[row] = core.AlertManager.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = GetReleaseTime(row), Reason = ((TrueeventEx)row.Tag).Name, IsActive = true });
        }

        private void DisableAlertCommand_Click(object sender, CommandEventArgs e)
        {
            var row = dataGridView.SelectedRows[0];
            ITimeAlert alert;
            if (alerts.TryGetValue(row, out alert))
            {
                core.AlertManager.RemoveTimeAlert(alert);
                // The alert is removed from the manager and the entry is dropped, so the row can
                // take a new alert.
                alerts.Remove(row);
            }
        }

        /// <summary>
        /// Each company's name and its symbol.
        /// </summary>
        private Dictionary<String, String> GetEventLinks()
        {
            var links = new Dictionary<string, string>();
            // Keys are company names; a later row with the same name replaces the earlier symbol.
            foreach (DataRow row in dataTable.Rows)
                if (!row.IsNull("Name"))
                    links[(string)row["Name"]] = row["Symbol"] as string;
            return links;
        }

        private void UpdateData(string countriesFilter = null)
        {
            // Same splitting, trimming and quote doubling as the economic calendar's filter, here
            // applied to Country; InitializeFilters passes nothing, so no filter is set at start.
            var countries = (countriesFilter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => "'" + c.Trim().Replace("'", "''") + "'").ToList();
            dataTable.DefaultView.RowFilter = countries.Count == 0 ? "" : "Country IN (" + string.Join(",", countries) + ")";
        }

        protected override void RaiseLoadStateChanged()
        {
            base.RaiseLoadStateChanged();
        }

        /// <summary>
        ///     Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed on every call, then the base class finishes.
            this.components?.Dispose();

            base.Dispose(disposing);
        }

        private void SetupControls()
        {
            dataTable = CreateResultTable();
            // Subscribed before the data source is set, so the first binding already adjusts the
            // columns.
            dataGridView.DataBindingComplete += (s, e) => UpdateColumns();
            dataGridView.DataSource = dataTable.DefaultView;
            LocalizeContextMenu();
            InitializeFilters();
            InitializeLayout();
        }

        private void InitializeLayout()
        {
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
            Name = "FinancialCalendarControl";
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
            // Until the grid has generated its columns from the table, nothing is adjusted.
            if (!dataGridView.Columns.Contains("Date"))
                return;
            dataGridView.Columns["Date"].DefaultCellStyle.Format = "d";
            // "N0" adds group separators and no decimals, so 1234567.8 shows as 1,234,568 under an
            // English culture.
            dataGridView.Columns["Market Cap"].DefaultCellStyle.Format = "N0";
            // A weight of 250 against the default of 100 gives names about two and a half times
            // the width share.
            dataGridView.Columns["Name"].FillWeight = 250;
        }
        #endregion
    }
}
