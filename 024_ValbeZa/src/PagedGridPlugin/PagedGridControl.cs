/*
 * Shows records from a workspace context in a read-only six-column grid, with a paging panel and a
 * right-click menu. Loading on first show, on a page change or on Refresh goes through LoadData.
 * LoadData disables the paging panel, awaits a RecordLoader, and hands the result to the row data
 * source on the UI thread. A continuation on the UI context then turns the panel back on.
 * Double-click and the Open and Details commands turn a grid row into its bound RowModel and pass
 * it to the context.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.ZendaRia.Controls.Groups;

using Nevron.UI.WinForm.Controls;

using RecordLoaders;
using GridRecords;
using RowDataSources;
using WorkspaceContexts;
using RowModels;
#endregion Using Directives

namespace PagedGridPlugin
{
    /// <summary>
    /// Workspace view that shows loaded records in a paged grid.
    /// </summary>
    internal sealed class PagedGridControl :
        ValbeZa.Plugins.AlroniaBaseUserControl,
        ValbeZa.Plugins.IWorkspaceItem
        , ICaptionImageProvider
    {
        /// <summary>
        /// Always reports index 0, and values assigned to it are discarded.
        /// </summary>
        public int ImageIndex
        {
            get { return 0; }
            set { }
        }

        private readonly WorkspaceContext source;

        /// <summary>
        /// Set once the window has been shown.
        /// </summary>
        private bool FormVisible { get; set; }
        private int lastSubscriptionToken = -1;

        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private PagingPanel gridPagingPanel;
        private DgvContextMenu gridContextMenu;
        private NCommand openCommand;
        private NCommand detailsCommand;
        private NCommand refreshCommand;
        private RowDataSource rowDataSource;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;

        #region Construction
        
        public PagedGridControl(WorkspaceContext source)
            : this(source, null)
        {
        }

        public PagedGridControl(WorkspaceContext source, ZendaRiaYardsWorkspaceState state)
        {
            this.source = source;

            InitializeComponent();
        }

        /// <summary>
        /// FormVisible is set before the first load begins, so it is already true while data is
        /// still arriving.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            FormVisible = true;
            await LoadData();
        }


        #endregion

        #region SubItems / Save / ProcessDialogKey

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        /// <summary>
        /// Every dialog key is reported as handled, so base processing of keys such as Tab or Enter
        /// never runs for this control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }
        #endregion

        private async void gridPagingPanel_PageChanged(object sender, ValbeZa.Controls.PagingPanel.PageChangedEventArgs e)
        {
            await LoadData();
        }

        private Task LoadData()
        {
            gridPagingPanel.Enabled = false;
            var loadTask = LoadRecordsAsync();
            // The continuation runs on the UI context whether the load succeeds, faults or is
            // cancelled, so the paging panel is re-enabled in every case.
            loadTask.ContinueWith(OnLoadFinished, TaskScheduler.FromCurrentSynchronizationContext());
            // The load task itself is returned rather than the continuation, so callers that await
            // it see any exception from the load.
            return loadTask;
        }

        private async Task LoadRecordsAsync()
        {
            var loader = new RecordLoader(source);
            GridRecord record = await loader.LoadAsync();
            ShowRecord(record);
        }

        private void ShowRecord(GridRecord record)
        {
            // BeginInvoke queues the binding on the control's UI thread and returns at once, so
            // the load task may finish before the grid shows the new record.
            BeginInvoke(new Action(() => rowDataSource.DataSource = record));
        }

        private RowModel GetRowModel(DataGridViewRow row)
        {
            // A null row, or a row bound to something other than a RowModel, yields null, which
            // callers treat as nothing to act on.
            return row?.DataBoundItem as RowModel;
        }

        private Task OpenRowAsync(DataGridViewRow row)
        {
            var model = GetRowModel(row);
            // A completed task stands in when there is no model, so callers can await both
            // branches the same way.
            return model == null ? Task.CompletedTask : source.OpenAsync(model);
        }

        private void ShowRowDetails(DataGridViewRow row)
        {
            var model = GetRowModel(row);
            if (model != null)
                source.ShowDetails(model);
        }

        private async void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
                return;

            await OpenRowAsync(dataGridView.Rows[e.RowIndex]);
        }

        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                ValbeZa.Helper.GUIHelper.ShowDgvContextMenu(dataGridView, gridContextMenu, e);
        }

        private void gridContextMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            // The menu is not shown when the current row has no bound RowModel.
            e.Cancel = GetRowModel(dataGridView.CurrentRow) == null;
        }

        private async void contextCommand_Click(object sender, CommandEventArgs e)
        {
            var row = dataGridView.CurrentRow;

            // One handler serves all three commands and picks the action by comparing the clicked
            // command with each field.
            if (e.Command == openCommand)
                await OpenRowAsync(row);
            else if (e.Command == detailsCommand)
                ShowRowDetails(row);
            else if (e.Command == refreshCommand)
                await LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            dataGridView = new AlroniaDataGridView();
            gridPagingPanel = new PagingPanel();
            gridContextMenu = new DgvContextMenu();
            openCommand = new NCommand();
            detailsCommand = new NCommand();
            refreshCommand = new NCommand();
            rowDataSource = new RowDataSource();
            column1 = new DataGridViewTextBoxColumn();
            column2 = new DataGridViewTextBoxColumn();
            column3 = new DataGridViewTextBoxColumn();
            column4 = new DataGridViewTextBoxColumn();
            column5 = new DataGridViewTextBoxColumn();
            column6 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();

            column1.DataPropertyName = "Id";
            column1.HeaderText = "Id";
            column2.DataPropertyName = "Name";
            column2.HeaderText = "Name";
            column3.DataPropertyName = "Title";
            column3.HeaderText = "Title";
            column4.DataPropertyName = "Type";
            column4.HeaderText = "Type";
            column5.DataPropertyName = "State";
            column5.HeaderText = "State";
            column6.DataPropertyName = "Description";
            column6.HeaderText = "Description";

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3, column4, column5, column6 });
            dataGridView.DataSource = rowDataSource;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.ReadOnly = true;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            dataGridView.MouseUp += dataGridView_MouseUp;

            gridPagingPanel.Dock = DockStyle.Bottom;
            gridPagingPanel.CurrentPageChanged += gridPagingPanel_PageChanged;

            openCommand.Properties.Text = "Open";
            openCommand.Click += contextCommand_Click;
            detailsCommand.Properties.Text = "Details";
            detailsCommand.Click += contextCommand_Click;
            refreshCommand.Properties.Text = "Refresh";
            refreshCommand.Click += contextCommand_Click;

            gridContextMenu.Commands.AddRange(new NCommand[] { openCommand, detailsCommand, refreshCommand });
            gridContextMenu.BeforePopup += gridContextMenu_BeforePopup;

            Controls.Add(dataGridView);
            Controls.Add(gridPagingPanel);
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        private void OnLoadFinished(Task task)
        {
            gridPagingPanel.Enabled = true;
        }
    }
}
