/*
 * Shows the alert manager's price alerts in a read-only, full-row grid and lets the user add,
 * edit, remove and chart them through a context menu, clicks and the Delete key. Each displayed
 * alert maps to its row in _rows, and the row's Tag holds the alert back, so AddRow, RemoveRows,
 * RefreshRows and FillGrid change both together. The constructor subscribes to AlertTriggered and
 * OnClosed unsubscribes; a trigger from another thread is queued to the UI thread before its row
 * is rewritten. Adding and editing go through the manager's GuiHandler, after which RefreshRows
 * reconciles the grid with the manager's current list. Save keeps the caption flag and grid
 * layout, and the state constructor restores the flag and fills the grid.
 */
using ValbeZa.AlertManager;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlertManagerViews
{
    internal sealed class AlertManagerControl : AlroniaBaseUserControl, IWorkspaceItem, IControl, IDisposable, ICaptionProvider, ICaptionImageProvider
    {
        readonly AlertManager _alertManager;
        /// <summary>
        /// One entry per displayed alert, keyed by the alert, so UpdateRow finds a row without
        /// scanning the grid.
        /// </summary>
        readonly Dictionary<IPriceAlert, DataGridViewRow> _rows = new Dictionary<IPriceAlert, DataGridViewRow>();

        #region private Members

        bool isDefaultCaption = true;
        /// <summary>
        /// Set by CellClick (and, for the alert and index, by a right click); ShowSelectedAlert and
        /// EditAlert act on _selectedAlert.
        /// </summary>
        DateTimeRange _selectedTime;
        IPriceAlert _selectedAlert;
        int _selectedIndex;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor leaves the grid empty; only the state constructor calls FillGrid.
        /// </summary>
        public AlertManagerControl(AlertManager alertManager)
        {
            _alertManager = alertManager;
            InitializeComponent();

            // The manager holds this handler, and through it the control, until OnClosed removes
            // it.
            _alertManager.AlertTriggered += alertManager_OnAlertTriggered;
        }

        public AlertManagerControl(AlertManager alertManager, PriceAlertsWorkspaceItemState state)
            : this(alertManager)
        {
            isDefaultCaption = state.IsDefaultCaption;
            FillGrid();
        }
        #endregion

        #region IWorkspaceItem Members

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        /// <summary>
        /// savedStates is not consulted; only the caption flag and the grid's own state are
        /// captured.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> savedStates)
        {
            PriceAlertsWorkspaceItemState state = new PriceAlertsWorkspaceItemState
            {
                IsDefaultCaption = IsDefaultCaption,
                DGV = grdAlert.GetState()
            };
            return state;
        }

        #endregion

        private void chart_OnChartReadyEventHandler(object sender, IChart chart)
        {
        }

        #region AlertTable

        private Tuple<IInstrument, ITimeFrame> GetInstrumentAndBarInterval(DataGridViewRow row)
        {
            return new Tuple<IInstrument, ITimeFrame>(row.Cells["instrumentCol"].Value as IInstrument, row.Cells["timeFrameCol"].Value as ITimeFrame);
        }

        private Tuple<double, double> GetIndicatorValues(DataGridViewRow row)
        {
            // Both cells are parsed from their text with the current culture, so an empty cell
            // throws a NullReferenceException and text that isn't a number throws a
            // FormatException.
            return new Tuple<double, double>(double.Parse(row.Cells["triggerIndicatorValueCol"].Value.ToString()), double.Parse(row.Cells["triggerPriceValueCol"].Value.ToString()));
        }

        private DateTimeRange GetSelectedTime(DataGridViewRow row)
        {
            return row.Cells["periodCol"].Value as DateTimeRange;
        }

        public override void OnClosed()
        {
            // Unsubscribed before the base close, so later triggers no longer reach this control.
            _alertManager.AlertTriggered -= alertManager_OnAlertTriggered;
            base.OnClosed();
        }

        private void FillGrid()
        {
            // Both collections are cleared together so no stale row stays mapped; each AddRow
            // below also raises RowsAdded.
            grdAlert.Rows.Clear();
            _rows.Clear();
            foreach (var alert in _alertManager.PriceAlerts)
                AddRow(alert);
            UpdateCommandStates();
        }

        private void RemoveAlert()
        {
            RemoveRows(grdAlert.SelectedRows.Cast<DataGridViewRow>());
        }

        private void grdAlert_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            UpdateCommandStates();
        }

        private void grdAlert_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            UpdateCommandStates();
        }

        private void AddAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            AddAlert();
        }

        private void RemoveAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            RemoveAlert();
        }

        private void ShowAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            ShowSelectedAlert();
        }

        private void MakeDefaultCaptionCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            IsDefaultCaption = true;
            ChangeCaption();
        }

        /// <summary>
        /// The show button opens a chart of the row's instrument.
        /// </summary>
        private void grdAlert_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1.
            if (e.RowIndex < 0)
                return;
            _selectedIndex = e.RowIndex;
            _selectedAlert = grdAlert.Rows[e.RowIndex].Tag as IPriceAlert;
            _selectedTime = GetSelectedTime(grdAlert.Rows[e.RowIndex]);
            // A click on the Show button both selects the row and opens its chart; other cells
            // only select.
            if (e.ColumnIndex == showColumn.Index)
                ShowSelectedAlert();
            UpdateCommandStates();
        }

        private void grdAlert_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The Show column is excluded so a double click on the button does not also open the
            // editor.
            if (e.RowIndex >= 0 && e.ColumnIndex != showColumn.Index)
                EditAlert();
        }

        /// <summary>
        /// A right click selects the row under the mouse before the menu opens.
        /// </summary>
        private void grdAlert_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var hit = grdAlert.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0)
                return;
            // Only the row under the mouse stays selected, so Remove from the menu acts on that
            // row alone.
            grdAlert.ClearSelection();
            grdAlert.Rows[hit.RowIndex].Selected = true;
            _selectedIndex = hit.RowIndex;
            _selectedAlert = grdAlert.Rows[hit.RowIndex].Tag as IPriceAlert;
            UpdateCommandStates();
        }

        /// <summary>
        /// A fired alert's row shows its last trigger; the event comes from the quotes' thread.
        /// </summary>
        private void alertManager_OnAlertTriggered(object sender, AlertEventArgs e)
        {
            var alert = e.Alert as IPriceAlert;
            // The IsDisposed check stops BeginInvoke being called on a disposed control, which
            // would throw.
            if (alert == null || IsDisposed)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke queues the update without blocking the thread that raised the event.
                BeginInvoke(new Action(() => UpdateRow(alert)));
                return;
            }
            UpdateRow(alert);
        }

        private void UpdateCommandStates()
        {
            // Add depends only on a GUI handler existing; Remove and Show need at least one
            // selected row.
            var selected = grdAlert.SelectedRows.Count > 0;
            AddAlertCommand.Enabled = _alertManager.GuiHandler != null;
            removeAlertCommand.Enabled = selected;
            showAlertCommand.Enabled = selected;
        }

        private void ShowSelectedAlert()
        {
            if (_selectedAlert != null)
                _alertManager.Navigate2Instrument(_selectedAlert);
        }

        private void AddAlert()
        {
            if (_alertManager.GuiHandler == null)
                return;
            // RefreshRows runs once this call returns, picking up whatever the dialog added.
            _alertManager.GuiHandler.ShowAddPriceAlert(this);
            RefreshRows();
        }

        private void EditAlert()
        {
            if (_alertManager.GuiHandler == null || _selectedAlert == null)
                return;
            _alertManager.GuiHandler.ShowEditPriceAlert(this, _selectedAlert);
            RefreshRows();
        }

        private void AddRow(IPriceAlert alert)
        {
            // Rows.Add() appends an empty row and returns its index; RowsAdded fires here, before
            // the Tag is set.
            var index = grdAlert.Rows.Add();
            var row = grdAlert.Rows[index];
            row.Tag = alert;
            // Indexer assignment rather than Add, so adding an alert that is already mapped does
            // not throw.
            _rows[alert] = row;
            UpdateRow(alert);
        }

        private void UpdateRow(IPriceAlert alert)
        {
            DataGridViewRow row;
            // Triggers for alerts that have no row yet are ignored; RefreshRows adds such alerts
            // later.
            if (!_rows.TryGetValue(alert, out row))
                return;
            row.Cells[activeCol.Index].Value = alert.IsActive;
            // Enum.GetName returns null for an undefined value, leaving the cell blank.
            row.Cells[referenceCol.Index].Value = Enum.GetName(typeof(TriggerOnPriceType), alert.TriggerOn);
            row.Cells[instrumentCol.Index].Value = alert.Instrument;
            row.Cells[messageCol.Index].Value = alert.Reason;
            // DateTime.MinValue marks an alert that never fired and shows as an empty cell; the
            // object cast lets null and a DateTime share one conditional.
            row.Cells[lastTriggerCol.Index].Value = alert.LastTriggerTime == DateTime.MinValue ? null : (object)alert.LastTriggerTime;
            row.Cells[triggerAtCol.Index].Value = alert.State;
            row.Cells[triggerIndicatorValueCol.Index].Value = alert.Price;
            row.Cells[triggerPriceValueCol.Index].Value = alert.LastPrice;
        }

        /// <summary>
        /// Rows for the alerts added since, none for those removed.
        /// </summary>
        private void RefreshRows()
        {
            var alerts = _alertManager.PriceAlerts.ToList();
            // ToList snapshots the keys so _rows can be changed in the loop. Example: rows for A,
            // B and C with the manager holding B, C and D remove A's row, update B and C, and add
            // D.
            foreach (var gone in _rows.Keys.Except(alerts).ToList())
            {
                grdAlert.Rows.Remove(_rows[gone]);
                _rows.Remove(gone);
            }
            foreach (var alert in alerts)
                if (_rows.ContainsKey(alert))
                    UpdateRow(alert);
                else
                    AddRow(alert);
        }

        private void RemoveRows(IEnumerable<DataGridViewRow> rows)
        {
            // The copy is needed because removing grid rows changes the live SelectedRows
            // collection.
            foreach (var row in rows.ToList())
            {
                var alert = row.Tag as IPriceAlert;
                if (alert == null)
                    continue;
                // The alert leaves the manager, then the map, then the grid; the grid removal
                // raises RowsRemoved, which refreshes the command states.
                _alertManager.RemovePriceAlert(alert);
                _rows.Remove(alert);
                grdAlert.Rows.Remove(row);
            }
            // Cleared even when nothing was removed, so Show and Edit do nothing until a row is
            // clicked again.
            _selectedAlert = null;
        }

        private void ChangeCaption()
        {
            // ControlHost can be null before the control is hosted; a custom caption is left as it
            // is.
            if (ControlHost != null && IsDefaultCaption)
                ControlHost.Text = DefaultCaption;
        }

        #endregion

        #region ICaptionProvider Members

        public bool IsDefaultCaption
        {
            get { return isDefaultCaption; }
            set { isDefaultCaption = value; }
        }

        public string DefaultCaption
        {
            get { return "Price Alerts"; }
        }

        public int ImageIndex
        {
            get { return 0; }
            // The setter discards its value, so the image index stays 0.
            set { }
        }

        #endregion

        private void grdAlert_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes every selected row, not just the clicked one.
            if (e.KeyCode == Keys.Delete)
                RemoveAlert();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer
        private IContainer components;
        private AlroniaDataGridView grdAlert;
        private Nevron.UI.WinForm.Controls.NContextMenu contextMenu;
        private Nevron.UI.WinForm.Controls.NCommand AddAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand removeAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand showAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand makeDefaultCaptionCommand;

        private DataGridViewCheckBoxColumn activeCol;
        private DataGridViewTextBoxColumn referenceCol;
        private DataGridViewTextBoxColumn instrumentCol;
        private DataGridViewTextBoxColumn timeFrameCol;
        private DataGridViewTextBoxColumn messageCol;
        private DataGridViewTextBoxColumn lastTriggerCol;
        private DataGridViewTextBoxColumn triggerAtCol;
        private DataGridViewTextBoxColumn periodCol;
        private DataGridViewTextBoxColumn triggerIndicatorValueCol;
        private DataGridViewTextBoxColumn triggerPriceValueCol;
        private DataGridViewButtonColumn showColumn;

        /// <summary>
        /// Columns are added in display order. UpdateRow addresses cells by each column's Index and
        /// the Get helpers by column name, so reordering columns is harmless. The time frame and
        /// period columns are hidden, and the Show button always displays its column text.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            grdAlert = new AlroniaDataGridView();
            contextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            AddAlertCommand = new Nevron.UI.WinForm.Controls.NCommand("Add alert...");
            removeAlertCommand = new Nevron.UI.WinForm.Controls.NCommand("Remove alert");
            showAlertCommand = new Nevron.UI.WinForm.Controls.NCommand("Show chart");
            makeDefaultCaptionCommand = new Nevron.UI.WinForm.Controls.NCommand("Default caption");
            activeCol = new DataGridViewCheckBoxColumn { Name = "activeCol", HeaderText = "Active", Width = 50 };
            referenceCol = new DataGridViewTextBoxColumn { Name = "referenceCol", HeaderText = "Trigger on" };
            instrumentCol = new DataGridViewTextBoxColumn { Name = "instrumentCol", HeaderText = "Instrument" };
            timeFrameCol = new DataGridViewTextBoxColumn { Name = "timeFrameCol", HeaderText = "Time frame", Visible = false };
            messageCol = new DataGridViewTextBoxColumn { Name = "messageCol", HeaderText = "Message", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            lastTriggerCol = new DataGridViewTextBoxColumn { Name = "lastTriggerCol", HeaderText = "Last trigger" };
            triggerAtCol = new DataGridViewTextBoxColumn { Name = "triggerAtCol", HeaderText = "State" };
            periodCol = new DataGridViewTextBoxColumn { Name = "periodCol", HeaderText = "Period", Visible = false };
            triggerIndicatorValueCol = new DataGridViewTextBoxColumn { Name = "triggerIndicatorValueCol", HeaderText = "Price" };
            triggerPriceValueCol = new DataGridViewTextBoxColumn { Name = "triggerPriceValueCol", HeaderText = "Last price" };
            showColumn = new DataGridViewButtonColumn { Name = "showColumn", HeaderText = "", Text = "Show", UseColumnTextForButtonValue = true, Width = 50 };
            ((ISupportInitialize)grdAlert).BeginInit();
            SuspendLayout();

            AddAlertCommand.Executed += AddAlertCommand_Executed;
            removeAlertCommand.Executed += RemoveAlertCommand_Executed;
            showAlertCommand.Executed += ShowAlertCommand_Executed;
            makeDefaultCaptionCommand.Executed += MakeDefaultCaptionCommand_Executed;
            contextMenu.Commands.Add(AddAlertCommand);
            contextMenu.Commands.Add(removeAlertCommand);
            contextMenu.Commands.Add(showAlertCommand);
            contextMenu.Commands.Add(makeDefaultCaptionCommand);

            grdAlert.AllowUserToAddRows = false;
            grdAlert.AllowUserToDeleteRows = false;
            grdAlert.ReadOnly = true;
            grdAlert.RowHeadersVisible = false;
            grdAlert.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdAlert.Columns.AddRange(new DataGridViewColumn[] { activeCol, referenceCol, instrumentCol, timeFrameCol, messageCol, lastTriggerCol, triggerAtCol, periodCol, triggerIndicatorValueCol, triggerPriceValueCol, showColumn });
            grdAlert.ContextMenuStrip = contextMenu;
            grdAlert.Dock = DockStyle.Fill;
            grdAlert.Name = "grdAlert";
            grdAlert.CellClick += grdAlert_CellClick;
            grdAlert.CellDoubleClick += grdAlert_CellDoubleClick;
            grdAlert.MouseClick += grdAlert_MouseClick;
            grdAlert.KeyDown += grdAlert_KeyDown;
            grdAlert.RowsAdded += grdAlert_RowsAdded;
            grdAlert.RowsRemoved += grdAlert_RowsRemoved;

            Controls.Add(grdAlert);
            Name = "AlertManagerControl";
            Size = new System.Drawing.Size(700, 300);
            ((ISupportInitialize)grdAlert).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
