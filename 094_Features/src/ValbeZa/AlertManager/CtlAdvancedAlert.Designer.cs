using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.AlertManager
{
    public sealed partial class CtlAdvancedAlert
    {
        /// <summary>
        /// The alerts list over a status line: its state image, the count of active alerts and Delete All.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridViewAlerts = new AlroniaDataGridView();
            this.columnDateTime = new DataGridViewTextBoxColumn();
            this.columnMessage = new DataGridViewTextBoxColumn();
            this.columnType = new DataGridViewTextBoxColumn();
            this.columnState = new DataGridViewTextBoxColumn();
            this.columnDelete = new DataGridViewButtonColumn();
            this.pictureBoxStatus = new PictureBox();
            this.textBoxStatus = new NTextBox();
            this.buttonDeleteAll = new NButton();
            var panelStatus = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewAlerts
            // 
            this.dataGridViewAlerts.AllowUserToAddRows = false;
            this.dataGridViewAlerts.AllowUserToDeleteRows = false;
            this.dataGridViewAlerts.ReadOnly = true;
            this.dataGridViewAlerts.RowHeadersVisible = false;
            this.dataGridViewAlerts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAlerts.Columns.AddRange(new DataGridViewColumn[] { this.columnDateTime, this.columnMessage, this.columnType, this.columnDelete });
            this.dataGridViewAlerts.Dock = DockStyle.Fill;
            this.dataGridViewAlerts.Name = "dataGridViewAlerts";
            this.dataGridViewAlerts.CellFormatting += (s, e) => OnDataGridViewCellFormatting(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            this.dataGridViewAlerts.CellClick += OnCellClick;
            // 
            // columns
            // 
            this.columnDateTime.HeaderText = "Time";
            this.columnDateTime.Name = "columnDateTime";
            this.columnDateTime.Width = 130;
            this.columnMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnMessage.HeaderText = "Message";
            this.columnMessage.Name = "columnMessage";
            this.columnType.HeaderText = "State";
            this.columnType.Name = "columnType";
            this.columnType.Width = 50;
            this.columnState.Name = "columnState";
            this.columnDelete.HeaderText = "Delete";
            this.columnDelete.Name = "columnDelete";
            this.columnDelete.Width = 35;
            // 
            // panelStatus
            // 
            panelStatus.Controls.Add(this.textBoxStatus);
            panelStatus.Controls.Add(this.pictureBoxStatus);
            panelStatus.Controls.Add(this.buttonDeleteAll);
            panelStatus.Dock = DockStyle.Bottom;
            panelStatus.Height = 28;
            this.pictureBoxStatus.Dock = DockStyle.Left;
            this.pictureBoxStatus.Image = AlertsMgmtAgenaAlert.alerts_time;
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new Size(24, 28);
            this.pictureBoxStatus.SizeMode = PictureBoxSizeMode.CenterImage;
            this.textBoxStatus.Dock = DockStyle.Fill;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.buttonDeleteAll.Dock = DockStyle.Right;
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new Size(90, 28);
            this.buttonDeleteAll.Text = "Delete All";
            this.buttonDeleteAll.Click += OnDeleteAllClick;
            // 
            // CtlAdvancedAlert
            // 
            this.Controls.Add(this.dataGridViewAlerts);
            this.Controls.Add(panelStatus);
            this.Name = "CtlAdvancedAlert";
            this.Size = new Size(520, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The alert state images of the part's resources.
    /// </summary>
    internal static class Resources
    {
        internal static Image pen_check_2 => (Image)Properties.Resources.ResourceManager.GetObject("pen_check_2");
        internal static Image document_chart => (Image)Properties.Resources.ResourceManager.GetObject("document_chart");
        internal static Image clock_next => (Image)Properties.Resources.ResourceManager.GetObject("clock_next");
    }

    internal static class AlertsMgmtAgenaAlert
    {
        internal static Image alerts_time => (Image)Properties.Resources.ResourceManager.GetObject("alerts_time");
    }

    /// <summary>
    /// The part's texts by key; a key with no text stays as it is.
    /// </summary>
    internal static class Language
    {
        public static string T(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture) ?? key;
        }
    }
}
