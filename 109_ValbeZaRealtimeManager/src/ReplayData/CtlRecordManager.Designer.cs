using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// The record manager's layout: the recordings grid, its columns and context menu, and the row
    /// fill and button clicks of the grid.
    /// </summary>
    internal sealed partial class CtlRecordManager
    {
        private static readonly RecordManagerLog log = new RecordManagerLog();

        /// <summary>Writes the panel's messages to the core's log.</summary>
        private sealed class RecordManagerLog
        {
            public void Info(string message, string source)
            {
                ValbeZa.Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Info, source, message);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dgvRecords = new AlroniaDataGridView(components);
            contextMenu = new NContextMenu();
            cmdNew = new NCommand { Text = Common.GetLangText("New recording") };
            cmdSettings = new NCommand { Text = Common.GetLangText("Settings") };
            cmdRemove = new NCommand { Text = Common.GetLangText("Remove") };
            cmdChangeStorage = new NCommand { Text = Common.GetLangText("Change storage") };
            cmdDownload = new NCommand { Text = Common.GetLangText("Download") };
            cmdEditBarCache = new NCommand { Text = Common.GetLangText("Edit bar cache") };
            cmdKillBarCache = new NCommand { Text = Common.GetLangText("Kill bar cache") };
            SuspendLayout();

            contextMenu.Commands.AddRange(new[] { cmdNew, cmdSettings, cmdRemove, cmdChangeStorage, cmdDownload, cmdEditBarCache, cmdKillBarCache });
            cmdNew.Click += OnNew;
            cmdSettings.Click += OnSettings;
            cmdRemove.Click += OnRemove;
            cmdChangeStorage.Click += OnChangeStorage;
            cmdDownload.Click += OnDownload;
            cmdEditBarCache.Click += OnEditBarCache;
            cmdKillBarCache.Click += OnKillBarCache;
            contextMenu.Opening += (s, e) => CtlRecordManager_VisibilityChanged(s, e);

            dgvRecords.Dock = DockStyle.Fill;
            dgvRecords.AutoGenerateColumns = false;
            dgvRecords.AllowUserToAddRows = false;
            dgvRecords.AllowUserToDeleteRows = false;
            dgvRecords.RowHeadersVisible = false;
            dgvRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRecords.MultiSelect = false;
            dgvRecords.MouseClick += (s, e) => { if (e.Button == MouseButtons.Right) OnGridMouseClick(s, e); };
            dgvRecords.CellDoubleClick += OnCellDoubleClick;
            dgvRecords.CellMouseDown += OnCellMouseDown;
            dgvRecords.CellContentClick += OnCellContentClick;
            dgvRecords.CellValueChanged += OnCellValueChanged;
            dgvRecords.DataBindingComplete += OnDataBindingComplete;
            replayDataManager.ReplayDataItemAdded += OnReplayDataItemAdded;
            Disposed += (s, e) => replayDataManager.ReplayDataItemAdded -= OnReplayDataItemAdded;
            dgvRecords.CurrentCellDirtyStateChanged += (s, e) => dgvRecords.CommitEdit(DataGridViewDataErrorContexts.Commit);

            Controls.Add(dgvRecords);
            Size = new System.Drawing.Size(200, 250);
            VisibleChanged += CtlRecordManager_VisibilityChanged;
            ParentChanged += (s, e) =>
            {
                // The window that hosts the panel on its own is kept open while cancelClosing is set.
                if (Parent is Form)
                    ((Form)Parent).FormClosing += (_, args) => args.Cancel |= cancelClosing;
            };
            ResumeLayout(false);
        }

        private void BuildColumns()
        {
            colRecordCash = new DataGridViewTextBoxColumn { Name = "RecordCash", Visible = false };
            colName = new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = Common.GetLangText("Name"), ReadOnly = true, Width = 120 };
            colDbName = new DataGridViewTextBoxColumn { Name = "DbName", DataPropertyName = "DbName", HeaderText = Common.GetLangText("Database"), ReadOnly = true, Visible = false };
            colTime = new DataGridViewTextBoxColumn { Name = "Time", HeaderText = Common.GetLangText("Replay start"), ReadOnly = true, Width = 110 };
            colTimeFrom = new DataGridViewDateTimeColumn { Name = "TimeFrom", HeaderText = Common.GetLangText("Recorded from"), ReadOnly = true, Width = 110 };
            colSpeed = new DataGridViewNumericUpDownColumn { Name = "Speed", HeaderText = Common.GetLangText("Speed"), Minimum = 1, Maximum = 1000, Width = 50 };
            colPlay = new DataGridViewPlayPauseColumn { Name = "Play", HeaderText = string.Empty, Width = 24 };
            colStop = new DataGridViewStopColumn { Name = "Stop", HeaderText = string.Empty, Width = 24 };
            colComment = new AlroniaDataGridViewTextBoxColumn { Name = "Comment", HeaderText = Common.GetLangText("Comment"), ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            dgvRecords.Columns.AddRange(new DataGridViewColumn[] { colRecordCash, colName, colDbName, colTime, colTimeFrom, colSpeed, colPlay, colStop, colComment });
        }

        /// <summary>
        /// The panel shows the replay's buttons only when the replay datafeed is there.
        /// </summary>
        private void UpdateIsReplayDatafeedCreated()
        {
            isReplayDatafeedCreated = ReplayDataDatafeedManager.Instance != null;
        }

        /// <summary>
        /// Enables the commands that the selected recording and the replay's state allow.
        /// </summary>
        private void CtlRecordManager_VisibilityChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => CtlRecordManager_VisibilityChanged(sender, e)));
                return;
            }
            UpdateIsReplayDatafeedCreated();
            var item = SelectedItem;
            bool idle = !replayDataManager.Replaying && !replayDataManager.IsRecordingMode;
            cmdNew.Enabled = idle && Core.Instance?.InstrumentManager != null;
            cmdSettings.Enabled = item != null && item.State == ReplayDataState.Finished;
            cmdRemove.Enabled = item != null && (item.State == ReplayDataState.Finished);
            cmdChangeStorage.Enabled = idle;
            cmdDownload.Enabled = idle && Core.Instance?.InstrumentManager != null;
            cmdEditBarCache.Enabled = item != null && replayDataManager.ReplayingItem != null && string.IsNullOrEmpty(replayDataManager.EditReplayItemKBC_DBName);
            cmdKillBarCache.Enabled = !string.IsNullOrEmpty(replayDataManager.EditReplayItemKBC_DBName);
            colPlay.Visible = colStop.Visible = isReplayDatafeedCreated;
        }

        private IReplayDataItem SelectedItem
        {
            get { return dgvRecords.SelectedRows.Count == 0 ? null : dgvRecords.SelectedRows[0].Cells[0].Value as IReplayDataItem; }
        }

        /// <summary>
        /// Each bound row gets its recording in the first cell and is filled from it.
        /// </summary>
        private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (++updateCounter > 1)
            {
                updateCounter--;
                return;
            }
            try
            {
                rowsById.Clear();
                foreach (DataGridViewRow row in dgvRecords.Rows)
                    BindRow(row);
            }
            finally
            {
                updateCounter--;
            }
        }

        /// <summary>
        /// A recording added to the manager's list gets its row filled as it comes.
        /// </summary>
        private void OnReplayDataItemAdded(object sender, ReplaingItemChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnReplayDataItemAdded(sender, e)));
                return;
            }
            updateCounter++;
            try
            {
                foreach (DataGridViewRow row in dgvRecords.Rows)
                    if (Equals(row.DataBoundItem, e.ReplayDataItem))
                        BindRow(row);
            }
            finally
            {
                updateCounter--;
            }
        }

        private void BindRow(DataGridViewRow row)
        {
            var item = row.DataBoundItem as IReplayDataItem;
            if (item == null)
                return;
            row.Cells["RecordCash"].Value = item;
            row.Cells["TimeFrom"].Value = item.TimeFrom;
            row.Cells["Speed"].Value = item.ReplaySpeed;
            row.Cells["Play"].Value = item.State == ReplayDataState.Replaying;
            rowsById[item.Id] = row;
            FillRow(row, item);
        }

        /// <summary>
        /// Play starts, pauses or resumes the row's replay; Stop ends its replay or its recording.
        /// </summary>
        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var row = dgvRecords.Rows[e.RowIndex];
            var item = (IReplayDataItem)row.Cells[0].Value;
            string column = dgvRecords.Columns[e.ColumnIndex].Name;
            try
            {
                if (column == "Play")
                {
                    if (item.State == ReplayDataState.Replaying)
                        replayDataManager.Pause(item);
                    else if (item.State == ReplayDataState.Paused)
                        replayDataManager.Resume(item);
                    else if (!row.Cells["Play"].ReadOnly && StartReplay(item) == 0)
                        MessageBox.Show(this, Common.GetLangText("The replay datafeed did not connect."), DefaultCaption);
                }
                else if (column == "Stop")
                {
                    if (item.State == ReplayDataState.Recording)
                        replayDataManager.StopRecording(item);
                    else if (item.State == ReplayDataState.Replaying || item.State == ReplayDataState.Paused)
                        StopReplay(item);
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            row.Cells["Play"].Value = item.State == ReplayDataState.Replaying;
            FillRow(row, item);
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (updateCounter > 0 || e.RowIndex < 0 || dgvRecords.Columns[e.ColumnIndex].Name != "Speed")
                return;
            var item = dgvRecords.Rows[e.RowIndex].Cells[0].Value as IReplayDataItem;
            var speed = dgvRecords.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (item != null && speed != null && Convert.ToInt32(speed) != item.ReplaySpeed)
                replayDataManager.ChangeReplaySpeed(item, Convert.ToInt32(speed));
        }

        /// <summary>
        /// Records the quotes of an instrument list the user picks, until its Stop is clicked.
        /// </summary>
        private void OnNew(object sender, CommandEventArgs e)
        {
            var list = Core.Instance.InstrumentManager.SelectInstrumentList();
            if (list == null || list.Count == 0)
                return;
            replayDataManager.StartRecording(list.Name, list.ToList());
        }

        /// <summary>
        /// Asks the time range to download for an instrument list and has the manager download it.
        /// </summary>
        private void OnDownload(object sender, CommandEventArgs e)
        {
            var list = Core.Instance.InstrumentManager.SelectInstrumentList();
            if (list == null || list.Count == 0)
                return;
            using (var range = new CtrDownloadReplayDataDiapazone(list.Cast<IInstrument>()))
            using (var form = new Form { Text = list.Name, ClientSize = range.Size, StartPosition = FormStartPosition.CenterParent })
            {
                range.Dock = DockStyle.Fill;
                form.Controls.Add(range);
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    replayDataManager.DownloadReplayData(list.Name, list.ToList(), range.StartDateTime, range.EndDateTime);
                }
                catch (NotSupportedException ex)
                {
                    MessageBox.Show(this, ex.Message, DefaultCaption);
                }
            }
        }

        /// <summary>
        /// Called before the manager switches its storage: no replay may run on the one it leaves.
        /// </summary>
        private void PrepareStorageChange()
        {
            Enabled = false;
            if (replayDataManager.Replaying)
                replayDataManager.StopReplaying();
        }
    }
}
