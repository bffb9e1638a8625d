/*
 * Builds the watch grid's context-menu commands and routes toolbar command names to their
 * handlers. It also declares the nested types that hold per-row values, per-instrument bar series,
 * column cells and row sorting. A WatchRow takes each grid column's value either from its own
 * Values array or from the column's tag. RowSorter reads those values through ValueAt to order
 * rows by a list of sort items. Rows find their owning control through the grid's Parent and their
 * grid row by their position in the control's shownRows list, so a row's place in shownRows must
 * match its grid row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.WatchManager
{
    public partial class WatchControl : AlroniaBaseUserControl, IWatchComponent, ITemplatable, IApiCalculationManager, IColumnSettings, IInstrumentConnector
    {
        /// <summary>
        /// Copies the selected rows as text, a line a row.
        /// </summary>
        private NCommand GetCopyCommand()
        {
            // Enabled is evaluated once, from the selection count at the moment the command is
            // created.
            var command = new NCommand("Copy") { Name = "Copy", ShortcutKeyDisplayString = "Ctrl+C", Enabled = SelectedRows.Count > 0 };
            command.Click += OnCopyCommand;
            return command;
        }

        /// <summary>
        /// Adds the instruments whose symbols the clipboard's text lines start with.
        /// </summary>
        private NCommand GetPasteCommand()
        {
            // Clipboard.ContainsText needs the calling thread to be an STA thread; the result is
            // read only when the command is built.
            var command = new NCommand("Paste") { Name = "Paste", ShortcutKeyDisplayString = "Ctrl+V", Enabled = Clipboard.ContainsText() };
            command.Click += OnPasteCommand;
            return command;
        }

        /// <summary>
        /// Removes the selected rows.
        /// </summary>
        private NCommand GetDeleteCommand()
        {
            var command = new NCommand("Delete") { Name = "Delete", ShortcutKeyDisplayString = "Del", Enabled = SelectedRows.Count > 0 };
            // The handler is wrapped in a lambda so it need not match the Click delegate's
            // signature itself.
            command.Click += (s, e) => OnRemoveInstrumentCommandAsync(s, e);
            return command;
        }

        /// <summary>
        /// Writes the watch's instruments to a file the user picks.
        /// </summary>
        private NCommand GetExportCommand()
        {
            // Export depends on the total row count, not the selection: a list with at least one
            // row can be exported even when nothing is selected.
            var command = new NCommand("Export List...") { Name = "ExportList", Enabled = rows.Count > 0 };
            command.Click += OnExportListCommand;
            return command;
        }

        /// <summary>
        /// Runs the toolbar's command of the name; false for a name that is no command of the toolbar.
        /// </summary>
        private bool HandleToolbarCommand(string commandName, ToolbarCommand command)
        {
            // Names are matched by exact, case-sensitive string equality. Each handler gets this
            // control as sender and null event arguments, so handlers reached from here must not
            // read their EventArgs.
            switch (commandName)
            {
                case "OpenChart":
                    OnOpenChartCommand(this, null);
                    return true;
                case "RefreshData":
                    OnRefreshDataCommand(this, null);
                    return true;
                case "ExportList":
                    OnExportListCommand(this, null);
                    return true;
                case "ImportList":
                    OnImportListCommand(this, null);
                    return true;
                case "ClearList":
                    OnClearListCommand(this, null);
                    return true;
                // Any other name, including one that differs only in case, runs nothing and
                // returns false.
                default:
                    return false;
            }
        }

        #region Nested type: ColumnInfo
        /// <summary>
        /// Pairs a column with a delay and a timestamp, which start from the constructor's minimum
        /// update time and previous update time and can then be changed through the setters; the
        /// column reference itself cannot be replaced.
        /// </summary>
        private sealed class ColumnInfo
        {
            public readonly ValbeZa.API.ColumnBase Column;
            private TimeSpan delayValue;
            private DateTime timestampValue;

            public ColumnInfo(ValbeZa.API.ColumnBase c, TimeSpan minUpdateTime, DateTime prevUpdateTime)
            {
                Column = c;
                delayValue = minUpdateTime;
                timestampValue = prevUpdateTime;
            }

            public TimeSpan GetDelay()
            {
                return delayValue;
            }

            public void SetDelay(TimeSpan value)
            {
                delayValue = value;
            }

            public DateTime GetTimestamp()
            {
                return timestampValue;
            }

            public void SetTimestamp(DateTime value)
            {
                timestampValue = value;
            }
        }
        #endregion

        #region Nested type: WatchRow

        /// <summary>
        /// One grid entry per instrument. Values is indexed by the integer value of a WatchField,
        /// so it must be long enough for every field that any grid column is tagged with.
        /// </summary>
        private sealed class WatchRow : IRow
        {
            public readonly List<ColumnCell> columnCells;
            public readonly List<int> cellIndexes;
            public readonly Instrument instrument;
            private readonly DataGridView grid;
            public PositionType Position;
            public Color Tint;
            public bool IsHighlighted;
            public object[] Values;
            public bool IsVisible;
            /// <summary>The price the change is measured from.</summary>
            public double ReferencePrice;
            /// <summary>The colours of the row's coloured cells, by grid column index.</summary>
            public readonly Dictionary<int, Color> CellColors = new Dictionary<int, Color>();

            /// <summary>
            /// Values keeps the array passed in, not a copy, so later writes by the caller show up
            /// in the row. Position, Tint and ReferencePrice keep their default values until set,
            /// and the row starts visible.
            /// </summary>
            public WatchRow(Instrument ins, object[] data, DataGridView parent)
            {
                columnCells = new List<ColumnCell>();
                cellIndexes = new List<int>();
                instrument = ins;
                this.grid = parent;
                Values = data;
                IsVisible = true;
            }

            /// <summary>
            /// The value the row shows in a grid column.
            /// </summary>
            public object ValueAt(int columnIndex)
            {
                // The column's Tag selects the source. For example, a column tagged with a
                // WatchField whose value is 3 reads Values[3]. A column tagged with an IColumn
                // reads that tag's Text, which is the same for every row. Any other tag, or none,
                // yields null.
                var tag = grid.Columns[columnIndex].Tag;
                return tag is WatchField ? Values[(int)(WatchField)tag] : (tag as IColumn)?.Text;
            }

            private int CountCells()
            {
                return 0;
            }

            private IColumn GetCell(int row)
            {
                return null;
            }


            #region IRow Members

            IList<IColumn> IRow.Cells
            {
                // Every row returns the owning control's one shared columns list; the cast throws
                // InvalidCastException if the grid's Parent is not a WatchControl.
                get { return ((WatchControl)grid.Parent).columns; }
            }

            Instrument IRow.Instrument
            {
                get { return instrument; }
            }

            public bool Selected
            {
                get
                {
                    // The grid row is found by this row's position in shownRows, which is a linear
                    // search. A row that is not shown (index -1), or whose index is beyond the
                    // grid's row count, reads as not selected.
                    var index = ((WatchControl)grid.Parent).shownRows.IndexOf(this);
                    return index >= 0 && index < grid.RowCount && grid.Rows[index].Selected;
                }
                set
                {
                    // Setting has no effect on a row that is not shown or lies past the grid's
                    // last row, so it never throws for an out-of-range index.
                    var index = ((WatchControl)grid.Parent).shownRows.IndexOf(this);
                    if (index >= 0 && index < grid.RowCount)
                        grid.Rows[index].Selected = value;
                }
            }

            #endregion
        }

        #endregion

        #region Nested type: InstrumentBarsList
        /// <summary>
        /// A list of bar series tagged with the instrument they belong to; the instrument is fixed
        /// at construction.
        /// </summary>
        private sealed class InstrumentBarsList : List<InstrumentBars>
        {

            public readonly IInstrument Instrument;

            public InstrumentBarsList(IInstrument ins)
            {
                Instrument = ins;
            }
        }
        #endregion

        #region Nested type: InstrumentBars
        /// <summary>
        /// Groups a bar store with the cells fed from it, a current bar index and the last bar
        /// seen.
        /// </summary>
        private sealed class InstrumentBars
        {
            private int pendingCount;
            public readonly List<ColumnCell> cells;
            private readonly WatchControl owner;
            public readonly IBarStore BarStore;
            public int BarIndex;
            public Bar LastBar;

            public InstrumentBars(WatchControl parent, IBarStore store)
            {
                cells = new List<ColumnCell>();
                BarStore = store;
            }

            public int GetPendingCount()
            {
                return 0;
            }

            public void SetPendingCount(int value)
            {
            }

            public void ApplyBarRange(int first, int last)
            {
            }

            public void OnBarsUpdated(IUpdatedBars update)
            {
            }

            public void OnHistoryLoaded(IDatafeedHistory history, int requestId, DatafeedHistoryRequest request, IList<Bar> loadedBars)
            {
            }
        }

        #endregion

        #region Nested type: ColumnCell
        /// <summary>
        /// Changed is a public delegate field, not an event, so any code holding the cell can
        /// replace it or invoke it directly.
        /// </summary>
        private sealed class ColumnCell
        {
            public readonly List<InstrumentBars> bars;
            public int Rank;
            public int Depth;
            private ValbeZa.API.ColumnBase column;
            public EventHandler Changed;

            public ColumnCell(ValbeZa.API.ColumnBase columnBase, EventHandler changed)
            {
            }

            public ValbeZa.API.ColumnBase GetColumn()
            {
                return null;
            }

            public void SetColumn(ValbeZa.API.ColumnBase value)
            {
            }

            public object Value
            {
                get { return null; }
                set { }
            }

            public void Recalculate()
            {
            }

            private void HandleValueChanged(object sender, EventArgs e)
            {
            }

            private void HandleColumnUpdate(object sender, EventArgs e)
            {
            }
        }
        #endregion

        #region Nested type: BarRequest
        /// <summary>
        /// Count starts as the constructor's instrumentPosition argument and is the one field that
        /// can change after construction.
        /// </summary>
        private sealed class BarRequest
        {
            public readonly InstrumentBars Series;
            public readonly IInstrument Instrument;
            public readonly ITimeFrame TimeFrame;
            public int Count;

            public BarRequest(InstrumentBars data, IInstrument instrument, ITimeFrame timeFrame, int instrumentPosition)
            {
                Series = data;
                Instrument = instrument;
                Count = instrumentPosition;
                TimeFrame = timeFrame;
            }
        }
        #endregion

        #region Nested type: LayoutChange
        private sealed class LayoutChange
        {
            public readonly Operation Operation;

            public LayoutChange(DatafeedLevel2Update update, Operation operation)
            {
            }
        }
        #endregion

        #region Nested type: HistoryLoadState
        private sealed class HistoryLoadState
        {
            public readonly InstrumentBars Series;
            public readonly int BarCount;
            public readonly Instrument Instrument;
            public readonly TimeFrame TimeFrame;
            public readonly IList<Bar> Bars;

            public HistoryLoadState(InstrumentBars series, int barCount, Instrument instrument, TimeFrame timeFrame, IList<Bar> bars)
            {
            }
        }
        #endregion

        #region Nested type: IncrementalUpdateState
        private sealed class IncrementalUpdateState
        {
            public readonly InstrumentBars Series;
            public readonly BarsStoreIncrementalUpdate Update;

            public IncrementalUpdateState(InstrumentBars series, BarsStoreIncrementalUpdate update)
            {
            }
        }
        #endregion

        #region Nested type: ColumnSource
        private sealed class ColumnSource
        {
            public readonly IEnumerable<ColumnCell> Cells;

            public ColumnSource(IEnumerable<ColumnCell> cells)
            {
            }
        }
        #endregion

        #region Nested type: ColorPalette
        /// <summary>
        /// Four mutable colours, each Color.Empty until assigned.
        /// </summary>
        private sealed class ColorPalette
        {
            public Color BackColor;
            public Color ForeColor;
            public Color BorderColor;
            public Color HighlightColor;

            public ColorPalette()
            {
            }
        }
        #endregion

        #region Nested type: CellStyle
        private sealed class CellStyle
        {
            public readonly ColumnCell Cell;
            public readonly Color CellBackColor;
            public readonly Color CellForeColor;
            public readonly Font Font;
            public readonly string Text;

            public CellStyle(ColumnCell cell, Color backColor, Color foreColor, Font font, string text)
            {
            }
        }
        #endregion

        #region Nested type: RowSorter

        /// <summary>
        /// Orders rows by a priority list of sort items, each naming a grid column index and a
        /// direction; sorting is switched on from construction.
        /// </summary>
        private sealed class RowSorter : IWatchControlRowsOrderHandler, IComparer<IRow>
        {
            private readonly List<WatchControlSortItem> sortItems = new List<WatchControlSortItem>();

            public List<WatchControlSortItem> SortItems { get { return sortItems; } }

            private bool sortEnabledState;
            public bool SortEnabled
            {
                get
                {
                    return sortEnabledState;
                }
                set
                {
                    sortEnabledState = value;
                }
            }

            private TimeSpan resortTimeoutValue;
            public TimeSpan ResortTimeout
            {
                get
                {
                    return resortTimeoutValue;
                }
                set
                {
                    resortTimeoutValue = value;
                }
            }

            /// <summary>
            /// ResortTimeout stays TimeSpan.Zero until set.
            /// </summary>
            public RowSorter()
            {
                sortEnabledState = true;
            }

            #region IComparer Members

            /// <summary>
            /// Sort items are tried in list order and the first one that tells the rows apart
            /// decides. For example, with items [column 2 ascending, column 0 descending], two rows
            /// equal in column 2 are ordered by column 0, higher value first. Rows equal on every
            /// item compare as 0.
            /// </summary>
            public int Compare(IRow x, IRow y)
            {
                foreach (var item in sortItems)
                {
                    // Both arguments are cast to WatchRow, so any other IRow implementation throws
                    // InvalidCastException. Because the sign flips for descending items, the
                    // null-last rule in CompareValues puts empty values first when an item is
                    // descending.
                    var result = CompareValues(NormalizeValue(((WatchRow)x).ValueAt(item.Index)), NormalizeValue(((WatchRow)y).ValueAt(item.Index)));
                    if (result != 0)
                        return item.SortOrder == SortOrder.Descending ? -result : result;
                }
                return 0;
            }

            private static int CompareValues(object x, object y)
            {
                // Rows without a value go last.
                if (x == null || y == null)
                    return x == null ? (y == null ? 0 : 1) : -1;
                // Two doubles compare numerically, with NaN ordered before every number. Mixed
                // types fall back to text: 10.0 against "9" compares "10" with "9" and puts 10.0
                // first. ToString uses the current culture, so the number format affects that
                // order.
                if (x is double && y is double)
                    return ((double)x).CompareTo((double)y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.OrdinalIgnoreCase);
            }

            private static object NormalizeValue(object o)
            {
                return o is IConvertible && !(o is string) ? (object)Convert.ToDouble(o) : o;
            }
            #endregion
        }

        #endregion
    }
}
