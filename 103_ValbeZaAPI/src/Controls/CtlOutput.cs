/*
 * Shows timestamped messages in a read-only, one-column grid and lets the user select rows and
 * copy them to the clipboard. AddMessage and ClearTraceWindow change the shared display list under
 * locker and set isDirty, so they can be called from a thread other than the window's. The timer's
 * Tick later rebinds the grid to a copy of that list, so the grid catches up only on ticks. The
 * collection's change handler trims the list once it passes 200 entries. OnClosed sets isClosed
 * and stops the timer, and Save together with the state constructor carries the caption flag
 * between workspace sessions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.API.Controls
{
    internal sealed class CtlOutput : AlroniaBaseUserControl, IWorkspaceItem
    {
        #region Private Fields

        /// <summary>
        /// Formatted message lines. Every read and write goes through locker, because writers may
        /// run on another thread than the grid.
        /// </summary>
        private readonly ObservableCollection<object> display = new ObservableCollection<object>();
        /// <summary>
        /// Set by every change to display and cleared by the next tick, so the grid is rebound only
        /// when something changed.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Set in OnClosed so a tick that still arrives after closing returns before touching the
        /// grid.
        /// </summary>
        private bool isClosed;
        private readonly object locker = new object();

        #endregion

        #region Constructors

        internal CtlOutput()
        {
            InitializeComponent();
            Text = "API Output";

            AutoScaleMode = AutoScaleMode.Dpi;

            // Keeps binding a list of strings from adding columns of its own, so colMessage stays
            // the only column.
            dgvTraceWindow.AutoGenerateColumns = false;
            colMessage.ValueType = typeof (string);

            dgvTraceWindow.AllowUserToResizeColumns = true;
            display.CollectionChanged += display_CollectionChanged;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before the saved
        /// caption flag is applied.
        /// </summary>
        internal CtlOutput(OutputWorkspaceStateItem state)
            : this()
        {
            this.IsDefaultCaption = state.IsDefaultCaption;
        }

        #endregion

        #region Implementation of ICaptionProvider

        public bool IsDefaultCaption { get; set; }

        public string DefaultCaption
        {
            get { return "API Output"; }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The timer's clock starts on the thread that shows the window (a script may print from another).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            timer1.Start();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Fills the client width minus room for a vertical scrollbar, but never less than
            // MinimumWidth; for example, a 600-pixel client and a 17-pixel scrollbar give 583.
            if (dgvTraceWindow != null && colMessage != null)
                colMessage.Width = Math.Max(colMessage.MinimumWidth,
                    dgvTraceWindow.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
        }

        void dgvTraceWindow_CellValueNeeded(object sender,
            DataGridViewCellValueEventArgs e)
        {
            lock (locker)
            {
                // The grid runs in virtual mode and asks for each visible cell here; a row index
                // beyond the current list is left without a value.
                if (e.RowIndex >= 0 && e.RowIndex < display.Count)
                    e.Value = display[e.RowIndex];
            }
        }

        #endregion

        #region Public Methods

        public void AddMessage(string message)
        {
            lock (locker)
            {
                // The timestamp uses DateTime.Now with the current culture's default format,
                // followed by " - " and the message.
                var newItem = string.Format("{0} - {1}", DateTime.Now, message);
                display.Add(newItem);
                isDirty = true;
            }
        }

        public void ClearTraceWindow()
        {
            lock (locker)
            {
                display.Clear();
                isDirty = true;
            }
        }

        #endregion

        #region Implementation of IWorkspaceItem

        public IEnumerable<IWorkspaceItem> SubItems
        {
            // Has no child items; a new empty array is returned on each call.
            get { return new IWorkspaceItem[0]; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Only the caption flag is saved; the messages themselves are not kept.
            return new OutputWorkspaceStateItem
            {
                IsDefaultCaption = IsDefaultCaption
            };
        }

        #endregion

        public override void OnClosed()
        {
            // Set before stopping the timer, so a Tick already queued returns at its first check.
            isClosed = true;
            timer1.Enabled = false;
            timer1.Stop();
            display.CollectionChanged -= display_CollectionChanged;
            base.OnClosed();
        }

        #region Event Handling

        /// <summary>
        /// Each selection command walks every grid row and sets, clears or flips its Selected flag.
        /// </summary>
        void unselectAllCheckedItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvTraceWindow.Rows)
                row.Selected = false;
        }

        void selectAllItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvTraceWindow.Rows)
                row.Selected = true;
        }

        void invertSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvTraceWindow.Rows)
                row.Selected = !row.Selected;
        }

        void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string csvToClipBoard = null;

            switch (dgvTraceWindow.SelectedCells.Count)
            {
                case 0:
                    // Nothing is selected, so the user is told and the clipboard is left
                    // unchanged.
                    GUIHelper.ShowConfirmationDialog(this, "There is no data to copy.",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case 1:
                    // A single cell is copied as its raw text; a value that is not a string gives
                    // null, and nothing is copied.
                    csvToClipBoard = dgvTraceWindow.SelectedCells[0].Value as string;
                    break;
                default:
                    // Several cells: they are grouped by owning row, with the cells of a row
                    // joined by commas and rows joined by CRLF.
                    var firstSelectedRow = dgvTraceWindow.SelectedCells[0].RowIndex;
                    var lastSelectedRow = dgvTraceWindow.SelectedCells[dgvTraceWindow.SelectedCells.Count - 1].RowIndex;
                    var missingRows = 0;

                    var rows = new List<DataGridViewRow>();

                    int currentRow = firstSelectedRow;

                    var testRows = new List<List<string>>();
                    foreach (DataGridViewCell icell in dgvTraceWindow.SelectedCells)
                    {
                        // The walk expects SelectedCells in ascending row order. currentRow
                        // advances to a later row, and a cell from an earlier row raises the
                        // exception below.
                        if (icell.OwningRow.Index > currentRow)
                        {
                            while (icell.OwningRow.Index > currentRow)
                            {
                                missingRows++;
                                currentRow++;
                            }
                        }
                        else if (icell.OwningRow.Index < currentRow)
                        {
                            throw new Exception("Unexpected Error while trying to copy Cells to Clipboard");
                        }
                        else if (rows.Count > 0 && rows[rows.Count - 1] != icell.OwningRow)
                        {
                            currentRow++;
                        }

                        if (rows.Count == 0)
                        {
                            for (int i = 0; i < firstSelectedRow; i++)
                            {
                                missingRows++;
                            }
                        }

                        // A new row starts a new inner list; the cell's text is then appended to
                        // the last list.
                        if (!rows.Contains(icell.OwningRow))
                        {
                            rows.Add(icell.OwningRow);
                            testRows.Add(new List<string>());
                        }
                        testRows[testRows.Count - 1].Add(icell.Value as string);
                    }

                    StringBuilder sb = new StringBuilder();

                    foreach (List<String> iList in testRows)
                    {
                        if (testRows.IndexOf(iList) > 0)
                            sb.Append("\r\n");

                        for (int i = 0; i < iList.Count; i++)
                        {
                            if (i != 0)
                                sb.Append(",");

                            sb.Append(iList[i]);
                        }
                    }

                    csvToClipBoard = sb.ToString();
                    break;
            }

            // Null or empty text never reaches the clipboard.
            if (!string.IsNullOrEmpty(csvToClipBoard))
                Clipboard.SetText(csvToClipBoard);
        }

        /// <summary>
        /// Runs on the timer's clock, every 5000 ms as set in InitializeComponent, so new messages
        /// show up with at most that delay.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            if (isClosed)
                return;

            lock (locker)
            {
                if (!isDirty)
                    return;

                isDirty = false;
                // The grid binds a copy, which no script's thread changes while the grid reads it
                // (as it does again whenever its handle is created).
                dgvTraceWindow.DataSource = display.ToList();
            }
        }

        void display_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // Each Add raises this once, so at 201 entries deletedCount is 1 and index 0, the
            // oldest line, is removed. That removal raises the handler again, which returns at
            // 200.
            if (display.Count <= 200)
                return;
            var deletedCount = display.Count - 200;

            for (int i = 0; i < deletedCount; i++)
            {
                display.RemoveAt(i);
            }
        }

        void contextMenu1_Opening(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // Copy is offered only when the grid has at least one row; the selection commands stay
            // enabled.
            copyToClipboardToolStripMenuItem.Enabled = dgvTraceWindow.Rows.Count > 0;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the grid in virtual mode with its CellValueNeeded handler, the context menu with
        /// its copy and selection items, and the refresh timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            dgvTraceWindow = new ValbeZa.Controls.AlroniaDataGridView();
            contextMenu1 = new ValbeZa.Controls.AlroniaWinFormsContextMenu();
            copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            timer1 = new ValbeZa.Controls.AlroniaTimer();
            selectAllItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            unselectAllCheckedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(dgvTraceWindow)).BeginInit();
            contextMenu1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvTraceWindow
            // 
            dgvTraceWindow.AllowUserToAddRows = false;
            dgvTraceWindow.AllowUserToDeleteRows = false;
            dgvTraceWindow.AllowUserToOrderColumns = true;
            dgvTraceWindow.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            dgvTraceWindow.BackColor = System.Drawing.Color.White;
            dgvTraceWindow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colMessage });
            dgvTraceWindow.ContextMenuStrip = contextMenu1;
            dgvTraceWindow.Location = new System.Drawing.Point(3, 3);
            dgvTraceWindow.Name = "dgvTraceWindow";
            dgvTraceWindow.ReadOnly = true;
            dgvTraceWindow.RowHeadersVisible = false;
            dgvTraceWindow.RowTemplate.ReadOnly = true;
            dgvTraceWindow.Size = new System.Drawing.Size(590, 363);
            dgvTraceWindow.TabIndex = 4;
            dgvTraceWindow.VirtualMode = true;
            dgvTraceWindow.CellValueNeeded += dgvTraceWindow_CellValueNeeded;
            // 
            // contextMenu1
            // 
            contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { copyToClipboardToolStripMenuItem, toolStripSeparator3, selectAllItemsToolStripMenuItem, unselectAllCheckedItemsToolStripMenuItem, invertSelectionToolStripMenuItem });
            contextMenu1.Name = "contextMenu1";
            contextMenu1.Size = new System.Drawing.Size(229, 176);
            contextMenu1.Opening += contextMenu1_Opening;
            // 
            // copyToClipboardToolStripMenuItem
            // 
            copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            copyToClipboardToolStripMenuItem.Text = "Copy table to clipboard";
            copyToClipboardToolStripMenuItem.Click += copyToClipboardToolStripMenuItem_Click;
            // 
            // colMessage
            // 
            colMessage.HeaderText = "Message";
            colMessage.Name = "colMessage";
            colMessage.ReadOnly = true;
            colMessage.Width = 546;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 5000;
            // Without a core the timer's own clock runs on this thread and raises Tick.
            timer1.Tick += timer1_Tick;
            // 
            // selectAllItemsToolStripMenuItem
            // 
            selectAllItemsToolStripMenuItem.Name = "selectAllItemsToolStripMenuItem";
            selectAllItemsToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            selectAllItemsToolStripMenuItem.Text = "Select all messages";
            selectAllItemsToolStripMenuItem.Click += selectAllItemsToolStripMenuItem_Click;
            // 
            // unselectAllCheckedItemsToolStripMenuItem
            // 
            unselectAllCheckedItemsToolStripMenuItem.Name = "unselectAllCheckedItemsToolStripMenuItem";
            unselectAllCheckedItemsToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            unselectAllCheckedItemsToolStripMenuItem.Text = "Unselect all messages";
            unselectAllCheckedItemsToolStripMenuItem.Click += unselectAllCheckedItemsToolStripMenuItem_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(228, 22);
            // 
            // invertSelectionToolStripMenuItem
            // 
            invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
            invertSelectionToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            invertSelectionToolStripMenuItem.Text = "Invert selection";
            invertSelectionToolStripMenuItem.Click += invertSelectionToolStripMenuItem_Click;
            // 
            // CtlOutput
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(dgvTraceWindow);
            Name = "CtlOutput";
            Size = new System.Drawing.Size(600, 376);
            ((System.ComponentModel.ISupportInitialize)(dgvTraceWindow)).EndInit();
            contextMenu1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Designer Fields

        private System.ComponentModel.IContainer components;
        private ValbeZa.Controls.AlroniaDataGridView dgvTraceWindow;
        private ValbeZa.Controls.AlroniaWinFormsContextMenu contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private ValbeZa.Controls.AlroniaTimer timer1;
        private System.Windows.Forms.ToolStripMenuItem selectAllItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllCheckedItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;

        #endregion
    }

    /// <summary>
    /// Holds the caption flag between Save and the CtlOutput constructor that takes this state.
    /// </summary>
    public class OutputWorkspaceStateItem : WorkspaceItemState
    {
        /// <summary>
        /// Ties this saved state to the plugin identified by ApiManager.PluginId.
        /// </summary>
        public override Guid PluginId => ApiManager.PluginId;

        public bool IsDefaultCaption { get; set; }
    }
}
