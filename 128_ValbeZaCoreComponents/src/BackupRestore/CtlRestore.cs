/*
 * Lists the backup archives found in a chosen folder and lets the user restore one. On load, the
 * text box takes the manager's backup location and RefreshList is called. RefreshList clears the
 * current selection and asks the manager for the backups. It sorts each backup into the compatible
 * or the incompatible grid by comparing its version with _maxAllowedVersion. Clicking a compatible
 * row stores its path and enables Restore; the "*.zip" button picks an archive directly.
 * OpenUserFile asks for confirmation, passes the path to ProcessValbeZaRestore and reports an
 * error when that returns false.
 */
namespace ValbeZa.CoreComponents.BackupRestore
{
    using System;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    using ValbeZa.Controls;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Configuration;
    using ValbeZa.Plugins.Tasks;

    using Nevron.UI.WinForm.Controls;
    using Nevron.UI.WinForm.Windows;

    using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;
    using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
    using Label = System.Windows.Forms.Label;
    using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
    using FlowLayoutPanel = System.Windows.Forms.FlowLayoutPanel;

    /// <summary>
    /// Control to restore data from a backup file
    /// </summary>
    // ReSharper disable InconsistentNaming
    internal sealed class CtlRestore : AlroniaNamedControl
    {
        private readonly BackupRestoreManager _backupRestoreMgr;

        /// <summary>
        /// Null means no upper limit, so every backup lands in the compatible grid.
        /// </summary>
        private readonly Version _maxAllowedVersion;

        private readonly ICore _core;

        /// <summary>
        /// Path handed to the restore; null means nothing is selected, and each refresh clears it.
        /// </summary>
        private string _currBackupPath;

        private System.ComponentModel.IContainer components;

        private NButton btnRestore;

        private NButton btnSearch;

        private Label lblBackupFile;

        private NTextBox txtBackupFile;

        private NButton btnOpenUserFile;

        private AlroniaDataGridView dgBackups;

        private NGroupBox gbBackups;

        private TableLayoutPanel tableLayoutPanel;

        private FlowLayoutPanel flowLayoutPanel;

        private NGroupBox gbIncompatibleBackup;

        private AlroniaDataGridView dgIncompatibleBackup;

        private DataGridViewTextBoxColumn colPath;

        private Label lblIncompatibleInfo;

        private DataGridViewTextBoxColumn colVersion;

        private DataGridViewTextBoxColumn colDate;

        public override string DefaultCaption
        {
            get { return Properties.Resources.Str_CtlRestore_Caption; }
            // The setter ignores its value, so the caption always comes from resources.
            set { }
        }

        public CtlRestore(ICore core, Version maxAllowedVersion = null)
        {
            _core = core;
            _maxAllowedVersion = maxAllowedVersion;
            // Direct cast: a plugin of another type registered under this id throws
            // InvalidCastException here.
            _backupRestoreMgr = (BackupRestoreManager)core.GetPluginById(BackupRestoreManager.PluginId);
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Called after base.OnLoad, so the list is filled once the Load event has been raised.
            CtlRestore_Load();
        }

        private void Btn_RestoreDefaults()
        {
        }
        private void CtlRestore_Load()
        {
            txtBackupFile.Text = _backupRestoreMgr.GetBackupsLocation();
            RefreshList();
        }

        private bool BackupFileNameContainsLicenceNumber(string nameCheck)
        {
            return true;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtBackupFile.Text })
            {
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                txtBackupFile.Text = dialog.SelectedPath;
            }
            RefreshList();
        }

        private void RefreshList()
        {
            // Clearing the selection here keeps a path chosen under the previous folder from being
            // restored.
            dgBackups.Rows.Clear();
            dgIncompatibleBackup.Rows.Clear();
            _currBackupPath = null;
            btnRestore.Enabled = false;
            lblIncompatibleInfo.Text = string.Empty;
            // For a missing directory only the message is shown and both grids stay empty.
            if (!System.IO.Directory.Exists(txtBackupFile.Text))
            {
                lblIncompatibleInfo.Text = Properties.Resources.Str_CtlRestore_NoBackupDirectoryFound;
                return;
            }

            foreach (var backup in _backupRestoreMgr.ReadBackups(txtBackupFile.Text))
            {
                // With a maximum of 3.1, a backup of 3.0 goes to dgBackups and one of 3.2 goes to
                // dgIncompatibleBackup.
                var grid = _maxAllowedVersion == null || backup.Version <= _maxAllowedVersion ? dgBackups : dgIncompatibleBackup;
                // Cell order matches the columns: path, version, then date in the culture's short
                // "g" pattern; the click handler reads the path from cell 0.
                grid.Rows.Add(backup.Path, backup.Version.ToString(), backup.Timestamp.ToString("g"));
            }
            // The incompatible group appears only when at least one backup was sorted into it.
            gbIncompatibleBackup.Visible = dgIncompatibleBackup.Rows.Count > 0;
        }

        private void OpenUserFile()
        {
            if (_currBackupPath == null)
                return;
            // The restore runs only after Yes, and the error box shows only when the restore
            // returns false.
            if (MessageBox.Show(this, Properties.Resources.Str_CtlRestore_DoYouWantToRestore, DefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes
                && !_backupRestoreMgr.ProcessValbeZaRestore(_currBackupPath))
                MessageBox.Show(this, Properties.Resources.Str_Error_Restore_File_From_Backup, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void btnOpenUserFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = txtBackupFile.Text, Filter = "*.zip|*.zip" })
            {
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                // A file picked here goes to the restore without the version sort that RefreshList
                // applies.
                _currBackupPath = dialog.FileName;
            }
            OpenUserFile();
        }

        private void file_eventEntered(object sender, EventArgs e)
        {
            // Wired to Leave, so a typed path is read once focus leaves the text box.
            RefreshList();
        }

        private void grid_valid_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking the header row gives -1.
            if (e.RowIndex < 0)
                return;
            _currBackupPath = (string)dgBackups.Rows[e.RowIndex].Cells[0].Value;
            btnRestore.Enabled = true;
        }
        private void grid_exception_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grid_incompatible_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void grid_incorrect_licence_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single-column table stacks the button row, the backup grid, the info label and the
        /// hidden incompatible group from top to bottom. Only dgBackups gets a CellClick handler,
        /// so only compatible rows can be selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 1 };
            this.flowLayoutPanel = new FlowLayoutPanel { AutoSize = true, Dock = System.Windows.Forms.DockStyle.Fill };
            this.lblBackupFile = new Label { AutoSize = true, Text = Properties.Resources.Str_CtlRestore_Caption };
            this.txtBackupFile = new NTextBox { Width = 300 };
            this.btnSearch = new NButton { Text = "...", AutoSize = true };
            this.btnOpenUserFile = new NButton { Text = "*.zip", AutoSize = true };
            this.btnRestore = new NButton { Text = Properties.Resources.Str_CtlRestore_Caption, AutoSize = true, Enabled = false };
            this.colPath = new DataGridViewTextBoxColumn { Name = "colPath", HeaderText = "Backup", AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill };
            this.colVersion = new DataGridViewTextBoxColumn { Name = "colVersion", HeaderText = "Version" };
            this.colDate = new DataGridViewTextBoxColumn { Name = "colDate", HeaderText = "Date" };
            this.dgBackups = new AlroniaDataGridView { Dock = System.Windows.Forms.DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect };
            this.dgBackups.Columns.AddRange(this.colPath, this.colVersion, this.colDate);
            this.dgIncompatibleBackup = new AlroniaDataGridView { Dock = System.Windows.Forms.DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            this.dgIncompatibleBackup.Columns.AddRange(new DataGridViewTextBoxColumn { AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill }, new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn());
            this.lblIncompatibleInfo = new Label { AutoSize = true };
            this.gbBackups = new NGroupBox { Dock = System.Windows.Forms.DockStyle.Fill, Height = 200 };
            this.gbBackups.Controls.Add(this.dgBackups);
            this.gbIncompatibleBackup = new NGroupBox { Dock = System.Windows.Forms.DockStyle.Fill, Height = 120, Visible = false };
            this.gbIncompatibleBackup.Controls.Add(this.dgIncompatibleBackup);

            this.btnSearch.Click += this.SearchButton_Click;
            this.btnOpenUserFile.Click += this.btnOpenUserFile_Click;
            this.btnRestore.Click += (sender, e) => this.OpenUserFile();
            this.txtBackupFile.Leave += this.file_eventEntered;
            this.dgBackups.CellClick += this.grid_valid_link_cellClick;

            this.flowLayoutPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblBackupFile, this.txtBackupFile, this.btnSearch, this.btnOpenUserFile, this.btnRestore });
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel);
            this.tableLayoutPanel.Controls.Add(this.gbBackups);
            this.tableLayoutPanel.Controls.Add(this.lblIncompatibleInfo);
            this.tableLayoutPanel.Controls.Add(this.gbIncompatibleBackup);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtlRestore";
            this.Size = new System.Drawing.Size(600, 400);
        }
    }
}
