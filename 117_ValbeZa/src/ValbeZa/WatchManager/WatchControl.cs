/*
 * Drives a virtual-mode DataGridView that shows one row per subscribed instrument, with live
 * level-1 prices, position colours and user marks. Every subscribed row is kept in rows, and
 * RefreshData filters and sorts them into shownRows; grid row indexes always refer to shownRows,
 * and the grid pulls its text through OnCellValuePulled and its colours through OnCellFormatting.
 * Grid columns are the built-in fields first and the added IColumn objects after them, so an added
 * column's grid index is fields.Count plus its index in columns. Adding, replacing, removing or
 * swapping columns rebuilds every grid column and re-applies the kept fill widths. Quote and trade
 * callbacks are moved onto the UI thread with BeginInvoke once the handle exists, update a row's
 * values or position, and then repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
	public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, IWorkspaceItem, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
	{
        public void UnsubscribeAll()
		{
            // Each subscription is dropped while the row is still in rows, so the
            // InstrumentUnsubscribed event raised by RemoveSubscription can still find and pass
            // the row; clearing rows first would hand listeners a null row.
            foreach (var row in rows)
                RemoveSubscription(row.instrument.Symbol, row.instrument);
            rows.Clear();
            // shownRows is rebuilt from the now empty rows, so the grid's row count drops to zero.
            RefreshData();
        }

		private void AddSubscription(string objectName, Instrument objParameter)
		{
		    core.RealtimeManager?.SubscribeLevel1(objParameter, level1Subscriber);
		    // GetRowByInstrument searches rows, so the event carries the row only if it was added
		    // to rows before this call; otherwise the row argument is null.
		    InstrumentSubscribed?.Invoke(this, new InstrumentRowEventArgs(objParameter, GetRowByInstrument(objParameter)));
		}

		private void RemoveSubscription(string objectName, Instrument objParameter)
		{
		    core.RealtimeManager?.UnsubscribeLevel1(objParameter, level1Subscriber);
		    InstrumentUnsubscribed?.Invoke(this, new InstrumentRowEventArgs(objParameter, GetRowByInstrument(objParameter)));
		}

		public int AddColumn(IColumn column, int? displayIndex = null)
		{
		    // The display index is capped at the end of the list, so a null or too-large index
		    // appends the column. A negative index is not capped and makes Insert throw.
		    var index = Math.Min(displayIndex ?? columns.Count, columns.Count);
		    columns.Insert(index, column);
		    RebuildColumns();
		    ColumnAdded?.Invoke(this, new ColumnEventArgs(column));
		    // Returns the grid column index, because fields come before added columns: with 5
		    // fields and 2 added columns, displayIndex 10 is capped to 2 and the result is 7.
		    return fields.Count + index;
		}

		public void EditColumns(IEnumerable<IColumn> columns)
		{
		    // The whole set is replaced in one go and only ColumnsEdited is raised, with no
		    // per-column added or removed events.
		    this.columns.Clear();
		    this.columns.AddRange(columns);
		    RebuildColumns();
		    ColumnsEdited?.Invoke(this, EventArgs.Empty);
		}

		public void RemoveColumn(int index)
		{
		    // The index is a grid column index, so a field column (index below fields.Count) or an
		    // index past the end yields null and nothing is removed.
		    var column = GetColumnAt(index);
		    if (column != null)
		        RemoveColumn(column);
		}

		public void RemoveColumn(IColumn column)
		{
		    if (!columns.Remove(column))
		        return;
		    RebuildColumns();
		    ColumnRemoved?.Invoke(this, new ColumnEventArgs(column));
		}

		public void RemoveColumns(Predicate<IColumn> predicate)
		{
		    // The matches are copied first because each RemoveColumn changes columns during the
		    // loop. Every match rebuilds the grid and raises its own ColumnRemoved.
		    foreach (var column in columns.Where(c => predicate(c)).ToList())
		        RemoveColumn(column);
		}

		public bool IsColumnVisible(int index)
		{
		    // An index outside the grid's columns reads as hidden instead of throwing.
		    return index >= 0 && index < grid.Columns.Count && grid.Columns[index].Visible;
		}

		public void SetColumnVisible(int index, bool visible)
		{
		    if (index >= 0 && index < grid.Columns.Count)
		        grid.Columns[index].Visible = visible;
		}

		/// <summary>
		/// Marks the shown row at the index with the colour; an empty colour takes the mark away.
		/// </summary>
		public void SetMarkColor(int index, Color color)
		{
		    // The index counts shown rows in their sorted, filtered order, not positions in rows;
		    // an index out of range does nothing.
		    var row = GetRowAt(index) as WatchRow;
		    if (row == null)
		        return;
		    row.Tint = color;
		    RefreshLayout();
		}

		/// <summary>
		/// Marks the selected rows (from the context menu: the row clicked, which it selects) with the
		/// mark colour.
		/// </summary>
		public void MarkItem(bool fromContextMenu)
		{
		    // An empty markColor falls back to the light green palette's back colour.
		    var color = markColor.IsEmpty ? GetDefaultMarkColor() : markColor;
		    foreach (WatchRow row in SelectedRows)
		        row.Tint = color;
		    RefreshLayout();
		}

		/// <summary>
		/// Takes the mark and the cell colours away from the selected rows.
		/// </summary>
		public void ResetMarkedItem()
		{
		    foreach (WatchRow row in SelectedRows)
		    {
		        // Clearing the tint and the per-cell colours lets OnCellFormatting fall back to
		        // the grid's default style, or to the position colour on the symbol cell.
		        row.Tint = Color.Empty;
		        row.CellColors.Clear();
		    }
		    RefreshLayout();
		}

		/// <summary>The colour MarkItem marks rows with; empty for the default one.</summary>
		private Color markColor;

        private void RefreshColumn(int mode)
        {
        }

        /// <summary>
        /// Swaps two grid columns (by their indexes), both fields or both added columns, with their
        /// widths and sort; the fields' order is the one the workspace keeps.
        /// </summary>
        internal void ExchangeColumns(int first, int second)
		{
		    // Out-of-range or equal indexes are ignored, so the method never throws on bad input.
		    if (first < 0 || second < 0 || first >= grid.Columns.Count || second >= grid.Columns.Count || first == second)
		        return;
		    // Both indexes below fields.Count swap two fields; both at or above it swap two added
		    // columns. A field cannot trade places with an added column, and such a pair falls to
		    // the return below.
		    if (first < fields.Count && second < fields.Count)
		    {
		        var field = fields[first];
		        fields[first] = fields[second];
		        fields[second] = field;
		    }
		    else if (first >= fields.Count && second >= fields.Count)
		    {
		        var column = columns[first - fields.Count];
		        columns[first - fields.Count] = columns[second - fields.Count];
		        columns[second - fields.Count] = column;
		    }
		    else
		        return;
		    // The widths are read from the live grid before RebuildColumns recreates it. The
		    // swapped array is then stored in columnFillWidths so UpdateLayout puts it back on the
		    // new columns.
		    var widths = CurrentColumnsFillWidth;
		    var width = widths[first];
		    widths[first] = widths[second];
		    widths[second] = width;
		    columnFillWidths = widths;
		    // Sort items follow their columns: swapping 1 and 3 turns a sort on column 3 into one
		    // on column 1 and the reverse, and other indexes stay put.
		    foreach (var item in sorter.SortItems)
		        item.Index = item.Index == first ? second : item.Index == second ? first : item.Index;
		    RebuildColumns();
		    // RebuildColumns creates new grid columns without sort glyphs, so each sorted column's
		    // glyph is set again. Items beyond the column count are skipped.
		    foreach (var item in sorter.SortItems.Where(i => i.Index < grid.Columns.Count))
		        grid.Columns[item.Index].HeaderCell.SortGlyphDirection = item.SortOrder;
		    RefreshLayout();
		}

		public IList<Instrument> SubscribedInstruments
		{
		    get
		    {
		        // Includes rows that the filter hides, unlike Instruments, which lists only shown
		        // rows in display order.
		        return rows.Select(r => r.instrument).ToList();
		    }
		}

		public IInstrument SelectedInstrument
		{
		    get
		    {
		        return SelectedRow?.Instrument;
		    }

		    set
		    {
		        // Selecting through the property always raises SelectedInstrumentChanged.
		        SetInstrumentSelection(value, true);
		    }
		}

		private void SetInstrumentSelection(IInstrument instrument, bool raiseEvent)
		{
		    // Clears the grid selection first, so at most one row ends up selected. An instrument
		    // that is hidden or not in the watch leaves nothing selected and sends the event a
		    // null row.
		    grid.ClearSelection();
		    var index = shownRows.FindIndex(r => r.instrument.Equals(instrument));
		    if (index >= 0)
		        grid.Rows[index].Selected = true;
		    if (raiseEvent)
		        SelectedInstrumentChanged?.Invoke(this, new InstrumentRowEventArgs(instrument, index >= 0 ? shownRows[index] : null));
		}

		public IList<Instrument> SelectedInstruments
		{
		    get
		    {
		        return SelectedRows.Select(r => r.Instrument).ToList();
		    }
		}

		public IList<Instrument> Instruments
		{
		    get
		    {
		        return shownRows.Select(r => r.instrument).ToList();
		    }
		}

		public IList<IInstrumentsList> InstrumentsLists
		{
		    get
		    {
		        // Returns a new empty list on every call.
		        return new List<IInstrumentsList>();
		    }
		}

		public IRow SelectedRow
		{
		    get
		    {
		        // The first selected row in display order (the topmost one), not the first one the
		        // user clicked.
		        return SelectedRows.FirstOrDefault();
		    }
		}

		public IList<IRow> SelectedRows
		{
		    get
		    {
		        // Grid rows without a shown row behind them are dropped. The result is sorted by
		        // row index, so callers get display order and not selection order.
		        return grid.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < shownRows.Count).OrderBy(r => r.Index).Select(r => (IRow)shownRows[r.Index]).ToList();
		    }
		}

		/// <summary>
		/// Whether the symbol cell of an instrument with an open position takes the position's colour
		/// (long or short) before the row's mark.
		/// </summary>
		public bool UserTradeColors
		{
			get
			{
				return userTradeColors;
			}

			set
			{
			    // Setting the flag repaints at once, so symbol cells gain or lose their position
			    // colours without waiting for new data.
			    userTradeColors = value;
			    RefreshLayout();
			}
		}

		private bool userTradeColors = true;

		public WatchComponentWorkspaceSaveSubItems SaveSubItems
		{
		    get
		    {
		        return saveSubItems;
		    }

		    set
		    {
		        saveSubItems = value;
		    }
		}

		public bool ContainsInstrument(IInstrument instrument)
		{
		    return GetRowByInstrument(instrument) != null;
		}

		public void UpdateUsedInstrumentsList(bool isTabNameOriginal, string oldInstrumentList)
		{
		}

		public IRow GetRowByInstrument(IInstrument instrument)
		{
		    // Looks in every subscribed row, hidden ones included, and matches with Equals; null
		    // when the instrument has no row.
		    return rows.FirstOrDefault(r => r.instrument.Equals(instrument));
		}

		/// <summary>
		/// Colours the row's cell of the grid column; an empty colour gives the cell back the row's.
		/// </summary>
		public void SetCellColor(IRow row, int cellIndex, Color color)
		{
		    var watchRow = row as WatchRow;
		    if (watchRow == null)
		        return;
		    // Cell colours are keyed by grid column index and override the row tint and position
		    // colour in OnCellFormatting; an empty colour removes the key instead of storing it.
		    if (color.IsEmpty)
		        watchRow.CellColors.Remove(cellIndex);
		    else
		        watchRow.CellColors[cellIndex] = color;
		    RefreshLayout();
		}

		public IEnumerable<int> GetSymbolColumnsIndex()
		{
		    // Yields zero or one index. A field's index in fields is also its grid column index,
		    // because fields are added to the grid first.
		    return new[] { fields.IndexOf(WatchField.Symbol) }.Where(i => i >= 0);
		}

		public Rectangle GetColumnBounds(int columnIndex)
		{
		    // cutOverflow false gives the column's full rectangle even when it is only partly
		    // scrolled into view.
		    return grid.GetColumnDisplayRectangle(columnIndex, false);
		}

		public bool SelectRow(int index)
		{
		    if (index < 0 || index >= shownRows.Count)
		        return false;
		    // Adds the row to the current selection without clearing it, unlike setting
		    // SelectedInstrument.
		    grid.Rows[index].Selected = true;
		    return true;
		}

		public bool UnselectRow(int index)
		{
		    if (index < 0 || index >= shownRows.Count)
		        return false;
		    grid.Rows[index].Selected = false;
		    return true;
		}

		/// <summary>
		/// The list chart group whose charts follow this watch's selection, if it belongs to one.
		/// </summary>
		public IListChartGroup ListChartGroup
		{
			get
			{
				return listChartGroup;
			}

			set
			{
				listChartGroup = value;
			}
		}

		private IListChartGroup listChartGroup;

		public IList<IColumn> Columns
		{
		    get
		    {
		        // Returns the list itself, not a copy; the grid follows changes to it only when a
		        // method that calls RebuildColumns runs.
		        return columns;
		    }
		}

		public IList<WatchComponentColumn> AnalyserColumns
		{
		    get
		    {
		        return new List<WatchComponentColumn>();
		    }
		}

		public IList<IRow> Rows
		{
		    get
		    {
		        // A new list of the shown rows in display order; changing it does not change the
		        // watch.
		        return shownRows.Cast<IRow>().ToList();
		    }
		}

		public int ColumnsCount
		{
		    get
		    {
		        return grid.Columns.Count;
		    }
		}

		public int RowsCount
		{
		    get
		    {
		        return shownRows.Count;
		    }
		}

		public DataGridViewCellStyle DefaultCellStyle
		{
		    get
		    {
		        return grid.DefaultCellStyle;
		    }
		}

		public WatchComponentType WatchType
		{
		    get
		    {
		        return watchType;
		    }

		    set
		    {
		        watchType = value;
		    }
		}

		/// <summary>
		/// Gives the columns back the widths kept for them.
		/// </summary>
		private void UpdateLayout()
		{
		    // Nothing is applied until widths have been stored, so new columns keep the grid's
		    // default weights until then.
		    if (columnFillWidths != null)
		        ApplyColumnWidths(columnFillWidths);
		}

		/// <summary>
		/// Sets the columns' shares of the grid's width, one per column in column order.
		/// </summary>
		private void ApplyColumnWidths(IReadOnlyList<float> filles)
		{
		    // Extra entries and extra columns are ignored. Weights of zero or less are skipped,
		    // because DataGridView rejects a FillWeight that is not positive, and those columns
		    // keep their weight.
		    for (var i = 0; i < Math.Min(filles.Count, grid.Columns.Count); i++)
		        if (filles[i] > 0)
		            grid.Columns[i].FillWeight = filles[i];
		}

		private float[] columnFillWidths;

		public float[] CurrentColumnsFillWidth
		{
			get
			{
			    // Read from the live grid, in grid column order, fields first; a caller can save
			    // this array and later assign it back.
			    return grid.Columns.Cast<DataGridViewColumn>().Select(c => c.FillWeight).ToArray();
			}

			set
			{
			    // The stored array outlives RebuildColumns, which applies it again to the
			    // recreated columns.
			    columnFillWidths = value;
			    UpdateLayout();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
		    base.OnSizeChanged(e);
		}

		private void SubscribedInstruments_OnColDeleted(IEnumerable<string> delKeys)
		{
		}

		private void OnInstrumentChanged(IInstrument instrument)
        {

		}

		private void ClearSelection()
		{
		}

		private void ResetLayout()
		{
		}

		private void RefreshLayout()
		{
		    // Before the grid has a handle there is nothing painted to invalidate; the first paint
		    // will format the cells anyway.
		    if (grid.IsHandleCreated)
		        grid.Invalidate();
		}

		private void OnSettingsChanged2(object sender, EventArgs e)
		{
		}

		private void OnColumnsChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// An account (or the default one) changed, or a broker came or went: the instruments may trade on
		/// another account now, so every row takes its instrument's position again.
		/// </summary>
		private void OnAccountChanged(object sender, AccountChangedEventArgs e)
		{
		    // Every row is given its instrument's current position again, since the trading side
		    // may now report different open positions.
		    UpdatePositions();
		}

		private void OnDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
		{
		    UpdatePositions();
		}

		private void OnTradeOpened(object sender, TradeEventArgs e)
		{
		    // The position is looked up from the trading manager instead of taken from the trade,
		    // so the row shows the instrument's whole open position, and a close that leaves
		    // nothing open turns it flat.
		    OnPositionChanged(e.Trade?.Instrument, GetPositionType(e.Trade?.Instrument));
		}

		private void OnTradeClosed(object sender, TradeEventArgs e)
		{
		    OnPositionChanged(e.Trade?.Instrument, GetPositionType(e.Trade?.Instrument));
		}

		private void OnTradeUpdated(object sender, TradeEventArgs e)
		{
		    OnPositionChanged(e.Trade?.Instrument, GetPositionType(e.Trade?.Instrument));
		}

		/// <summary>
		/// The row of the instrument shows the position type.
		/// </summary>
		private void OnPositionChanged(IInstrument instrument, PositionType type)
		{
		    // Trading events may arrive on other threads. The call is queued onto the UI thread,
		    // and only once the handle exists, since BeginInvoke needs one.
		    if (IsHandleCreated && InvokeRequired)
		    {
		        BeginInvoke(new Action(() => OnPositionChanged(instrument, type)));
		        return;
		    }
		    int row;
		    // Instruments without a row are ignored, and an unchanged position causes no repaint.
		    if (!TryGetPosition(instrument, out row) || rows[row].Position == type)
		        return;
		    rows[row].Position = type;
		    RefreshLayout();
		}

		/// <summary>
		/// The index in the rows of the instrument's row; false when the watch has none.
		/// </summary>
		private bool TryGetPosition(IInstrument instrument, out int row)
		{
		    // The index is into rows, not shownRows, so positions are kept for hidden rows too; a
		    // null instrument never matches.
		    row = instrument == null ? -1 : rows.FindIndex(r => r.instrument.Equals(instrument));
		    return row >= 0;
		}

		/// <summary>
		/// The type of the instrument's open position on the account it trades on; flat without one.
		/// </summary>
		private PositionType GetPositionType(IInstrument instrument)
		{
		    // A missing instrument, trading manager or open position each give Flat.
		    return instrument == null ? PositionType.Flat : core.TradingManager?.GetOpenedPosition(instrument)?.Type ?? PositionType.Flat;
		}

		private void UpdatePositions()
		{
		    // Goes over a copy of rows. Off the UI thread, each row's update is queued separately
		    // through OnPositionChanged.
		    foreach (var row in rows.ToList())
		        OnPositionChanged(row.instrument, GetPositionType(row.instrument));
		}

		private void OnOrderFilled(object sender, OrderEventArgs e)
		{
		}

		private void OnOrderCancelled(object sender, OrderEventArgs e)
		{
		}

		private void OnOrderUpdated(object sender, OrderEventArgs e)
		{
		}

		private void UpdateInstrumentState(IInstrument instrument, int columnIndex, bool fromCellEditing)
		{
		}

		private int CountSelectedRows()
        {
			return 0;
        }

		private Instrument GetInstrumentAt(int rowIndex)
		{
		    // Index into the shown rows; null out of range.
		    return rowIndex >= 0 && rowIndex < shownRows.Count ? shownRows[rowIndex].instrument : null;
		}

        private int GetVisibleRowCount()
        {
            return 0;
        }

        private IColumn GetColumnAt(int columnIndex)
		{
            // Grid index minus the field count: with 5 fields, grid index 6 gives columns[1], and
            // grid indexes 0 to 4 give null.
            var index = columnIndex - fields.Count;
            return index >= 0 && index < columns.Count ? columns[index] : null;
        }

        private WatchComponentColumn DataGridGetColumn(int columnIndex)
        {
            return default(WatchComponentColumn);
        }

        private int GetSelectedCount()
		{
			return 0;
		}

		private IRow GetRowAt(int index)
		{
		    // Null for an index outside the shown rows, so callers can pass grid indexes such as
		    // -1 for a header.
		    return index >= 0 && index < shownRows.Count ? shownRows[index] : null;
		}

		private void OnViewLoaded(object sender, EventArgs e)
		{
		}

		private void OnDatafeedConnected(object sender, DatafeedConnectedEventArgs e)
		{
		}

		private void OnDatafeedUpdate(DatafeedEventArgs e)
		{
		}

		private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
		{
		}

		private static int CalculateBarCount(ITimeFrame period, int value)
		{
			return 0;
		}

		private void RefreshData()
		{
		    // shownRows is rebuilt from scratch: rows in their own order, filtered by
		    // IsInstrumentVisible, then sorted only when sorting is on and has at least one sort
		    // item.
		    shownRows.Clear();
		    shownRows.AddRange(rows.Where(r => IsInstrumentVisible(r.instrument)));
		    if (sorter.SortEnabled && sorter.SortItems.Count > 0)
		        shownRows.Sort(sorter);
		    // In virtual mode, setting RowCount is what makes the grid ask for the new rows'
		    // values through OnCellValuePulled.
		    grid.RowCount = shownRows.Count;
		    RefreshLayout();
		}

		private System.Drawing.Color GetDefaultMarkColor()
		{
			return LightGreenStyle.BackColor;
		}

		private bool IsInstrumentSubscribed(Instrument instrum)
		{
		    return ContainsInstrument(instrum);
		}

		public bool MoveRowTo(IRow row, int targetRowIndex)
		{
		    var watchRow = row as WatchRow;
		    // The target is an index into rows, including hidden rows, and it is checked against
		    // the count before removal.
		    if (watchRow == null || targetRowIndex < 0 || targetRowIndex >= rows.Count || !rows.Remove(watchRow))
		        return false;
		    // Inserted after the removal, so moving A in [A,B,C] to 2 gives [B,C,A]. With sorting
		    // on, RefreshData sorts again and the shown order may not change.
		    rows.Insert(targetRowIndex, watchRow);
		    RefreshData();
		    return true;
		}

        private WatchControl.ColumnCell GetSeriesContext(int row, int col)
        {
            return null;
        }

        private ColumnBase GetSavedColumnFromColumn(int columnIndex)
        {
            return null;
        }

        private void OnWatchReady(object sender, EventArgs e)
        {
        }

        private void ApplyCellStyle(WatchControl.ColumnCell cell, Color bkgrndColor, Color foreColor, Font font, string label)
        {

        }

        private List<EditableColumn> GetEditableColumnList()
        {
            return null;
        }

        private void SetEditableColumns(List<EditableColumn> list)
        {
        }

        /// <summary>
        /// The text colour on a back colour: a mark palette's own, else black or white as reads best.
        /// </summary>
        private static Color GetSymbolColor(Color color)
		{
		    // Matching is by ARGB value, because Color equality also compares names, and a palette
		    // colour handed back as plain ARGB would otherwise miss.
		    var palette = new[] { LightGreenStyle, LightPinkStyle, PowderBlueStyle, DarkCyanStyle, DeepPinkStyle }.FirstOrDefault(p => p.BackColor.ToArgb() == color.ToArgb());
		    if (palette != null)
		        return palette.ForeColor;
		    // Dark backs get white text: navy (0,0,128) has a brightness of about 0.25, below 0.4,
		    // so its text is white.
		    return color.GetBrightness() < 0.4f ? Color.White : Color.Black;
		}

        private bool TryShowColumn(ColumnBase column, int? displayIndex = null)
        {
            return true;
        }

        private DataGridViewColumn CreateGridColumn(ColumnBase column)
        {
            // A ColumnBase that creates no grid column of its own falls back to a text column with
            // its caption and programmatic sorting, so the grid never sorts it by itself.
            return column.CreateDataGridViewColumn() ?? new DataGridViewTextBoxColumn { HeaderText = column.Caption, SortMode = DataGridViewColumnSortMode.Programmatic };
        }

        private static bool IsColumnEditable(ColumnBase column)
        {
            return true;
        }

        private bool TrySetColumnPosition(ColumnBase column, int? displayIndex = null, bool updateTcp = true)
        {
            return true;
        }

        private void RebuildColumns()
        {
            // Clearing every column also drops the grid's rows, which is why RowCount is set again
            // below.
            grid.Columns.Clear();
            foreach (var field in fields)
            {
                // Each column's Tag holds its WatchField or IColumn. OnCellValuePulled and
                // OnCellFormatting branch on that Tag, not on the column's position.
                var gridColumn = field == WatchField.Symbol ? new Columns.Instrument.InstrumentColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                gridColumn.Name = field.ToString();
                gridColumn.HeaderText = field == WatchField.ChangePercent ? "Change %" : field.ToString();
                gridColumn.Tag = field;
                gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                grid.Columns.Add(gridColumn);
            }
            foreach (var column in columns)
            {
                var gridColumn = column is ColumnBase ? CreateGridColumn((ColumnBase)column) : new DataGridViewTextBoxColumn { HeaderText = column.Caption };
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }
            // The new columns start with default fill weights, so the stored widths are applied
            // again after the rows are restored.
            grid.RowCount = shownRows.Count;
            UpdateLayout();
        }

        private void UpdateColumnVisibility(List<ColumnBase> columnsToUpdate, bool hideSymbolColumn)
        {
        }

        private void ApplyGridSettings()
        {
        }

        private void SaveColumnLayout()
        {
        }

        private void LoadColumnLayout()
        {
        }

        private void ApplyColumnContext(WatchControl.WatchRow row, bool refresh)
        {
        }

        private bool HasPendingChanges()
        {
            return true;
        }

        private void ScrollToRow(int rowIndex)
        {
        }

        private List<WatchControl.InstrumentBars> GetCachedSeries()
        {
            return null;
        }

        private void SetCachedSeries(List<WatchControl.InstrumentBars> series)
        {
        }

        private void LoadBarsSeries(WatchControl.ColumnCell cell, List<BarsSeriesInfo> seriesInfos)
        {
        }

        private static bool IsSeriesLoaded(WatchControl.ColumnCell cell)
        {
            return true;
        }

        private WatchControl.InstrumentBars FindCachedSeries(WatchControl.ColumnCell cell, IInstrument instrument, ITimeFrame timeFrame, out bool needFullCalc)
        {
            needFullCalc = false;
            return null;
        }

        private void RefreshSeries()
        {
        }

		private void OnLevel1Quote(Level1Quote quote)
		{
		    // Feed callbacks may come on other threads and are queued onto the UI thread once a
		    // handle exists; before that, the update runs on the calling thread.
		    if (IsHandleCreated && InvokeRequired)
		        BeginInvoke(new Action(() => UpdateLevel1Quote(quote)));
		    else
		        UpdateLevel1Quote(quote);
		}

		private void UpdateLevel1Quote(Level1Quote quote)
		{
		    // Quotes for instruments that have no row are dropped.
		    var row = (WatchRow)GetRowByInstrument(quote.Instrument);
		    if (row == null)
		        return;
		    var values = row.Values;
		    // Each part of the quote is written only when its price is positive, so a quote with a
		    // missing or zero price keeps the last known values. Volume is written only together
		    // with the last price.
		    if (quote.LastPrice > 0)
		    {
		        // The change is taken from the day's open when the feed gives a day bar, else from the
		        // first last price the row received.
		        var dayOpen = core.RealtimeManager?.GetDayOHLCV(row.instrument)?.Open ?? 0;
		        // A day open from the feed replaces the reference price on every quote. Without
		        // one, the first positive last price is kept as the reference for good.
		        if (dayOpen > 0)
		            row.ReferencePrice = dayOpen;
		        else if (row.ReferencePrice <= 0)
		            row.ReferencePrice = quote.LastPrice;
		        values[(int)WatchField.Last] = quote.LastPrice;
		        UpdateChange(row);
		        values[(int)WatchField.Volume] = quote.Volume;
		    }
		    if (quote.BidPrice > 0)
		    {
		        values[(int)WatchField.Bid] = quote.BidPrice;
		        values[(int)WatchField.BidSize] = quote.BidSize;
		    }
		    if (quote.AskPrice > 0)
		    {
		        values[(int)WatchField.Ask] = quote.AskPrice;
		        values[(int)WatchField.AskSize] = quote.AskSize;
		    }
		    // With sort items present, the updated row is handed to ResortAfterUpdate, because a
		    // new price can move it; otherwise a repaint is enough.
		    if (sorter.SortItems.Count > 0)
		        ResortAfterUpdate(row);
		    else
		        RefreshLayout();
		}

		private void OnLevel2Update(DatafeedLevel2Update update, Operation operation)
		{
		}

        private void OnAlertTriggered(object sender, AlertEventArgs e)
		{
		}

		private void OnInstrumentsListChanged(object sender, InstrumentsListEventArgs e)
		{
		}

		private async void CalculateRank(IInstrumentsList instrumentsList)
		{
		}

		private void OnRankingUpdated(object sender, EventArgs e)
        {
        }

		private void ClearCaches()
		{
		}

		private bool MatchesFilter(WatchControl.ColumnInfo columnInfo)
        {
            return true;
        }

		private void NotifyRowsChanged()
        {
        }

		private void CommitEdits()
		{
		}

        private void OnCellValueChanged(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        private void OnCellToolTipNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

		/// <summary>
		/// A marked row takes its mark colour, a coloured cell its own colour, and with the trade colours
		/// the symbol cell of an open position the position's colour before the mark; the text takes a
		/// colour that reads on it.
		/// </summary>
		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
		    var row = GetRowAt(e.RowIndex) as WatchRow;
		    if (row == null)
		        return;
		    Color color;
		    var palette = GetColumnInfo(row);
		    // An explicit cell colour comes first. Next, with trade colours on and an open
		    // position, the symbol column takes the position palette; any other cell takes the
		    // row's tint.
		    if (!row.CellColors.TryGetValue(e.ColumnIndex, out color))
		        color = userTradeColors && palette != null && grid.Columns[e.ColumnIndex].Tag is WatchField && (WatchField)grid.Columns[e.ColumnIndex].Tag == WatchField.Symbol ? palette.BackColor : row.Tint;
		    // With no colour at all the cell keeps the grid's default style untouched.
		    if (color.IsEmpty)
		        return;
		    e.CellStyle.BackColor = color;
		    // Example: a long position's symbol cell with no cell colour gets the light green back
		    // and that palette's own text colour.
		    e.CellStyle.ForeColor = GetSymbolColor(color);
		}

		private static bool MatchesColumnContext(int columnIndex, WatchControl.WatchRow row)
		{
			return true;
		}

		/// <summary>
		/// The palette of the row's position: long light green, short light pink; null when flat.
		/// </summary>
		private static WatchControl.ColorPalette GetColumnInfo(WatchControl.WatchRow row)
		{
		    // Flat yields null, and OnCellFormatting then uses the row's tint instead.
		    return row.Position == PositionType.Long ? LightGreenStyle : row.Position == PositionType.Short ? LightPinkStyle : null;
		}

		private void OnCellValueEdited(object sender, DataGridViewCellValueEventArgs e)
		{
		}

		private void OnErrorOccurred(Exception ex)
        {
        }

		private void OnCellValueStored(object sender, DataGridViewCellValueEventArgs e)
		{
		}

		private void OnCellValuePulled(DataGridViewCellValueEventArgs dataGridEvent)
		{
		    // In virtual mode the grid asks for each cell's value here. Requests past the shown
		    // rows, such as during a resize, are ignored.
		    if (dataGridEvent.RowIndex < 0 || dataGridEvent.RowIndex >= shownRows.Count)
		        return;
		    var row = shownRows[dataGridEvent.RowIndex];
		    var tag = grid.Columns[dataGridEvent.ColumnIndex].Tag;
		    if (!(tag is WatchField))
		    {
		        // Added columns supply their own text, and a null Tag or non-IColumn Tag gives a
		        // null value.
		        dataGridEvent.Value = (tag as IColumn)?.Text;
		        return;
		    }
		    var field = (WatchField)tag;
		    // Row values are indexed by the field's numeric value; Change and ChangePercent must
		    // be stored as double, or the casts below throw.
		    var value = row.Values[(int)field];
		    // The symbol cell gets the instrument object itself, for the instrument column to
		    // draw.
		    if (field == WatchField.Symbol)
		        dataGridEvent.Value = row.instrument;
		    else if (value == null)
		        dataGridEvent.Value = null;
		    else if (field == WatchField.ChangePercent)
		        dataGridEvent.Value = ((double)value).ToString("+0.00;-0.00;0.00") + " %";
		    else if (field == WatchField.Change)
		        dataGridEvent.Value = ((double)value).ToString("+0.00######;-0.00######;0.00");
		    else if (value is double)
		        dataGridEvent.Value = ((double)value).ToString("F" + (row.instrument.TickSize > 0 ? row.instrument.Digits : 2));
		    else
		        dataGridEvent.Value = value.ToString();
		}

		private void OnCellValueValidated(DataGridViewCellValueEventArgs dataGridEvent)
		{
		}

		private void OnCellEditCanceled(object sender, DataGridViewCellCancelEventArgs e)
		{
		}

        private bool SelectRowIfNeeded(int rowIndex, int columnIndex, DataGridViewCellStyle cellStyle = null)
        {
            return true;
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void SetCellFocus(int rowIndex, int columnIndex)
        {
        }

        private IEnumerable<IColumn> GetAllColumns()
        {
            return null;
        }
    }
}
