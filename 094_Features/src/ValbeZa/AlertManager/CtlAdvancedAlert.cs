using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.AlertManager
{
    /// <summary>
    /// Advanced faceless alerts configuration control
    /// </summary>
    public sealed partial class CtlAdvancedAlert : AlroniaBaseUserControl
    {
        #region FIELDS

        /// <summary>
        /// The alert manager
        /// </summary>
        private readonly IAlertManager alertManager;

        /// <summary>
        /// The alert -> rowdict for delete-dict
        /// </summary>
        private readonly Dictionary<IAlert, DataGridViewRow> alertRows;

        #endregion FIELDS

        #region COMPONENTS

        private IContainer components;
        private NButton buttonDeleteAll;
        private PictureBox pictureBoxStatus;
        private AlroniaDataGridView dataGridViewAlerts;
        private NTextBox textBoxStatus;
        private DataGridViewTextBoxColumn columnDateTime;
        private DataGridViewTextBoxColumn columnMessage;
        private DataGridViewTextBoxColumn columnType;
        private DataGridViewTextBoxColumn columnState;
        private DataGridViewButtonColumn columnDelete;

        #endregion COMPONENTS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="CtlAdvancedAlert"/> class.
        /// </summary>
        /// <param name="alertManager">The alert manager.</param>
        public CtlAdvancedAlert(IAlertManager alertManager)
        {
            InitializeComponent();
            this.alertRows = new Dictionary<IAlert, DataGridViewRow>();
            this.alertManager = alertManager;
        }

        #endregion CONSTRUCTORS

        #region EVENT CONSUMER

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            //// call base class
            base.OnLoad(e);

            // One grid row is built per alert, and each row is mapped back to its alert so that
            // clicks and formatting can find the alert again.
            foreach (IAlert alert in alertManager.Alerts)
            {
                DataGridViewRow row = new DataGridViewRow();

                // From framework version 10 on, rows are made taller, 31 pixels.
                if (Core.PlattformData.CurrentFrameworkVersion >= new Version(10, 0))
                    row.Height = 31;

                // Line breaks are replaced by spaces so that a multi-line message shows on one
                // grid line.
                string msg = alert.Message.Replace(Environment.NewLine, " ");

                if (Core.PlattformData.CurrentFrameworkVersion >= new Version(11, 0))
                {
                    // The state icon is chosen in this order: fired first, then data-based, then
                    // time-based, otherwise the clock icon. A fired alert therefore always shows
                    // the check icon, whatever its kind. The last cell holds the delete image.
                    row.CreateCells(dataGridViewAlerts, alert.EventDateTime, msg, alert.Fired
                        ? Resources.pen_check_2
                        : alert.IsDataBasedAlert ? Resources.document_chart
                        : alert.IsTimeBasedAlert ? AlertsMgmtAgenaAlert.alerts_time
                        : Resources.clock_next, Properties.Resources.cancel);
                }
                else
                {
                    // Before version 11, the state and delete cells are left as empty strings.
                    object[] values = new object[] { alert.EventDateTime, msg, string.Empty, string.Empty };
                    row.CreateCells(dataGridViewAlerts, values);
                }

                // The delete column is widened to 50 from version 11 on, and is 35 otherwise. It
                // is reset on every row added.
                columnDelete.Width = (Core.PlattformData.CurrentFrameworkVersion >= new Version(11, 0)) ? 50 : 35;

                dataGridViewAlerts.Rows.Add(row);
                // The indexer overwrites any earlier row for the same alert, so an alert maps to
                // at most one row.
                alertRows[alert] = row;
            }
            UpdateStatus();
        }

        /// <summary>
        /// Adds the alert.
        /// </summary>
        /// <param name="alert">The alert.</param>
        /// <param name="msg">The MSG.</param>
        public void AddAlert(IAlert alert, string msg)
        {
            // AddAlert builds its row exactly as OnLoad does, but uses the caller's message
            // instead of alert.Message.
            msg = msg.Replace(Environment.NewLine, " ");

            var row = new DataGridViewRow();
            if (Core.PlattformData.CurrentFrameworkVersion >= new Version(10, 0))
                row.Height = 31;

            if (Core.PlattformData.CurrentFrameworkVersion >= new Version(11, 0))
            {
                row.CreateCells(dataGridViewAlerts, alert.EventDateTime, msg, alert.Fired
                   ? Resources.pen_check_2
                   : alert.IsDataBasedAlert ? Resources.document_chart
                   : alert.IsTimeBasedAlert ? AlertsMgmtAgenaAlert.alerts_time
                   : Resources.clock_next, Properties.Resources.cancel);
            }
            else
            {
                object[] values = new object[] { alert.EventDateTime, msg, string.Empty, string.Empty };
                row.CreateCells(dataGridViewAlerts, values);
            }

            columnDelete.Width = (Core.PlattformData.CurrentFrameworkVersion >= new Version(11, 0)) ? 50 : 35;

            dataGridViewAlerts.Rows.Add(row);
            // This keeps the map in step with the grid. Deletion and formatting both depend on
            // finding this row here.
            alertRows[alert] = row;
        }

        /// <summary>
        /// Updates the status.
        /// </summary>
        private void UpdateStatus()
        {
            // Only unfired alerts count as active. A count of zero shows its own text rather than
            // a formatted "0". The Count is evaluated again for the formatted text.
            textBoxStatus.Text = (alertManager.Alerts.Count(x => !x.Fired) == 0) ? Language.T("Orders.ManualOrders.Management.Advanced.status.NoActiveAlerts") : String.Format(Language.T("Orders.ManualOrders.Management.Advanced.status.ShowNoActiveAlerts"), alertManager.Alerts.Count(x => !x.Fired));
        }

        /// <summary>
        /// Colors the date cell depending on whether the alert has fired.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void OnDataGridViewCellFormatting(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // This is a linear search by row reference. Rows not in the map, such as after Delete
            // All, get no color.
            var row =
                alertRows.FirstOrDefault(x => x.Value == dataGridViewAlerts.Rows[e.RowIndex]);
            if (row.Key == null)
                return;

            DataGridViewRow gridRow = dataGridViewAlerts.Rows[e.RowIndex];

            IAlert alert = row.Key;
            if (alert.Fired)
            {
                // Cell 0 is the date column. Fired alerts are colored blue, including when
                // selected, and pending alerts white.
                gridRow.Cells[0].Style.ForeColor = ColorTranslator.FromHtml("#1E90FF");
                gridRow.Cells[0].Style.SelectionForeColor = ColorTranslator.FromHtml("#1E90FF");
            }
            else
            {
                gridRow.Cells[0].Style.ForeColor = Color.White;
                gridRow.Cells[0].Style.SelectionForeColor = Color.White;
            }
        }

        /// <summary>
        /// Cells the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex == columnDelete.Index)
            {
                DataGridViewRow gridRow = dataGridViewAlerts.Rows[e.RowIndex];
                var row = alertRows.FirstOrDefault(x => x.Value == gridRow);
                if (row.Key == null)
                    return;

                // Teardown order: the alert deletes itself, then it is dropped from the manager,
                // then its grid row, then its map entry, and finally the status is recounted.
                IAlert alert = row.Key;
                alert.DeleteAlert();
                alertManager.RemoveAlert(alert);

                dataGridViewAlerts.Rows.Remove(row.Value);

                alertRows.Remove(alert);
                UpdateStatus();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDeleteAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDeleteAllClick(object sender, EventArgs e)
        {
            // The manager clears its alerts first. The grid and map are then emptied so that no
            // row points at a removed alert.
            alertManager.DeleteAllAlerts();
            dataGridViewAlerts.Rows.Clear();

            alertRows.Clear();
            UpdateStatus();
        }

        #endregion EVENT CONSUMER

        #region TOOLS

        /// <summary>
        /// Release all resources used by this control
        /// </summary>
        /// <param name="disposing">Supplied by System.Windows.Form.Control, should be true to release all resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion TOOLS
    }
}
