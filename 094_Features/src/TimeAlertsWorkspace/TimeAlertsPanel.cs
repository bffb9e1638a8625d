using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.AlertManager;

namespace TimeAlertsWorkspace
{
    /// <summary>
    /// Workspace control listing the time alerts.
    /// </summary>
    internal sealed partial class TimeAlertsPanel : AlroniaBaseUserControl, IWorkspaceItem, ICaptionProvider, ICaptionImageProvider
    {
        #region FIELDS

        /// <summary>
        /// The alert manager.
        /// </summary>
        private readonly ValbeZa.AlertManager.AlertManager alertManager;

        /// <summary>
        /// The alert -> rowdict for delete-dict
        /// </summary>
        private readonly Dictionary<ITimeAlert, DataGridViewRow> alertRows;

        /// <summary>
        /// This flag is true only while RefreshAlerts runs. It lets the row events tell
        /// refresh-made changes from user or delete changes.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// This counts rows removed outside a refresh. Adds made during a refresh count it down,
        /// and it never drops below zero.
        /// </summary>
        private int pendingRowCount;

        #endregion FIELDS

        #region COMPONENTS

        private IContainer components;
        private NContextMenu contextMenuAlerts;
        private NCommand commandDelete;
        private NCommand commandFile;
        private NCommand commandDismiss;
        private NCommand commandSettings;
        private NCommand commandAddNew;
        private AlroniaDataGridView dataGridViewAlerts;
        private DataGridViewCheckBoxColumn columnSelect;
        private DataGridViewTextBoxColumn columnOccurrence;
        private DataGridViewTextBoxColumn columnMessage;
        private DataGridViewTextBoxColumn columnRepeat;
        private DataGridViewTextBoxColumn columnIteration;
        private DataGridViewTextBoxColumn columnAlert;
        private DataGridViewTextBoxColumn columnInfo;
        private DataGridViewCheckBoxColumn columnMessageBox;
        private DataGridViewButtonColumn columnDelete;

        #endregion COMPONENTS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeAlertsPanel"/> class.
        /// </summary>
        public TimeAlertsPanel(ValbeZa.AlertManager.AlertManager alertManager)
        {
            InitializeComponent();
            // Rows are keyed by the alert object, while lookups during refresh match by Id.
            alertRows = new Dictionary<ITimeAlert, DataGridViewRow>();
            this.alertManager = alertManager;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeAlertsPanel"/> class.
        /// </summary>
        /// <param name="alertManager">The alert manager.</param>
        /// <param name="state">The state that should be restored.</param>
        public TimeAlertsPanel(ValbeZa.AlertManager.AlertManager alertManager, TimeAlertsWorkspaceItemState state)
            : this(alertManager)
        {
            Dock = state.Dock;

            // Alerts are loaded only when a saved state is restored. The plain constructor leaves
            // the grid empty.
            LoadAlerts();
        }

        #endregion CONSTRUCTORS

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets all sub-items.
        /// </summary>        
        /// <value>The sub items.</value>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            // This panel has no child workspace items.
            get { return null; }
        }

        public bool IsDefaultCaption { get; set; }

        public string DefaultCaption
        {
            get { return "Time Alerts"; }
        }

        public int ImageIndex { get; set; }

        #endregion PUBLIC PROPERTIES

        #region PUBLIC METHODS

        /// <summary>
        /// Saves the state.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>The state.</returns>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> items)
        {
            // Only the dock setting is saved. The rows are rebuilt from the alert manager on
            // restore.
            TimeAlertsWorkspaceItemState timeAlertsWorkspaceItem = new TimeAlertsWorkspaceItemState
                                                                       {
                                                                           Dock = Dock
                                                                       };
            return timeAlertsWorkspaceItem;
        }

        /// <summary>
        /// Called when the workspace item is closed.
        /// </summary>
        public override void OnClosed()
        {
            // call base
            base.OnClosed();
        }

        /// <summary>
        /// Fills the grid with the time alerts.
        /// </summary>
        private void LoadAlerts()
        {
            // The grid and map are cleared together before reloading, so no stale row stays
            // mapped.
            dataGridViewAlerts.Rows.Clear();
            alertRows.Clear();
            RefreshAlerts();
        }

        #endregion PUBLIC METHODS

        #region EVENT CONSUMER

        /// <summary>
        /// Updates the rows of all time alerts.
        /// </summary>
        private void RefreshAlerts()
        {
            isUpdating = true;
            try
            {
                // Only time alerts appear here, and other alert kinds are ignored. The finally
                // block resets isUpdating even if a row update throws.
                foreach (ITimeAlert alert in alertManager.Alerts.OfType<ITimeAlert>())
                {
                    // Fired alerts are removed only for the one-shot repeat types listed in
                    // RemoveFiredAlertRow. Other fired alerts keep their row unchanged.
                    if (alert.Fired)
                        RemoveFiredAlertRow(alert);
                    else
                        UpdateAlertRow(alert);
                }
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Called when [row removed]
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewRowsRemovedEventArgs"/> instance containing the event data.</param>
        private void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (isUpdating)
                return;

            // Removals made while isUpdating is true are not counted.
            pendingRowCount++;
        }

        /// <summary>
        /// Called when [row added]
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewRowsAddedEventArgs"/> instance containing the event data.</param>
        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!isUpdating)
                return;

            // This is a guard so that the counter never goes below zero.
            if (pendingRowCount == 0)
                return;

            pendingRowCount--;
        }

        /// <summary>
        /// Called when [delete click is clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nevron.UI.WinForm.Controls.CommandEventArgs"/> instance containing the event data.</param>
        private void OnDeleteCommandClick(object sender, CommandEventArgs e)
        {
            DeleteAlerts(dataGridViewAlerts.SelectedRows.Cast<DataGridViewRow>());
        }

        /// <summary>
        /// Called when a cell of the grid is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // handle the delete button
            if (e.ColumnIndex == columnDelete.Index)
            {
                // A delete-button click removes only that row's alert.
                DeleteAlerts(new[] { dataGridViewAlerts.Rows[e.RowIndex] });
            }
        }

        /// <summary>
        /// Handles the alert event of the alert manager.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AlertEventArgs"/> instance containing the event data.</param>
        private void OnAlertEvent(object sender, AlertEventArgs e)
        {
            // Alert events may arrive on a non-UI thread. The refresh is queued to the UI thread
            // and not awaited.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshAlerts));
                return;
            }

            RefreshAlerts();
        }

        private void UpdateAlertRow(ITimeAlert alert)
        {
            var row = alertRows.FirstOrDefault(x => x.Key.Id == alert.Id);
            // A default KeyValuePair, with a null key and a null row, means that no row exists yet
            // for this Id.
            if (!row.Equals(new KeyValuePair<ITimeAlert, DataGridViewRow>()))
            {
                // Index is -1 when the row is not, or is no longer, in the grid. Such a row is
                // skipped rather than indexed.
                int index = row.Value.Index;
                // index can be -1
                if (index > -1)
                    dataGridViewAlerts.Rows[index].Cells[5].Value = alert;
            }
            else
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                // The cell values follow the column order: select (unchecked), occurrence,
                // message, repeat text (empty for None), iteration, alert, info (empty), message
                // box.
                dataGridViewRow.CreateCells(dataGridViewAlerts, false, alert.OccurrenceDateTime, alert.Message, (alert.RepeatInterval == IterationType.None) ? "" : alert.RepeatInterval.ToString(), alert.RepeatInterval, alert, string.Empty, alert.Is2ShowMessageBox);
                // DeleteAlerts finds the alert through the row's Tag, so every row created here
                // must carry it.
                dataGridViewRow.Tag = alert;
                int index2 = dataGridViewAlerts.Rows.Add(dataGridViewRow);
                // The map stores the row actually held by the grid at the returned index.
                alertRows.Add(alert, dataGridViewAlerts.Rows[index2]);
            }
        }

        private void RemoveFiredAlertRow(ITimeAlert alert)
        {
            switch (alert.RepeatInterval)
            {
                case IterationType.None:
                case IterationType.OnceNextDay:
                case IterationType.OnceNextWeek:
                case IterationType.OnceNextMonth:
                case IterationType.OnceNextSeason:
                case IterationType.OnceNextHalYear:
                case IterationType.OnceNextYear:
                    // The row's map entry is removed even if the row is no longer in the grid.
                    var row = alertRows.FirstOrDefault(x => x.Key.Id == alert.Id);
                    if (!row.Equals(new KeyValuePair<ITimeAlert, DataGridViewRow>()))
                    {
                        // index can be -1
                        if (row.Value.Index != -1)
                            dataGridViewAlerts.Rows.Remove(dataGridViewAlerts.Rows[row.Value.Index]);
                        alertRows.Remove(row.Key);
                    }
                    break;
            }
        }

        private void DeleteAlerts(IEnumerable<DataGridViewRow> selRows)
        {
            // The rows are copied first, because removing rows changes SelectedRows while it is
            // being enumerated.
            foreach (var selRow in selRows.ToList())
            {
                ITimeAlert alert = selRow.Tag as ITimeAlert;
                // Rows without an alert in Tag are skipped.
                if (alert == null)
                    continue;

                alert.DeleteAlert();
                alertManager.RemoveAlert(alert);
                alertRows.Remove(alert);
                dataGridViewAlerts.Rows.Remove(selRow);
            }
            // This refresh re-syncs the remaining rows with the manager after the deletions.
            RefreshAlerts();
        }

        #endregion EVENT CONSUMER

        #region TOOLS

        /// <summary>
        /// Release all resources used by this control
        /// </summary>
        /// <param name="a">Should be true to release all resources</param>
        protected override void Dispose(bool a)
        {
            // Designer components are disposed only when Dispose is called explicitly.
            if (a && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(a);
        }

        #endregion TOOLS
    }
}
