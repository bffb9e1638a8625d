/*
 * Shows the core log's messages in a grid, newest first, narrowed by a date range filter, as a
 * workspace document opened either in log mode or as the message center. The manager creates it
 * fresh or restores it from a saved LogWorkspaceItemState, and is told when it closes. Rows come
 * from two paths: ApplyFilter rebuilds the whole grid from the log, and log events add single rows
 * through AddMessage. Both paths end in AddMessageCore, which skips a timestamp the grid already
 * holds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.CommonResources;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents.LogViewer
{
    internal sealed partial class LogViewer : AlroniaBaseUserControl, IWorkspaceItem
    {
        #region Variables
        /// <summary>
        /// Supplies the core and its log, and is told when this viewer closes.
        /// </summary>
        private readonly LogViewerManager logViewerManager;
        private readonly Dictionary<string, object> _rowCache = new Dictionary<string, object>();
        private readonly Dictionary<string, object> _existingRows = new Dictionary<string, object>();
        /// <summary>
        /// Picks the default caption and tells the manager which of its two slots to clear on
        /// close.
        /// </summary>
        private readonly bool Logmode;
        private bool isDefaultCaption = true;
        private readonly ICore core;
        private IContainer components;
        private AlroniaDataGridView DGV;
        private NContextMenu contextMenu;
        private NCommand cmdSearch;
        private NCommand cmdRefresh;
        private CtlDateRangeFilter dateRangeFilter;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colMessage;
        private NCommand cmdCleanUp;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds a new viewer; a null state leaves the grid with its default layout.
        /// </summary>
        public LogViewer(LogViewerManager logViewerManager, bool isLogMode, DGVState state)
        {
            this.logViewerManager = logViewerManager;
            this.core = logViewerManager.Core;
            this.Logmode = isLogMode;

            this.InitializeComponent();
            this.DGV.AlroniaRenderer = new DockPanelTabStripRenderer();
            // Set before InitializeCustomComponents runs, so the manager already points at this
            // viewer during the rest of construction.
            logViewerManager.CurrentInstance = this;

            if (state != null)
                this.DGV.InitState(state);

            this.InitializeCustomComponents();
        }

        public LogViewer(LogViewerManager logViewerManager, LogWorkspaceItemState state)
        {
            this.logViewerManager = logViewerManager;
            this.core = logViewerManager.Core;
            this.Logmode = state.IsLogMode;

            this.InitializeComponent();
            this.DGV.AlroniaRenderer = new DockPanelTabStripRenderer();

            logViewerManager.CurrentInstance = this;

            // The saved filter is bound before the ApplyFilter handler is attached, so restoring
            // it does not fire a reload.
            this.dateRangeFilter.BindFilter(state.FilterState);
            this.dateRangeFilter.ApplyFilter += (s, e) => this.DateRangeFilter_RangeChanged(this.dateRangeFilter.From, this.dateRangeFilter.To);
            this.DGV.InitState(state.DGV);
            this.isDefaultCaption = state.IsDefaultCaption;


            this.InitializeCustomComponents();
            // Runs after the caption flag is restored, so the tab shows either the saved custom
            // caption or the default one.
            this.RenameTabHeader();
        }
        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            // Fills the grid once, when the control first loads.
            this.ApplyFilter();
        }

        public override void OnClosed()
        {
            // Frees the manager's slot for this mode, so the next menu click creates a new viewer.
            this.logViewerManager.LogViewerClosed(this.Logmode);
        }

        private void DateRangeFilter_RangeChanged(DateTime from, DateTime to)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// Returns every known level.
        /// </summary>
        private IEnumerable<InfoLogLevel> GetLevels()
        {
            // Every defined InfoLogLevel is returned, so the level part of any filter here passes
            // for any defined level.
            return Enum.GetValues(typeof(InfoLogLevel)).Cast<InfoLogLevel>();
        }

        private void AddMessage(InfoLogMessage message)
        {
            // A message arriving while the viewer is inactive is dropped rather than queued; the
            // next ApplyFilter picks it up from the log.
            if (this.IsInactive)
                return;

            // Log events can arrive on other threads, so the row is added through Invoke on the
            // control's thread.
            this.Invoke(() => this.AddMessageCore(message));
        }

        private bool ContainsLevel(InfoLogMessage e)
        {
            // Since GetLevels holds every level, only the date range filter actually removes
            // messages.
            return this.GetLevels().Contains(e.LogLevel) && this.dateRangeFilter.Filter(e);
        }

        private void Core_New_InfoInfoLogEntry(object sender, InfoLogEventArgs e)
        {
            this.AddMessage(e.Message);
        }

        private void AddMessageCore(InfoLogMessage message)
        {
            // The timestamp is the row key, so a second message with the same DataTime is not
            // shown. Row 0 keeps the newest message on top.
            if (!this.DGV.ContainsObjectKey(message.DataTime))
                this.DGV.InsertRow(0,
                    message.DataTime,
                    message.DataTime.ToString("d MMM yyyy", CultureInfos.CultureInfo),
                    string.Format(CultureInfos.CultureInfo, "{0:HH:mm:ss fff}", message.DataTime),
                    message.Message,
                    CultureResources.GetEnumString(message.LogLevel),
                    null);
        }

        /// <summary>
        /// Rebuilds the grid from every tracked message. The list is sorted oldest first and each
        /// row is inserted at the top, so the grid ends up newest first, where new messages are added.
        /// </summary>
        private void ApplyFilter()
        {
            var messages = this.logViewerManager.Core.Log.GetMessages(DateTime.MinValue, DateTime.MaxValue, this.GetLevels()).Where(this.ContainsLevel).OrderBy(item => item.DataTime);
            // Cleared only after the query is built; the rows are then added again oldest first,
            // each one at the top.
            this.DGV.Rows.Clear();

            foreach (var message in messages)
                this.AddMessageCore(message);
        }

        private void PB_MouseMove(object sender, MouseEventArgs e)
        {
            this.PB.Cursor = Cursors.Hand;
        }

        private void BtnRefresh_Click(object sender, CommandEventArgs e)
        {
            this.ApplyFilter();
        }

        private void BtSearch_Click(object sender, CommandEventArgs e)
        {
            this.ApplyFilter();
        }

        private void BtCleanUp_Click(object sender, CommandEventArgs e)
        {
            // The third argument names this warning for the message box; the log is cleared only
            // if the user answers OK.
            if (AlroniaMessageBox.Show(CultureResources.GetConfDeleteLogMessages(), CultureResources.GetSrStringMessageBoxTitle(), "WarningLogMessageCleanUp") == System.Windows.Forms.DialogResult.OK)
            {
                this.logViewerManager.Core.Log.Clear(this.GetLevels());

                // The grid is emptied directly instead of being reloaded from the log.
                this.DGV.Rows.Clear();
            }
        }

        #endregion

        public IEnumerable<IWorkspaceItem> SubItems => Utility.Meduza<IWorkspaceItem>();

        /// <summary>
        /// Fills the state TryGetState hands out with the mode, the filter, the grid layout and the
        /// caption flag, which the second constructor reads back.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            LogWorkspaceItemState state;

            this.TryGetState(states, out state);

            state.IsLogMode = this.Logmode;
            state.FilterState = this.dateRangeFilter.SaveState();
            state.DGV = this.DGV.CurrentState;
            state.IsDefaultCaption = this.IsDefaultCaption;

            return state;
        }

        public bool IsDefaultCaption
        {
            get
            {
                return this.isDefaultCaption;
            }
            set
            {
                this.isDefaultCaption = value;
                // Changing the flag renames the tab at once.
                this.RenameTabHeader();
            }
        }
        public string DefaultCaption => this.Logmode ? Localizer.GetStringByCulture(Constants.LogYouConfigureSr) : Localizer.GetStringByCulture(Constants.MessageCenterSr);

        private void CtlDateRangeFilter1_Changed(object sender, EventArgs e)
        {
            // With the filter enabled, Search is shown instead of Refresh; both buttons call
            // ApplyFilter.
            var showFinishCommandButton = this.dateRangeFilter.IsFilterEnabled();
            cmdRefresh.CommandVisible = !showFinishCommandButton;
            cmdSearch.CommandVisible = showFinishCommandButton;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the log's InfoRecordAdded event, so the log stops calling into this
            // control once it is disposed.
            if (this.logViewerManager != null)
                this.logViewerManager.Core.Log.InfoRecordAdded -= this.Core_New_InfoInfoLogEntry;
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
