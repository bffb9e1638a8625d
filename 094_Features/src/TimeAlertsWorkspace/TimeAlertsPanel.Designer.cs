using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace TimeAlertsWorkspace
{
    internal sealed partial class TimeAlertsPanel
    {
        /// <summary>
        /// The rows follow the alert manager's alerts while the panel is shown.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            alertManager.Alert += OnAlertEvent;
        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            alertManager.Alert -= OnAlertEvent;
            base.OnHandleDestroyed(e);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuAlerts = new NContextMenu();
            this.commandDelete = new NCommand();
            this.commandAddNew = new NCommand();
            this.commandSettings = new NCommand();
            this.dataGridViewAlerts = new AlroniaDataGridView();
            this.columnSelect = new DataGridViewCheckBoxColumn();
            this.columnOccurrence = new DataGridViewTextBoxColumn();
            this.columnMessage = new DataGridViewTextBoxColumn();
            this.columnRepeat = new DataGridViewTextBoxColumn();
            this.columnIteration = new DataGridViewTextBoxColumn();
            this.columnAlert = new DataGridViewTextBoxColumn();
            this.columnInfo = new DataGridViewTextBoxColumn();
            this.columnMessageBox = new DataGridViewCheckBoxColumn();
            this.columnDelete = new DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).BeginInit();
            this.SuspendLayout();
            //
            // commandDelete
            //
            this.commandDelete.Properties.Text = "Delete";
            this.commandDelete.Click += new CommandEventHandler(this.OnDeleteCommandClick);
            this.contextMenuAlerts.Commands.Add(this.commandDelete);
            this.commandAddNew.Properties.Text = "Add new...";
            this.commandAddNew.Click += (s, e) => alertManager.GuiHandler.ShowAddTimeAlert(this);
            this.contextMenuAlerts.Commands.Add(this.commandAddNew);
            this.commandSettings.Properties.Text = "Settings...";
            this.commandSettings.Click += (s, e) =>
            {
                var alert = dataGridViewAlerts.SelectedRows.Count > 0 ? dataGridViewAlerts.SelectedRows[0].Tag as ValbeZa.Plugins.ITimeAlert : null;
                if (alert != null)
                    alertManager.GuiHandler.ShowEditTimeAlert(this, alert);
            };
            this.contextMenuAlerts.Commands.Add(this.commandSettings);
            //
            // columns: select, occurrence, message, repeat, iteration, alert, info, message box, delete
            //
            this.columnSelect.HeaderText = "";
            this.columnSelect.Width = 25;
            this.columnOccurrence.HeaderText = "Occurrence";
            this.columnOccurrence.Width = 130;
            this.columnMessage.HeaderText = "Message";
            this.columnMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnRepeat.HeaderText = "Repeat";
            this.columnIteration.HeaderText = "Iteration";
            this.columnIteration.Visible = false;
            this.columnAlert.HeaderText = "Alert";
            this.columnAlert.Visible = false;
            this.columnInfo.HeaderText = "Info";
            this.columnMessageBox.HeaderText = "Message box";
            this.columnDelete.HeaderText = "";
            this.columnDelete.Text = "Delete";
            this.columnDelete.UseColumnTextForButtonValue = true;
            this.columnDelete.Width = 50;
            //
            // dataGridViewAlerts
            //
            this.dataGridViewAlerts.AllowUserToAddRows = false;
            this.dataGridViewAlerts.AllowUserToDeleteRows = false;
            this.dataGridViewAlerts.RowHeadersVisible = false;
            this.dataGridViewAlerts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAlerts.Columns.AddRange(new DataGridViewColumn[] {
                this.columnSelect, this.columnOccurrence, this.columnMessage, this.columnRepeat, this.columnIteration,
                this.columnAlert, this.columnInfo, this.columnMessageBox, this.columnDelete });
            this.dataGridViewAlerts.ContextMenuStrip = this.contextMenuAlerts;
            this.dataGridViewAlerts.Dock = DockStyle.Fill;
            this.dataGridViewAlerts.Name = "dataGridViewAlerts";
            this.dataGridViewAlerts.CellClick += new DataGridViewCellEventHandler(this.OnCellClick);
            this.dataGridViewAlerts.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.dataGridViewAlerts.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.OnRowsRemoved);
            //
            // TimeAlertsPanel
            //
            this.Controls.Add(this.dataGridViewAlerts);
            this.Name = "TimeAlertsPanel";
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
