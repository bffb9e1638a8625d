namespace ValbeZa.CoreComponents.BackupRestore
{
    using System;
    using System.Drawing.Drawing2D;
    using System.Linq;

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
        /// Upper version limit for backups shown as valid; a backup above it is listed as
        /// incompatible.
        /// </summary>
        private readonly Version _maxAllowedVersion;

        private readonly ICore _core;

        /// <summary>
        /// Path of the backup file currently chosen for restore.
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

        /// <summary>
        /// Holds backups that cannot be restored, apart from the valid list in the backups group.
        /// </summary>
        private NGroupBox gbIncompatibleBackup;

        private AlroniaDataGridView dgIncompatibleBackup;

        private DataGridViewTextBoxColumn colPath;

        /// <summary>
        /// Explains to the user why the backups below were not accepted.
        /// </summary>
        private Label lblIncompatibleInfo;

        private DataGridViewTextBoxColumn colVersion;

        private DataGridViewTextBoxColumn colDate;

        public override string DefaultCaption
        {
            // The caption getter always returns null and the setter ignores its value.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Passing no maximum version leaves the limit null.
        /// </summary>
        public CtlRestore(ICore core, Version maxAllowedVersion = null)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
        }

        private void Btn_RestoreDefaults()
        {
        }
        private void CtlRestore_Load()
        {
        }

        /// <summary>
        /// Always returns true, so no backup file is rejected for its name.
        /// </summary>
        private bool BackupFileNameContainsLicenceNumber(string nameCheck)
        {
            return true;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds both grids, so valid and incompatible backups are sorted afresh after each
        /// search.
        /// </summary>
        private void RefreshList()
        {
        }

        private void OpenUserFile()
        {
        }
        private void btnOpenUserFile_Click(object sender, EventArgs e)
        {
        }

        private void file_eventEntered(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking a row in the valid grid selects that backup for restore.
        /// </summary>
        private void grid_valid_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void grid_exception_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Clicking a row in the incompatible grid is handled apart from the valid grid.
        /// </summary>
        private void grid_incompatible_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void grid_incorrect_licence_link_cellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
