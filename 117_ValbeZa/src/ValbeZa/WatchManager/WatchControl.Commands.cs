/*
 * Runs the watch grid's user commands: a right-click on a cell builds a context menu whose items
 * call the handlers here, and double-clicks and toolbar clicks reach them too. Instruments come in
 * through file import, clipboard paste or the instrument picker, and go out through CSV export,
 * clipboard copy and the saved workspace state. Import and paste share one path: SubscribeSymbols
 * parses the lines and subscribes known symbols, then ShowUnknownSymbols reports the rest. The
 * handlers share the rows, shownRows, filterText, menuColumn and instrumentHolders state.
 * ShowCellContextMenu must set menuColumn before the Move Column items read it.
 */
namespace ValbeZa.WatchManager
{
    #region Using Directives

    #region GeneralDirectives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows.Forms;
    using ValbeZa.API;
    using ValbeZa.Plugins;
    using ValbeZa.Helper;
    using ValbeZa.Controls;
    using System.Collections;
    using EventArgs = System.EventArgs;
    using Timer = System.Windows.Forms.Timer;
    using Nevron.UI.WinForm.Controls;
    using WatchGrid;

    #endregion

    #endregion

    public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, IWorkspaceItem, IControl, IDisposable, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
    {
        #region Constructors

        /// <summary>
        /// Builds the five palettes offered in the Mark submenu; each has black text and highlight,
        /// and a border derived from its back color by GetBorderColor.
        /// </summary>
        static WatchControl()
        {
            LightGreenStyle = new ColorPalette { BackColor = Color.LightGreen, ForeColor = Color.Black, BorderColor = GetBorderColor(Color.LightGreen), HighlightColor = Color.Black };
            LightPinkStyle = new ColorPalette { BackColor = Color.LightPink, ForeColor = Color.Black, BorderColor = GetBorderColor(Color.LightPink), HighlightColor = Color.Black };
            PowderBlueStyle = new ColorPalette { BackColor = Color.PowderBlue, ForeColor = Color.Black, BorderColor = GetBorderColor(Color.PowderBlue), HighlightColor = Color.Black };
            DarkCyanStyle = new ColorPalette { BackColor = Color.DarkCyan, ForeColor = Color.Black, BorderColor = GetBorderColor(Color.DarkCyan), HighlightColor = Color.Black };
            DeepPinkStyle = new ColorPalette { BackColor = Color.DeepPink, ForeColor = Color.Black, BorderColor = GetBorderColor(Color.DeepPink), HighlightColor = Color.Black };
        }

        #endregion Constructors
        #region Properties
        /// <summary>
        /// The watch holds no workspace items of its own.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                // A new empty array on each call, so callers get an empty sequence and never null.
                return new IWorkspaceItem[0];
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Opens a chart of each selected instrument, or brings its open chart to the front.
        /// </summary>
        private async void OnOpenChartCommand(object sender, CommandEventArgs e)
        {
            // Passing true lets a chart be created when none exists; the ?. chain skips an
            // instrument that yields no chart or whose chart has no host.
            foreach (var instrument in SelectedInstruments)
                GetInstrumentChart(instrument, true)?.ControlHost?.Activate();
            // Task.FromResult(0) is already complete, so the await resumes at once and the whole
            // handler runs synchronously on the UI thread; the other async handlers here follow
            // the same pattern.
            await Task.FromResult(0);
        }

        private async void OnShareTradeCommand(object sender, CommandEventArgs e)
        {
        }

        private async void OnPublishChartCommand(object sender, CommandEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes the rows anew and shows each instrument's last quote.
        /// </summary>
        private async void OnRefreshDataCommand(object sender, CommandEventArgs e)
        {
            // Renews every row's subscription first, then pushes each cached last quote through
            // UpdateLevel1Quote so cells show values without waiting for the next tick.
            ReloadInstruments();
            // Iterates a copy, because changing a List<T> during foreach would throw.
            foreach (var row in rows.ToList())
            {
                // With no realtime manager the quote is null and the row is skipped.
                var quote = core.RealtimeManager?.GetLastQuote(row.instrument);
                if (quote != null)
                    UpdateLevel1Quote(quote);
            }
            await Task.FromResult(0);
        }

        private async void OnExportListCommand(object sender, CommandEventArgs e)
        {
            string path = null;
            // The dialog is disposed before the file is written; on Cancel the path stays null and
            // nothing is written.
            using (var dialog = new SaveFileDialog { Filter = ListFileFilter, FileName = "Watch.csv" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    path = dialog.FileName;
            if (path != null)
                ExportList(path);
            await Task.FromResult(0);
        }

        private async void OnImportListCommand(object sender, CommandEventArgs e)
        {
            string path = null;
            using (var dialog = new OpenFileDialog { Filter = ListFileFilter })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    path = dialog.FileName;
            if (path != null)
                ShowUnknownSymbols(SubscribeSymbols(System.IO.File.ReadAllLines(path)));
            await Task.FromResult(0);
        }

        private async void OnClearListCommand(object sender, CommandEventArgs e)
        {
            foreach (var instrument in SubscribedInstruments)
                Unsubscribe(instrument);
            await Task.FromResult(0);
        }

        /// <summary>The watch's list files: the instrument manager's import format.</summary>
        private const string ListFileFilter = "Instrument list (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*";

        /// <summary>
        /// Writes the watch's instruments as the instrument manager imports them: a line
        /// "Symbol,Name" and one "symbol,name" line an instrument, in the watch's order.
        /// </summary>
        private void ExportList(string path)
        {
            // SubscribeSymbols recognises this header by its first field, "Symbol", and skips it
            // when the file is imported back.
            var lines = new List<string> { "Symbol,Name" };
            // Commas and semicolons in the name become spaces so the name stays one field; a null
            // name gives a line ending in a bare comma. Rows are taken from rows, not shownRows.
            lines.AddRange(rows.Select(r => r.instrument.Symbol + "," + (r.instrument.Name ?? string.Empty).Replace(',', ' ').Replace(';', ' ')));
            // WriteAllLines replaces any existing file at the path.
            System.IO.File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Adds the instruments whose symbols start the lines (fields end at a comma, semicolon or tab;
        /// a "Symbol" header and lines starting with "#" are skipped); returns the symbols that the
        /// instrument manager does not know.
        /// </summary>
        private List<string> SubscribeSymbols(IEnumerable<string> lines)
        {
            var unknown = new List<string>();
            foreach (var line in lines)
            {
                // Split always returns at least one element, so [0] exists even for an empty line;
                // " ABC ;x" gives "ABC". A tab-separated row copied by OnCopyCommand yields its
                // first shown cell, so a pasted row adds an instrument only when that cell holds
                // the symbol.
                var symbol = line.Split(',', ';', '\t')[0].Trim();
                // The header test ignores case, so "symbol" and "SYMBOL" are skipped too; blank
                // lines and "#" lines are skipped the same way.
                if (symbol.Length == 0 || symbol.StartsWith("#") || symbol.Equals("Symbol", StringComparison.OrdinalIgnoreCase))
                    continue;
                // With no instrument manager, every symbol ends up in the unknown list.
                var instrument = core.InstrumentManager?.GetInstrument(symbol);
                if (instrument == null)
                    unknown.Add(symbol);
                else
                    Subscribe(instrument);
            }
            // Unknown symbols keep their input order; a symbol repeated on several lines appears
            // once per line.
            return unknown;
        }

        private void ShowUnknownSymbols(List<string> unknown)
        {
            // An empty list shows no message.
            if (unknown.Count > 0)
                MessageBox.Show(this, "Unknown instruments: " + string.Join(", ", unknown), "Watch", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private async Task ShareChartAsync(ISocialNetwork socialNetwork, bool includeChart, ChartTradeSharingAction action, bool silent)
        {
        }

        /// <summary>
        /// The create flag lets callers choose between only looking up an existing chart and
        /// allowing one to be made (a day chart of 300 bars); null when there is none.
        /// </summary>
        private IChart GetInstrumentChart(IInstrument instrument, bool create)
        {
            // Without a chart manager nothing is looked up or created.
            var chartManager = core.ChartManager;
            if (chartManager == null)
                return null;
            // Equals is called on the instrument, not on the chart's, so a chart with a null
            // Instrument gives false rather than throwing; the first match wins.
            var chart = chartManager.AllCharts.FirstOrDefault(c => instrument.Equals(c.Instrument));
            // Only a concrete Instrument gets a new chart, a request for 300 day bars; any other
            // IInstrument without a chart returns null.
            if (chart == null && create && instrument is Instrument)
                chart = chartManager.CreateChart(new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 300));
            return chart;
        }

        private bool CanOpenWatch()
        {
            return true;
        }

        private bool CanCloseWatch()
        {
            return true;
        }

        private void OnWatchLoaded(object sender, EventArgs e)
        {
        }

        private void ShareChart(ChartTradeSharingAction action)
        {
        }

        #region IWorkspaceItem Members

        /// <summary>
        /// The states map is shared across the whole workspace save; the watch's state is added to it.
        /// </summary>
        public WorkspaceItemState Save(System.Collections.Generic.IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Only the first sort item is kept; with none, SortColumn is -1 and SortOrder is None.
            var sortItem = sorter.SortItems.FirstOrDefault();
            // Symbols and MarkColors are both taken from rows in the same order, so index i in
            // each describes the same row; both are null when the Instruments flag is off. An
            // unmarked row stores 0, any other its ARGB value. Fields is copied into a new list,
            // and ColumnWidths is saved whatever the flags say.
            WorkspaceItemState result = new WatchWorkspaceItemState
            {
                WatchType = WatchType,
                Symbols = (saveSubItems & WatchComponentWorkspaceSaveSubItems.Instruments) != 0 ? rows.Select(r => r.instrument.Symbol).ToList() : null,
                Fields = (saveSubItems & WatchComponentWorkspaceSaveSubItems.Columns) != 0 ? new List<WatchField>(fields) : null,
                SortColumn = sortItem?.Index ?? -1,
                SortOrder = sortItem?.SortOrder ?? SortOrder.None,
                Filter = filterText,
                MarkColors = (saveSubItems & WatchComponentWorkspaceSaveSubItems.Instruments) != 0 ? rows.Select(r => r.Tint.IsEmpty ? 0 : r.Tint.ToArgb()).ToList() : null,
                ColumnWidths = GetColumnWidths().ToList()
            };
            // A null map is allowed and the state is still returned; saving twice into one map
            // replaces this watch's earlier entry.
            if (states != null)
                states[this] = result;
            return result;
        }

        #endregion

        #region ITemplatable Members

        public void ApplyTemplate(TemplateItem template)
        {
        }

        private void RefreshColumns()
        {
        }

        public TemplateItem GetTemplate()
        {
            TemplateItem result = null;
            return result;
        }

        #endregion

        /// <summary>
        /// The columns' shares of the grid's width, in column order.
        /// </summary>
        float[] GetColumnWidths()
        {
            // The array is returned as is; Save copies it with ToList.
            float[]
            result = CurrentColumnsFillWidth;
            return result;
        }

        void OnGridMouseDown(object sender, MouseEventArgs e)
        {
        }

        void OnGridMouseUp(object sender, MouseEventArgs e)
        {
        }

        void OnGridDragEnter(object sender, DragEventArgs e)
        {
        }

        void OnGridDragDrop(object sender, DragEventArgs e)
        {
        }
        /// <summary>
        /// Dialog keys go on to the base class and the parent form.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }
        void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        void OnCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the right button's release opens the menu; other buttons do nothing here.
            if (e.Button == MouseButtons.Right)
                ShowCellContextMenu(e);
        }
        void ShowCellContextMenu(DataGridViewCellMouseEventArgs e)
        {
            // Right-clicking a row that is not selected replaces the selection with that row, so
            // the menu acts on the clicked row; right-clicking a row already selected keeps a
            // multi-row selection. The header row (index -1) never changes the selection.
            if (e.RowIndex >= 0 && e.RowIndex < shownRows.Count && !grid.Rows[e.RowIndex].Selected)
            {
                grid.ClearSelection();
                grid.Rows[e.RowIndex].Selected = true;
            }
            var column = e.ColumnIndex;
            // Stored for MoveColumn, which the Move Column items reach through their handlers; it
            // is -1 when the click was on the row header.
            menuColumn = column;
            // Counted after the reselection above, so the clicked row counts as selected.
            var selected = SelectedRows.Count > 0;
            var menu = new ContextMenuStrip();
            menu.Items.Add("Add Instrument", null, (s, a) => OnLoadInstrumentsAsync(s, a));
            menu.Items.Add("Remove Instrument", null, (s, a) => OnRemoveInstrumentCommandAsync(s, null)).Enabled = selected;
            // A fresh Open Chart command, so disabling it here affects only this menu.
            var openChart = GetDefaultCommand();
            openChart.Enabled = selected;
            menu.Items.Add(openChart);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(GetCopyCommand());
            menu.Items.Add(GetPasteCommand());
            menu.Items.Add(GetDeleteCommand());
            menu.Items.Add(new ToolStripSeparator());
            var mark = new ToolStripMenuItem("Mark") { Enabled = selected };
            // One item per palette, painted in its back color; clicking one stores the color in
            // markColor before MarkItem(true) uses it.
            foreach (var palette in new[] { LightGreenStyle, LightPinkStyle, PowderBlueStyle, DarkCyanStyle, DeepPinkStyle })
            {
                // A local declared inside the loop, so each item's lambda keeps its own color
                // rather than the last one.
                var color = palette.BackColor;
                mark.DropDownItems.Add(color.Name, null, (s, a) =>
                {
                    markColor = color;
                    MarkItem(true);
                }).BackColor = color;
            }
            menu.Items.Add(mark);
            menu.Items.Add("Reset Mark", null, (s, a) => ResetMarkedItem()).Enabled = selected;
            menu.Items.Add(new ToolStripSeparator());
            // The column is captured when the menu opens, so a later click on another cell does
            // not change what these items act on; all four need a real column.
            menu.Items.Add("Sort Ascending", null, (s, a) => SortColumn(column, SortOrder.Ascending)).Enabled = column >= 0;
            menu.Items.Add("Sort Descending", null, (s, a) => SortColumn(column, SortOrder.Descending)).Enabled = column >= 0;
            menu.Items.Add("Move Column Left", null, (s, a) => OnMoveColumnLeftCommand(s, null)).Enabled = column >= 0;
            menu.Items.Add("Move Column Right", null, (s, a) => OnMoveColumnRightCommand(s, null)).Enabled = column >= 0;
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Refresh", null, (s, a) => OnRefreshDataCommand(s, null));
            menu.Items.Add(GetExportCommand());
            menu.Items.Add("Import List...", null, (s, a) => OnImportListCommand(s, null));
            // Enabled only while the watch holds at least one row.
            menu.Items.Add("Clear List", null, (s, a) => OnClearListCommand(s, null)).Enabled = rows.Count > 0;
            // The cursor's screen position is converted to grid coordinates so the menu opens
            // under the pointer.
            menu.Show(grid, grid.PointToClient(Cursor.Position));
        }
        void OnCellMouseEnter(object sender, DataGridViewCellMouseEventArgs e)
        {
        }


        void OnCellMouseLeave(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        void OnCellClick2(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// A double-click on a row runs the default command: open its chart.
        /// </summary>
        void OnCellDoubleClick2(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or past the shown rows are ignored; the click runs
            // OnOpenChartCommand, which acts on SelectedInstruments.
            if (e.RowIndex >= 0 && e.RowIndex < shownRows.Count)
                GetDefaultCommand()?.PerformClick();
        }
        void OnCellContentClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        #region IInstrumentConnector implementation
        /// <summary>
        /// The holders that follow the watch's selected instrument.
        /// </summary>
        public IEnumerable<IInstrumentHolder> InstrumentHolders { get { return instrumentHolders; } }
        #endregion
        public void Connect(IInstrumentHolder instrumentHolder)
        {
            // Connecting the same holder twice has no effect, so it is notified once per selection
            // change.
            if (!instrumentHolders.Contains(instrumentHolder))
                instrumentHolders.Add(instrumentHolder);
        }

        void AddInstrumentRow(Instrument instrument)
        {
            // One slot for each WatchField member, indexed by the member's int value; only Symbol
            // is filled here, the other cells wait for quote data.
            var values = new object[Enum.GetValues(typeof(WatchField)).Length];
            values[(int)WatchField.Symbol] = instrument.Symbol;
            rows.Add(new WatchRow(instrument, values, grid) { Position = GetPositionType(instrument) });
            // The row is added before subscribing, and the cached last quote is applied next so
            // the new row shows data at once.
            AddSubscription(instrument.Symbol, instrument);
            var quote = core.RealtimeManager?.GetLastQuote(instrument);
            if (quote != null)
                UpdateLevel1Quote(quote);
            RefreshData();
        }
        void OnInstrumentsChanged(object sender, System.EventArgs e)
        {
        }
        void OnSettingsChanged(object sender, System.EventArgs e)
        {
        }

        void ReloadInstruments()
        {
            foreach (var row in rows)
            {
                // Removing before adding renews each row's subscription rather than doubling it.
                RemoveSubscription(row.instrument.Symbol, row.instrument);
                AddSubscription(row.instrument.Symbol, row.instrument);
            }
            RefreshData();
        }

        void UpdateWatchLayout()
        {
        }

        void UpdateRowColors()
        {
        }

        void SaveColumnLayout2()
        {
        }

        bool CanResetColumnLayout()
        {
            return true;
        }

        void ResetColumnLayout2()
        {
        }
        bool InvalidateCommand(ref NCommand CommandVar, Func<NCommand> CommandAction, int? MenuItemId = null)
        {
            return true;
        }
        void OnToolbarCommand(object sender, CommandEventArgs e)
        {
        }

        void HideToolbar()
        {
        }
        void OnAddColumnCommand(object sender, CommandEventArgs e)
        {
            // The popup is placed at the cursor, offset by the grid's location; OnColumnChanged
            // handles the column it picks.
            var popup = new Popups.FilterPopup(core, "AddColumn", grid, grid.Location + new Size(grid.PointToClient(Cursor.Position)));
            popup.GetOwnerControl().AddColumnChanged(OnColumnChanged);
        }
        void OnColumnChanged(object sender, EventArgs<ColumnBase> e)
        {
            // AddColumn returns the new column's index, which the sort below uses; an HTML column
            // that carries a sort direction is sorted right away.
            var index = AddColumn(e.Value);
            var column = e.Value as ValbeZa.DefaultColumns.CColumnHtml;
            if (column != null && column.SortType != ValbeZa.DefaultColumns.SortDirection.None)
                SortColumn(index, column.SortType == ValbeZa.DefaultColumns.SortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending);
        }
        void RebuildColumns2()
        {
        }

        void OnColumnsReordered(object sender, EventArgs e)
        {
        }
        void ResetScroll()
        {
        }
        void OnHideColumnCommand(object sender, CommandEventArgs e)
        {
        }
        void OnShowColumnCommand(object sender, CommandEventArgs e)
        {
        }
        void OnMoveColumnLeftCommand(object sender, CommandEventArgs e)
        {
            MoveColumn(false);
        }
        void OnMoveColumnRightCommand(object sender, CommandEventArgs e)
        {
            MoveColumn(true);
        }
        /// <summary>The grid column the context menu was opened on; -1 outside the columns.</summary>
        int menuColumn = -1;
        /// <summary>
        /// Swaps the context menu's column (else the current cell's) with the shown column beside it.
        /// </summary>
        void MoveColumn(bool right)
        {
            // Example: a menu opened on column 3 gives 3; with menuColumn at -1 the current cell's
            // column is used; with no current cell either, index is -1 and nothing moves.
            var index = menuColumn >= 0 ? menuColumn : grid.CurrentCell?.ColumnIndex ?? -1;
            if (index < 0 || index >= grid.Columns.Count)
                return;
            // Hidden columns are skipped and neighbours are found by Index, not DisplayIndex. With
            // columns 0 to 4 and column 3 hidden, moving column 2 right swaps it with 4; at either
            // edge other is null and nothing happens.
            var other = right ? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Index > index && c.Visible) : grid.Columns.Cast<DataGridViewColumn>().LastOrDefault(c => c.Index < index && c.Visible);
            if (other != null)
                ExchangeColumns(index, other.Index);
        }
        void OnSortAscendingCommand(object sender, CommandEventArgs e)
        {
            // Without a current cell the first column is sorted.
            SortColumn(grid.CurrentCell?.ColumnIndex ?? 0, SortOrder.Ascending);
        }
        void OnSortDescendingCommand(object sender, CommandEventArgs e)
        {
            SortColumn(grid.CurrentCell?.ColumnIndex ?? 0, SortOrder.Descending);
        }
        void OnFilterCommand(object sender, CommandEventArgs e)
        {
            // The text is trimmed, so a box of only spaces clears the filter and
            // IsInstrumentVisible shows every row.
            filterText = filterBox.Text.Trim();
            RefreshData();
        }
        void OnGroupCommand(object sender, CommandEventArgs e)
        {
        }
        void OnUngroupCommand(object sender, CommandEventArgs e)
        {
        }
        /// <summary>
        /// Puts the selected rows on the clipboard: a line a row, its shown values in the grid's column
        /// order, separated by tabs.
        /// </summary>
        void OnCopyCommand(object sender, CommandEventArgs e)
        {
            // Visible columns in DisplayIndex order, so the copied text matches what is on screen.
            var gridColumns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // Rows are sorted by Index, so lines come out top to bottom whatever order they were
            // selected in; each cell gives its formatted, shown text.
            var lines = grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index)
                .Select(r => string.Join("\t", gridColumns.Select(c => Convert.ToString(r.Cells[c.Index].FormattedValue))));
            var text = string.Join(Environment.NewLine, lines);
            // An empty selection leaves the clipboard as it was.
            if (text.Length > 0)
                Clipboard.SetText(text);
        }
        void OnSelectionChanged(object sender, EventArgs e)
        {
            // When nothing is selected, no holder or listener is told.
            var row = SelectedRow;
            if (row == null)
                return;
            // Each connected holder receives the instrument before SelectedInstrumentChanged is
            // raised.
            foreach (var holder in instrumentHolders)
                holder.SetInstrument(row.Instrument);
            SelectedInstrumentChanged?.Invoke(this, new InstrumentRowEventArgs(row.Instrument, row));
        }
        /// <summary>
        /// Adds the instruments whose symbols start the clipboard's text lines (as copied rows do).
        /// </summary>
        void OnPasteCommand(object sender, CommandEventArgs e)
        {
            if (Clipboard.ContainsText())
                ShowUnknownSymbols(SubscribeSymbols(Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
        }
        void OnPrintCommand(object sender, CommandEventArgs e)
        {
        }
        bool CanRunListCommand(IInstrumentsList instrumentsList, NCommand command)
        {
            return true;
        }
        async void OnLoadInstrumentsAsync(object sender, EventArgs e)
        {
            // A null result, such as a cancelled picker or no instrument manager, adds nothing.
            var instrument = core.InstrumentManager?.SelectInstrument();
            if (instrument != null)
                Subscribe(instrument);
            await Task.FromResult(0);
        }
        async void OnRemoveInstrumentCommandAsync(object sender, CommandEventArgs e)
        {
            // Copied to a list before unsubscribing, so removals cannot disturb the selection
            // being enumerated.
            foreach (var instrument in SelectedInstruments.Where(CanRemoveInstrument).ToList())
                Unsubscribe(instrument);
            await Task.FromResult(0);
        }
        void OnAddListCommand(object sender, CommandEventArgs e)
        {
        }
        void OnDeleteListCommand(object sender, CommandEventArgs e)
        {
        }
        void OnRenameListCommand(object sender, CommandEventArgs e)
        {
        }
        void OnMoveUpCommand(object sender, CommandEventArgs e)
        {
        }
        void OnMoveDownCommand(object sender, CommandEventArgs e)
        {
        }
        void OnSelectAllCommand(object sender, CommandEventArgs e)
        {
        }
        void OnDeselectAllCommand(object sender, CommandEventArgs e)
        {
        }
        void OnInvertSelectionCommand(object sender, CommandEventArgs e)
        {
        }
        void OnExportCsvCommand(object sender, CommandEventArgs e)
        {
        }
        void OnExportExcelCommand(object sender, CommandEventArgs e)
        {
        }
        void OnAlertCommand(object sender, CommandEventArgs e)
        {
        }
        void OnNotesCommand(object sender, CommandEventArgs e)
        {
        }
        void OnTradeCommand(object sender, CommandEventArgs e)
        {
        }
        void OnOrderCommand(object sender, CommandEventArgs e)
        {
        }
        void OnPositionCommand(object sender, CommandEventArgs e)
        {
        }
        void OnChartCommand(object sender, CommandEventArgs e)
        {
        }
        void OnStatisticsCommand(object sender, CommandEventArgs e)
        {
        }
        void OnRefreshCommand(object sender, CommandEventArgs e)
        {
        }
        void OnPauseUpdatesCommand(object sender, CommandEventArgs e)
        {
        }
        void OnResumeUpdatesCommand(object sender, CommandEventArgs e)
        {
        }
        void ClearWatchRows()
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Feeds and trading events are released before the scheduler and the base control
                // are disposed.
                UnsubscribeEvents();
                resortScheduler?.Dispose();
            }
            base.Dispose(disposing);
        }
        void UnsubscribeEvents()
        {
            // Each row's Level 1 feed is dropped with the same level1Subscriber.
            foreach (var row in rows)
                core.RealtimeManager?.UnsubscribeLevel1(row.instrument, level1Subscriber);
            if (core.RealtimeManager != null)
                core.RealtimeManager.DayOHLCVUpdate -= OnDayOHLCVUpdate;
            var tradingManager = core.TradingManager;
            if (tradingManager != null)
            {
                tradingManager.AccountChanged -= OnAccountChanged;
                tradingManager.DefaultAccountChanged -= OnAccountChanged;
                tradingManager.TradingDatafeedChanged -= OnDatafeedChanged;
                tradingManager.NewTrade -= OnTradeOpened;
                tradingManager.TradeChanged -= OnTradeUpdated;
                tradingManager.TradeClosed -= OnTradeClosed;
            }
        }
        bool HasInstruments(IInstrumentsList instrumentsList)
        {
            return true;
        }
        bool IsSupportedType(Type type)
        {
            return true;
        }
        void OnPinCommand(object sender, CommandEventArgs e)
        {
        }
        void OnUnpinCommand(object sender, CommandEventArgs e)
        {
        }
        void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The item's Name, not its shown text, selects the command.
            HandleToolbarCommand(e.ClickedItem.Name, null);
        }
        int CompareRows(ColumnInfo column)
        {
            return 0;
        }
        void SortRows()
        {
            // Sorting is carried out by the data refresh.
            RefreshData();
        }
        /// <summary>
        /// An instrument is shown when its symbol contains the filter text, case aside.
        /// </summary>
        bool IsInstrumentVisible(IInstrument instrument)
        {
            // A null or empty filter shows every instrument, and a null symbol counts as empty;
            // the match ignores case and may fall anywhere, so "usd" matches "EURUSD".
            return string.IsNullOrEmpty(filterText) || (instrument.Symbol ?? string.Empty).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        [DebuggerHidden]
        void RaiseWatchChanged(EventArgs e)
        {
        }
        void OnDataBound(object sender)
        {
        }
        List<Instrument> QueryInstruments(WatchGridView gridView)
        {
            return null;
        }
        bool CanDeleteList(IInstrumentsList instrumentsList)
        {
            return true;
        }
        bool CanRemoveInstrument(IInstrument instrument)
        {
            return true;
        }
        void SelectRow2(int rowIndex)
        {
        }
        MenuCommand FindMenuCommand(string name)
        {
            return null;
        }
        MenuCommand FindToolbarCommand(string name)
        {
            return null;
        }
        void OnContextMenuOpening(object sender, EventArgs e)
        {
        }
        void OnInstrumentSelected(object sender, IInstrument instrument)
        {
        }
        bool CanExecuteToolbarCommand(string name, ToolbarCommand command)
        {
            return true;
        }
        bool CanShowRows(ColumnIndexPair<int, ColumnInfo> pair)
        {
            return true;
        }
        string GetRowText(ColumnIndexPair<int, ColumnInfo> pair)
        {
            return null;
        }
        string GetColumnText(int columnIndex)
        {
            return null;
        }
        /// <summary>
        /// The command a double-click or default action runs: Open Chart.
        /// </summary>
        NCommand GetDefaultCommand()
        {
            // A new command with its own Click handler on each call, so each menu or double-click
            // gets an independent copy.
            var command = new NCommand("Open Chart") { Name = "OpenChart" };
            command.Click += OnOpenChartCommand;
            return command;
        }
        #endregion Methods
    }
}
