/*
 * Shows the recordings of a ReplayDataManager in a grid that is bound directly to the manager, and
 * keeps the rows current through the manager's item events. The events are subscribed in the
 * constructor and removed in OnClosed. Those events, cell double clicks and the settings dialog
 * all reach rows through rowsById by item Id, and FillRow turns an item's times, ask/bid flag and
 * instruments into cell text, tooltips and the Play cell's read-only state. Context menu handlers
 * act on the first selected row and change storage, remove items, open settings, or mark and clear
 * a bar cache. A cache is cleared in two steps: OnEditBarCache records the target and KillBarCache
 * uses it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.Properties;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal sealed partial class CtlRecordManager : AlroniaBaseUserControl, IWorkspaceItem
    {
        #region Constructors

        /// <summary>
        /// A fresh state has a null DGV, so no saved grid layout is applied.
        /// </summary>
        public CtlRecordManager(ReplayDataManager replayManager)
            : this(replayManager, new RecordingManagerGuiWorkspaceItemState())
        { }

        public CtlRecordManager(ReplayDataManager replayManager, RecordingManagerGuiWorkspaceItemState state)
        {
            replayDataManager = replayManager;
            InitializeComponent();
            UpdateIsReplayDatafeedCreated();
            BuildColumns();

            rowsById = new Dictionary<Guid, DataGridViewRow>();
            // Binding the manager itself as DataSource makes the grid rows follow the manager's
            // item list.
            dgvRecords.DataSource = replayDataManager;

            if (state.DGV != null)
            {
                // A restored layout can carry a sorted column, and that column's sort mode is then
                // cleared by name.
                dgvRecords.InitState(state.DGV);
                if (dgvRecords.SortedColumn != null)
                    dgvRecords.ColumnSortModeNone(dgvRecords.SortedColumn.Name);
            }

            // Widens the panel by the sum of all column widths on top of its current width. For
            // example, a width of 200 with columns of 100 and 150 becomes 450.
            var desiredWidth = Width;
            foreach (DataGridViewColumn column in dgvRecords.Columns)
                desiredWidth += column.Width;
            Width = desiredWidth;

            // Removed when the panel is closed (OnClosed).
            replayDataManager.ReplaingItemChanged += OnReplayingItemChanged;
            replayDataManager.ReplaingItemStateChnaged += OnReplayingItemStateChanged;
        }

        #endregion

        #region Instance Fields

        private readonly ReplayDataManager replayDataManager;
        /// <summary>
        /// Maps item Id to grid row. UpdateRow and ShowSettings index it directly, so an Id without
        /// an entry throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Guid, DataGridViewRow> rowsById;

        private bool cancelClosing;
        private bool isReplayDatafeedCreated;
        private int updateCounter;

        #endregion

        /// <summary>
        /// The closed panel stops following the manager's recordings.
        /// </summary>
        public override void OnClosed()
        {
            replayDataManager.ReplaingItemChanged -= OnReplayingItemChanged;
            replayDataManager.ReplaingItemStateChnaged -= OnReplayingItemStateChanged;
            base.OnClosed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void ShowStorageBrowser()
        {
            var sb = new StorageBrowser(replayDataManager.ReplayDataStorage, "*.sdf");
            // Runs when the user picks a file. PrepareStorageChange runs before SetActualStorage,
            // and the panel is enabled again once the storage has been switched.
            sb.StorageItemSelected += (sender, args) =>
            {
                var fileToChange = (StorageItem)sb.SelectedItem;
                PrepareStorageChange();
                replayDataManager.SetActualStorage(fileToChange.Name);
                Enabled = true;
            };
            // The browser is added to the hosting form rather than to this panel and is brought to
            // the front with its parent, so the panel must sit on a form or FindForm returns null.
            FindForm().Controls.Add(sb);
            sb.BringToFront();
            sb.Parent.BringToFront();
        }

        /// <summary>
        /// Gets a collection of workspace item belonging to this item (child items)
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                // There are no child workspace items, so the sequence is always empty.
                yield break;
            }
        }

        /// <summary>
        /// Saves the workspace item and all child items
        /// </summary>
        /// <param name="states">States to save</param>
        /// <returns>Mapping of items to their states</returns>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Only the grid layout is saved, so a reload restores columns and sorting but no other
            // panel state.
            return new RecordingManagerGuiWorkspaceItemState
            {
                DGV = dgvRecords.GetState(),
            };
        }

        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            // Opens the menu for any mouse button, at the click point mapped to screen
            // coordinates.
            contextMenu.Show(PointToScreen(e.Location));
        }

        private void OnReplayingItemChanged(object sender, ReplaingItemChangedEventArgs e)
        {
            UpdateRow(false, e.ReplayDataItem);
        }

        private void OnReplayingItemStateChanged(object sender, ReplaingItemChangedEventArgs e)
        {
            // The visibility handler is invoked directly with a null sender and null args as a
            // refresh, before the row itself is updated.
            CtlRecordManager_VisibilityChanged(null, null);
            UpdateRow(true, e.ReplayDataItem);
        }

        private void OnChangeStorage(object sender, CommandEventArgs e)
        {
            ShowStorageBrowser();
        }

        private void KillBarCache()
        {
            // Does anything only after OnEditBarCache has recorded a DB name. The name is mapped
            // to its disk file and then to the storage name, and bars of the recorded instruments
            // are removed from the recorded last bar onward.
            if (!string.IsNullOrEmpty(replayDataManager.EditReplayItemKBC_DBName))
            {
                try
                {
                    string diskFileName = Constants.Tables.GetDasValuesDiskFileName(replayDataManager.EditReplayItemKBC_DBName);
                    string fileName = replayDataManager.SwitchActualStorageNameToStorageName(diskFileName);
                    RecordDataSynchronizer.KillBars(new List<SynchRecordCollection>()
                    {
                        replayDataManager.EditReplayItemKBC_Instruments
                    }, replayDataManager.EditReplayItemKBC_LastBar, fileName);
                }
                catch (Exception ex)
                {
                    // A failure is only logged and is not rethrown, so the clean-up below still
                    // runs.
                    log.Info("Delete local bar cash error: \r\n" + ex.ToString(), "");
                }
                // The edit target is cleared whether or not KillBars succeeded, so a second call
                // finds an empty name and skips the block.
                replayDataManager.EditReplayItemKBC_DBName = string.Empty;
                replayDataManager.EditReplayItemKBC_LastBar = Core.MinDate;
                replayDataManager.EditReplayItemKBC_Instruments = null;
            }
            // The accounts form is refreshed even when no edit target was pending.
            AccountsForm.RefreshForm();
        }

        private void OnKillBarCache(object sender, CommandEventArgs e)
        {
            KillBarCache();
        }

        private void OnEditBarCache(object sender, CommandEventArgs e)
        {
            // Requires a selected row whose first cell holds a CSFRecordingProvider; otherwise the
            // indexer or the cast below throws.
            object temp = dgvRecords.SelectedRows[0].Cells[0].Value;

            // The DB name comes from the manager's ReplayingItem, while the instruments come from
            // the selected row's cell.
            replayDataManager.EditReplayItemKBC_DBName = replayDataManager.ReplayingItem.DbName;
            // KillBarCache later passes this moment as the last bar.
            replayDataManager.EditReplayItemKBC_LastBar = DateTime.Now;

            CSFRecordingProvider temp2 = (CSFRecordingProvider)temp;

            replayDataManager.EditReplayItemKBC_Instruments = temp2.Instruments;

            // Points the actual storage at the item's file in the replay folder. For example,
            // folder Data and DbName rec1 give Data\rec1.
            replayDataManager.SetActualStorage(String.Format(@"{0}\{1}", Core.ReplayDataFolder, replayDataManager.ReplayingItem.DbName));

            AccountsForm.RefreshForm();
        }

        private void OnRemove(object sender, CommandEventArgs e)
        {
            // Builds a confirmation dialog in code. Only the OK button returns OK, and Escape maps
            // to Cancel through CancelButton.
            var n = new NForm
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                Text = Common.GetLangText(948),
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                AutoSize = true,
                AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F),
                AutoScaleMode = AutoScaleMode.Font,
                StartPosition = FormStartPosition.CenterParent
            };

            n.Size = new System.Drawing.Size(300, 100);

            var l = new Label
            {
                Text = Common.GetLangText(944),
                Location = new System.Drawing.Point(12, 12),
                Height = 20,
                Width = 280,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                ForeColor = System.Drawing.SystemColors.ControlText

            };

            var ok = new NButton
            {
                DialogResult = DialogResult.OK,
                Text = Common.GetLangText(320),
                Location = new System.Drawing.Point(190, 40),
                TextAlignment = System.Drawing.ContentAlignment.MiddleCenter,
                Width = 50,
                Height = 23,
                Parent = n
            };

            var cancel = new NButton
            {
                DialogResult = DialogResult.Cancel,
                Text = Common.GetLangText(29),
                Location = new System.Drawing.Point(260, 40),
                TextAlignment = System.Drawing.ContentAlignment.MiddleCenter,
                Width = 50,
                Height = 23,
                Parent = n
            };

            n.CancelButton = cancel;

            n.Controls.Add(l);

            // Any result other than OK, including closing the window, leaves the item in place.
            if (n.ShowDialog() != DialogResult.OK)
                return;


            // If the first cell of the first selected row does not hold an IReplayDataItem, the as
            // cast passes null to the manager.
            replayDataManager.RemoveReplayingItem(dgvRecords.SelectedRows[0].Cells[0].Value as IReplayDataItem);
            Core.PublishRemoveWsItem(RealtimeManager.PluginId,Common.WsRealtimeManagerHistReplay);
        }

        private void ShowSettings(IReplayDataItem item)
        {
            CtlRecordManager settingsForm = this;
            var f = new recorder_manager
            {
                settingsId = Guid.NewGuid(),
                settingsName = item.Name
            };
            // The item becomes the manager's replaying item before the dialog opens. A running
            // replay is stopped before the modal dialog is shown.
            settingsForm.replayDataManager.ReplayingItem = item;
            f.OpenOMTDialog();
            if (settingsForm.replayDataManager.Replaying)
                settingsForm.replayDataManager.StopReplaying();
            f.ShowDialog();
            f.Dispose();
            // Requires a row entry for the item's Id.
            var row = rowsById[item.Id];
            // Both sides are typed object, so != compares references. Any other instance, even one
            // with the same Id, resets ReplayingItem to the row's value.
            if (row.Cells["RecordCash"].Value != settingsForm.replayDataManager.ReplayingItem)
                settingsForm.replayDataManager.ReplayingItem = (IReplayDataItem)row.Cells["RecordCash"].Value;
            // When the replay start differs from the recording start, the TimeFrom cell is set to
            // the replay start chosen in the dialog.
            if (settingsForm.replayDataManager.ReplayingItem.TimeFrom!=settingsForm.replayDataManager.ReplayingItem.ReplayStart)
                row.Cells["TimeFrom"].Value = settingsForm.replayDataManager.ReplayingItem.ReplayStart;
        }

        private void OnSettings(object sender, CommandEventArgs e)
        {
            // Requires a selected row, and deselects it after the dialog closes.
            ShowSettings((IReplayDataItem)dgvRecords.SelectedRows[0].Cells[0].Value);
            dgvRecords.SelectedRows[0].Selected = false;
        }

        private void StopReplay(IReplayDataItem replayDataItem)
        {
            // The order is: stop the replay, disconnect the replay datafeed (which does nothing if
            // none was created), then refresh this item's data from the web.
            replayDataManager.StopReplaying();
            ReplayDataDatafeedManager.Instance.DatafeedDisconnected();
            RecordingManagerPanel.Instance.DataReader.UpdateFromWebIfPossible(replayDataItem.DbName);
        }

        private int StartReplay(IReplayDataItem replayDataItem)
        {
            // The connected flag is cleared before starting so that the wait sees only a new
            // connection. Returns 1 if it connects within 20 seconds and 0 on timeout.
            replayDataManager.RealtimeDatafeedConnected = false;
            replayDataManager.StartReplaying(Constants.Tables.GetDasValuesDiskFileName(replayDataItem.DbName));
            return replayDataManager.WaitForDatafeedConnected(TimeSpan.FromSeconds(20.0)) ? 1 : 0;
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Refreshes the first selected row, which is not necessarily the double-clicked cell
            // in e.
            UpdateRow(true, (IReplayDataItem)dgvRecords.SelectedRows[0].Cells[0].Value);
        }

        private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1 and are ignored; any other pressed cell is selected for
            // every mouse button.
            if (e.RowIndex <= -1 || e.ColumnIndex <= -1)
                return;
            dgvRecords.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
        }

        private void OnReplayingItemUpdated(object sender, ReplaingItemChangedEventArgs e)
        {
            CtlRecordManager_VisibilityChanged(null, null);
        }

        private void UpdateRow(bool stateChanged, IReplayDataItem replayDataItem)
        {
            // Items that are still replaying are left untouched, so their Play cell keeps its
            // state.
            if (replayDataItem.State == ReplayDataState.Replaying)
                return;
            // A replay that ended or paused shows Play again.
            rowsById[replayDataItem.Id].Cells["Play"].Value = false;
            FillRow(rowsById[replayDataItem.Id], replayDataItem);
            // After the row is refilled, the visibility handler runs again, this time with
            // EventArgs.Empty.
            CtlRecordManager_VisibilityChanged(null, EventArgs.Empty);
        }

        private void FillRow(DataGridViewRow row, IReplayDataItem item)
        {
            int index = dgvRecords.Columns["Comment"].Index;
            // The comment is cleaned of HTML with light styling for the current skin, and its
            // tooltip shows the estimation text for TimeFrom to TimeTo.
            string comment = Common.CleanHTML(item.Comment, new Styling(Skin.CurrentSkin, StylingMode.Light), 8);
            row.Cells[index].Value = comment;
            row.Cells[index].ToolTipText = Common.RetriveEstimationString(item.TimeFrom, item.TimeTo);
            string playToolTip = item.State == ReplayDataState.Replaying ? Resources.DataFeedStop : Resources.DataFeedPlay;
            row.Cells["Play"].ToolTipText = playToolTip;
            if (row.Cells["Play"].OwningColumn is DataGridViewPlayPauseColumn)
            {
                var owningColumn = (DataGridViewPlayPauseColumn)row.Cells["Play"].OwningColumn;
                owningColumn.PauseToolTipText = Resources.DataFeedStop;
                owningColumn.PlayToolTipText = Resources.DataFeedPlay;
            }
            DataGridViewCell playCell = row.Cells["Play"];
            bool readOnly;
            // Play is editable only when the replay start is not after the data end, no replay is
            // running, ask/bid data exists and at least one instrument has a tick feed. A null
            // instrument list or a start after TimeTo leaves it read-only.
            if (item.TimeTo >= item.ReplayStart && !replayDataManager.Replaying)
            {
                bool tickFeedAvailable = false;
                if (item.AskBidExists)
                {
                    IEnumerable<IInstrument> instruments = item.Instruments;
                    if (instruments != null)
                        tickFeedAvailable = instruments.Any(x => x.IsTickFeedAvailable);
                }
                readOnly = !tickFeedAvailable;
            }
            else
                readOnly = true;
            playCell.ReadOnly = readOnly;
            // The Stop cell gets the clear icon for an inverted range, missing ask/bid data, a
            // start past the end, or when realtime is not possible.
            if (item.TimeTo < item.TimeFrom || !item.AskBidExists || (item.ReplayStart > item.TimeTo || !Common.RealtimePossible()))
                row.Cells["Stop"].Value = ValbeZa.RealtimeManager.Properties.Resources.DataFeedClear2_16x16;
            // With the start past the end, both tooltips report no data and the Time cell keeps
            // its previous value.
            if (item.ReplayStart > item.TimeTo)
            {
                playCell.ToolTipText = Resources.NoData;
                row.Cells["Stop"].Value = ValbeZa.RealtimeManager.Properties.Resources.DataFeedClear2_16x16;
                if (row.Cells["Stop"].OwningColumn is DataGridViewStopColumn)
                    ((DataGridViewStopColumn)row.Cells["Stop"].OwningColumn).StopToolTipText = Resources.NoData;
            }
            else 
            {
                DataGridViewCell timeCell = row.Cells["Time"];
                DateTime replayStart = item.ReplayStart;
                string shortDateString = replayStart.ToShortDateString();
                replayStart = item.ReplayStart;
                int hour = replayStart.Hour;
                replayStart = item.ReplayStart;
                int minute = replayStart.Minute;
                // Uses the culture's short date, an unpadded hour and a two-digit minute. For
                // example, 9:05 becomes "<short date> 9:05".
                string timeText = shortDateString + " " + hour + ":" + minute.ToString("00");
                timeCell.Value = timeText;
            }
            // A recording has no usable data until it ends, and its Stop stops it.
            if (item.State == ReplayDataState.Recording)
                row.Cells["Stop"].Value = null;
        }
    }
}
