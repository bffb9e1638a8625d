using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents.LogViewer
{
    internal sealed partial class LogViewer
    {
        private PictureBox PB;
        private DataGridViewTextBoxColumn colLevel;

        /// <summary>
        /// The date filter above the grid of messages (date, time, message, level), with the
        /// grid's context menu of refresh, search and clean-up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dateRangeFilter = new CtlDateRangeFilter();
            this.DGV = new AlroniaDataGridView();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.colMessage = new DataGridViewTextBoxColumn();
            this.colLevel = new DataGridViewTextBoxColumn();
            this.contextMenu = new NContextMenu();
            this.cmdRefresh = new NCommand("Refresh");
            this.cmdSearch = new NCommand("Search");
            this.cmdCleanUp = new NCommand("Clean up");
            this.PB = new PictureBox();
            this.SuspendLayout();

            this.dateRangeFilter.Dock = DockStyle.Top;
            this.dateRangeFilter.AllowConnectToChart = false;
            this.dateRangeFilter.FilterType = DateRangeFilterType.All;
            this.dateRangeFilter.ApplyFilter += this.CtlDateRangeFilter1_Changed;

            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colTime.HeaderText = "Time";
            this.colTime.Name = "colTime";
            this.colMessage.HeaderText = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colLevel.HeaderText = "Level";
            this.colLevel.Name = "colLevel";

            this.DGV.Dock = DockStyle.Fill;
            this.DGV.ReadOnly = true;
            this.DGV.AllowUserToAddRows = false;
            this.DGV.RowHeadersVisible = false;
            this.DGV.Columns.AddRange(this.colDate, this.colTime, this.colMessage, this.colLevel);
            this.DGV.ContextMenuStrip = this.contextMenu;

            this.cmdRefresh.Click += this.BtnRefresh_Click;
            this.cmdSearch.Click += this.BtSearch_Click;
            this.cmdSearch.CommandVisible = false;
            this.cmdCleanUp.Click += this.BtCleanUp_Click;
            this.contextMenu.Commands.AddRange(new[] { this.cmdRefresh, this.cmdSearch, this.cmdCleanUp });

            this.PB.Dock = DockStyle.Bottom;
            this.PB.Height = 0;
            this.PB.MouseMove += this.PB_MouseMove;

            this.Controls.Add(this.DGV);
            this.Controls.Add(this.PB);
            this.Controls.Add(this.dateRangeFilter);
            this.Name = "LogViewer";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Messages the program writes from now on are added as they come.
        /// </summary>
        private void InitializeCustomComponents()
        {
            this.dateRangeFilter.Core = this.core;
            this.core.Log.InfoRecordAdded += this.Core_New_InfoInfoLogEntry;
            this.RenameTabHeader();
        }

        private void RenameTabHeader()
        {
            if (this.isDefaultCaption)
                this.Text = this.DefaultCaption;
        }

        /// <summary>
        /// A closed viewer, or one whose window is not up, takes no messages.
        /// </summary>
        private bool IsInactive => this.IsClosed || this.IsDisposed || !this.IsHandleCreated;

        private void TryGetState<T>(IDictionary<IWorkspaceItem, WorkspaceItemState> states, out T state) where T : WorkspaceItemState, new()
        {
            WorkspaceItemState saved;
            state = states != null && states.TryGetValue(this, out saved) ? saved as T ?? new T() : new T();
        }
    }
}
