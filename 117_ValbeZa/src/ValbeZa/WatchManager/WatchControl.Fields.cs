/*
 * Hosts a grid-based watch list of instruments with a toolbar and filter box, and keeps each row's
 * change and percent change up to date from quotes and day bars. The constructor builds the
 * controls, hooks the grid, toolbar and core manager events, and builds the columns from the
 * current field list. Subscribe and Unsubscribe add and remove rows only when the controller
 * permits. SortColumn keeps at most one sort item and sets the matching header glyph. Restore
 * loads a saved state in a set order: fields and columns first, then instruments and their tints,
 * column widths, filter text and sort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using WatchGrid;

namespace ValbeZa.WatchManager
{
    public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, IWorkspaceItem, IControl, IDisposable, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
    {
        /// <summary>
        /// Fields a new watch starts with; the fields list below begins as a copy of this array.
        /// </summary>
        private static readonly WatchField[] DefaultFields = { WatchField.Symbol, WatchField.Last, WatchField.Change, WatchField.ChangePercent, WatchField.Bid, WatchField.Ask, WatchField.Volume };

        private static readonly ColorPalette LightGreenStyle;
        private static readonly ColorPalette LightPinkStyle;
        private static readonly ColorPalette PowderBlueStyle;
        private static readonly ColorPalette DarkCyanStyle;
        private static readonly ColorPalette DeepPinkStyle;

        private readonly ICore core;
        private readonly WatchGridView grid;
        private readonly ToolStrip toolbar;
        private readonly TextBox filterBox;
        /// <summary>All rows, in the order the instruments were added.</summary>
        private readonly List<WatchRow> rows = new List<WatchRow>();
        /// <summary>The rows the grid shows: those the filter lets through, in sort order.</summary>
        private readonly List<WatchRow> shownRows = new List<WatchRow>();
        private readonly List<IColumn> columns = new List<IColumn>();
        /// <summary>
        /// Which values the columns show; it is replaced as a whole when a saved state has a
        /// non-empty field list.
        /// </summary>
        private readonly List<WatchField> fields = new List<WatchField>(DefaultFields);
        /// <summary>
        /// Holds the current sort; SortColumn clears it on every call, so it has either no item or
        /// one.
        /// </summary>
        private readonly RowSorter sorter = new RowSorter();
        private readonly List<IInstrumentHolder> instrumentHolders = new List<IInstrumentHolder>();
        private readonly Level1SubscribeDelegate level1Subscriber;
        private WatchComponentWorkspaceSaveSubItems saveSubItems = WatchComponentWorkspaceSaveSubItems.All;
        private WatchComponentType watchType;
        private IWatchControlController controller;
        private string filterText = string.Empty;

        public WatchControl(ICore core)
        {
            this.core = core;
            // The quote handler is kept in a field so the same delegate instance is available for
            // both subscribing and unsubscribing.
            level1Subscriber = OnLevel1Quote;
            // A default controller that permits every action, until the Controller property
            // replaces it.
            controller = new WatchControlPolicies.WatchControlController(this);

            grid = new WatchGridView { Dock = DockStyle.Fill };
            grid.CellValueNeeded += (s, e) => OnCellValuePulled(e);
            // Clicking the column that is first in the sort and ascending sorts it descending; any
            // other click sorts that column ascending.
            grid.ColumnHeaderMouseClick += (s, e) => SortColumn(e.ColumnIndex, sorter.SortItems.Count > 0 && sorter.SortItems[0].Index == e.ColumnIndex && sorter.SortItems[0].SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
            grid.SelectionChanged += OnSelectionChanged;
            grid.CellMouseUp += OnCellMouseUp;
            grid.CellFormatting += OnCellFormatting;
            grid.CellDoubleClick += OnCellDoubleClick2;
            grid.KeyDown += OnGridKeyDown;

            filterBox = new TextBox { Name = "Filter", Width = 150, Dock = DockStyle.Right };
            // Every edit to the filter text, including Restore setting it, runs the filter
            // command.
            filterBox.TextChanged += (s, e) => OnFilterCommand(s, null);
            toolbar = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
            toolbar.Items.Add(new ToolStripButton("Add", null, (s, e) => OnLoadInstrumentsAsync(s, e)) { Name = "AddInstrument" });
            toolbar.Items.Add(new ToolStripButton("Remove", null, (s, e) => OnRemoveInstrumentCommandAsync(s, null)) { Name = "RemoveInstrument" });
            // These buttons have no click handler of their own and are handled only through the
            // toolbar's ItemClicked event by their names.
            toolbar.Items.Add(new ToolStripButton("Chart") { Name = "OpenChart" });
            toolbar.Items.Add(new ToolStripButton("Refresh") { Name = "RefreshData" });
            toolbar.Items.Add(new ToolStripButton("Import") { Name = "ImportList" });
            toolbar.Items.Add(new ToolStripButton("Export") { Name = "ExportList" });
            toolbar.Items.Add(new ToolStripButton("Clear") { Name = "ClearList" });
            toolbar.ItemClicked += OnToolStripItemClicked;
            toolbar.Items.Add(new ToolStripLabel("Filter:") { Alignment = ToolStripItemAlignment.Right });

            // Each manager may be absent, so its events are hooked only when it exists.
            if (core.RealtimeManager != null)
                core.RealtimeManager.DayOHLCVUpdate += OnDayOHLCVUpdate;
            var tradingManager = core.TradingManager;
            if (tradingManager != null)
            {
                tradingManager.AccountChanged += OnAccountChanged;
                tradingManager.DefaultAccountChanged += OnAccountChanged;
                tradingManager.TradingDatafeedChanged += OnDatafeedChanged;
                tradingManager.NewTrade += OnTradeOpened;
                tradingManager.TradeChanged += OnTradeUpdated;
                tradingManager.TradeClosed += OnTradeClosed;
            }

            // The panel is two pixels taller than the filter box so the box fits inside it.
            var top = new Panel { Dock = DockStyle.Top, Height = filterBox.Height + 2 };
            top.Controls.Add(toolbar);
            top.Controls.Add(filterBox);
            // Docking is laid out from the last added control back to the first, so the top panel
            // claims its strip before the grid fills the rest; inside the panel, the right-docked
            // filter box likewise is placed before the toolbar fills the remaining width.
            Controls.Add(grid);
            Controls.Add(top);
            // Runs last so the columns are built from the fields list after the grid exists.
            RebuildColumns();
        }

        /// <summary>
        /// Ctrl+C copies the selected rows, Ctrl+V pastes instruments, Del removes the selected rows.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.C))
                OnCopyCommand(this, null);
            else if (e.KeyData == (Keys.Control | Keys.V))
                OnPasteCommand(this, null);
            else if (e.KeyData == Keys.Delete)
                OnRemoveInstrumentCommandAsync(this, null);
            else
                return;
            // Only reached when one of the three keys matched; other keys stay unhandled for the
            // grid.
            e.Handled = true;
        }

        /// <summary>
        /// A day bar that comes after the quotes moves the row's change to the day's open.
        /// </summary>
        private void OnDayOHLCVUpdate(object sender, DayOHLCVEventArgs e)
        {
            // The event can arrive off the UI thread; it is re-posted to the UI thread, but only
            // once the handle exists, because BeginInvoke needs it.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(() => OnDayOHLCVUpdate(sender, e)));
                return;
            }
            var row = e.DayOHLCV?.Instrument == null ? null : (WatchRow)GetRowByInstrument(e.DayOHLCV.Instrument);
            var last = row?.Values[(int)WatchField.Last];
            // Skips rows with no last price yet and days without a positive open, which also keeps
            // UpdateChange from dividing by zero.
            if (last == null || e.DayOHLCV.Open <= 0)
                return;
            row.ReferencePrice = e.DayOHLCV.Open;
            UpdateChange(row);
            RefreshData();
        }

        /// <summary>
        /// The change and percent change of the row's last price from its reference price.
        /// </summary>
        private static void UpdateChange(WatchRow row)
        {
            // The Last value must be boxed as a double for this cast to work. Example: last 105
            // and reference 100 give a change of 5 and a percent change of 5.
            var last = (double)row.Values[(int)WatchField.Last];
            row.Values[(int)WatchField.Change] = last - row.ReferencePrice;
            row.Values[(int)WatchField.ChangePercent] = (last - row.ReferencePrice) / row.ReferencePrice * 100;
        }

        private static Color GetBorderColor(Color backColor)
        {
            // A darker shade of the row color, drawn by ControlPaint.
            return ControlPaint.Dark(backColor);
        }

        public event EventHandler<InstrumentRowEventArgs> InstrumentSubscribed;
        public event EventHandler<InstrumentRowEventArgs> InstrumentUnsubscribed;
        public event EventHandler<InstrumentPauseEventArgs> InstrumentPaused;
        public event EventHandler<ColumnEventArgs> ColumnAdded;
        public event EventHandler<ColumnEventArgs> ColumnRemoved;
        public event EventHandler ColumnsEdited;
        public event EventHandler<InstrumentRowEventArgs> SelectedInstrumentChanged;
        public event EventHandler<CellEditedEventArgs> CellEditedByUser;
        public event EventHandler<ColumnEventArgs> CellClick;

        /// <summary>
        /// Adds a row for the instrument and subscribes it to level 1 quotes; an instrument already
        /// in the watch, or one the controller refuses, is not added again.
        /// </summary>
        public bool Subscribe(IInstrument instrument)
        {
            var item = instrument as Instrument;
            // Only the concrete Instrument type is accepted, and an instrument already in the
            // watch is turned away before the controller is asked.
            if (item == null || ContainsInstrument(item) || !controller.AllowUserSubscribe(item))
                return false;
            AddInstrumentRow(item);
            return true;
        }

        public void Unsubscribe(IInstrument instrument)
        {
            var row = (WatchRow)GetRowByInstrument(instrument);
            if (row == null || !controller.AllowUserUnsubscribe(instrument))
                return;
            // The row is taken out of rows before its subscription is dropped, and the grid is
            // refreshed afterwards.
            rows.Remove(row);
            RemoveSubscription(row.instrument.Symbol, row.instrument);
            RefreshData();
        }

        public IApiCalculationManager CalculationManager
        {
            get { return this; }
        }

        public IWatchControlController Controller
        {
            get { return controller; }
            // Setting null puts back a new default controller, so controller is never null.
            set { controller = value ?? new WatchControlPolicies.WatchControlController(this); }
        }

        public bool EnableSoundAlerts
        {
            get { return false; }
        }

        /// <summary>
        /// A column asks for its values to be shown again.
        /// </summary>
        public void UpdateRequest(IApiBase item)
        {
            RefreshLayout();
        }

        public IEnumerable<Instrument> GetSelectedInstruments()
        {
            return SelectedInstruments;
        }

        public void ReloadWatch()
        {
            ReloadInstruments();
        }

        public void RestoreColumnWight()
        {
            UpdateLayout();
        }

        public Task ReloadSelectedInstrumentListsAsync()
        {
            // The lists are reloaded together; Subscribe skips duplicates, so an instrument that
            // appears in several lists gets a single row.
            return Task.WhenAll(InstrumentsLists.Select(ReloadInstrumentListAsync).ToArray());
        }

        public Task ReloadInstrumentListAsync(IInstrumentsList list)
        {
            // With no instrument manager the list gives nothing, and the method still returns a
            // finished task, since it does its work synchronously.
            foreach (var instrument in core.InstrumentManager?.GetInstruments(list.Name) ?? new List<Instrument>())
                Subscribe(instrument);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Sorts the rows by the column; a null order, or the same order again with resetIfEqual,
        /// clears the sort.
        /// </summary>
        public bool SortColumn(int columnIndex, SortOrder? sortOrder, bool force = false, bool resetIfEqual = false)
        {
            // An index outside the grid's columns, or a sort the controller refuses, returns false
            // and leaves the current sort as it was.
            if (columnIndex < 0 || columnIndex >= grid.Columns.Count || !controller.AllowUser2SortColumn(GetColumnAt(columnIndex), columnIndex))
                return false;
            var current = sorter.SortItems.FirstOrDefault();
            sorter.SortItems.Clear();
            // Example: with column 2 sorted ascending, a call for column 2 ascending with
            // resetIfEqual set adds no item, so the sort is cleared and every glyph is set to
            // None.
            if (sortOrder.HasValue && sortOrder != SortOrder.None && !(resetIfEqual && current != null && current.Index == columnIndex && current.SortOrder == sortOrder))
                sorter.SortItems.Add(new WatchControlSortItem { Index = columnIndex, SortOrder = sortOrder.Value });
            foreach (DataGridViewColumn column in grid.Columns)
                column.HeaderCell.SortGlyphDirection = sorter.SortItems.Count > 0 && column.Index == columnIndex ? sortOrder.Value : SortOrder.None;
            SortRows();
            return true;
        }

        /// <summary>
        /// The watch list has no social trading button.
        /// </summary>
        public void SetSocialTradingTradeRootButtonState(bool isEnable)
        {
        }

        /// <summary>
        /// Puts back the instruments, fields, sort and filter of a saved watch.
        /// </summary>
        internal void Restore(WatchWorkspaceItemState state)
        {
            // A missing or empty field list keeps the current fields and columns.
            if (state.Fields != null && state.Fields.Count > 0)
            {
                fields.Clear();
                fields.AddRange(state.Fields);
                RebuildColumns();
            }
            var symbols = state.Symbols ?? new List<string>();
            for (var i = 0; i < symbols.Count; i++)
            {
                var instrument = core.InstrumentManager?.GetInstrument(symbols[i]);
                // Mark colors line up with symbols by index, and zero means no tint. The tint is
                // set only when Subscribe succeeds and goes on the last row in rows; a duplicate
                // or unknown symbol gets none.
                if (instrument != null && Subscribe(instrument) && state.MarkColors != null && i < state.MarkColors.Count && state.MarkColors[i] != 0)
                    rows[rows.Count - 1].Tint = Color.FromArgb(state.MarkColors[i]);
            }
            if (state.ColumnWidths != null)
                CurrentColumnsFillWidth = state.ColumnWidths.ToArray();
            filterBox.Text = state.Filter ?? string.Empty;
            // A negative saved column means the watch was unsorted.
            if (state.SortColumn >= 0)
                SortColumn(state.SortColumn, state.SortOrder);
        }
    }
}
