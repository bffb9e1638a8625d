/*
 * Displays screener rows held as a List of object lists and replaces the grid's own sorting with
 * list-based reordering. SetData stores one list as both originalData and DataSource; every sort
 * reads the current rows back through GetRowData, builds a sorted copy and binds it as the new
 * DataSource, so GetRowData's cast to List<IList<object>> must stay valid. Header clicks and the
 * Sort override check SupportsColumnSorting, clear the glyphs on other columns, set the chosen
 * column's glyph and call sortDataSource. Cells may hold EodColoredCell.CellValueType wrappers,
 * which most paths unwrap to Value before comparing or showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.InternalEod.Columns;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.Grid
{
    /// <summary>
    /// DataGridView extension for eod screener tool.
    /// </summary>
    internal sealed partial class EodDataGridView : AlroniaDataGridView
    {
        /// <summary>
        /// Last list given to SetData, which Sort(int, Comparison) also replaces; SetSorting with
        /// SortOrder.None rebinds it and GetInstruments reads symbols from it, so later sorts that
        /// only reassign DataSource leave it in its earlier order.
        /// </summary>
        private List<IList<object>> originalData;
        /// <summary>
        /// Needed by GetInstruments for the instrument lookup; it stays null until the Core
        /// property is assigned.
        /// </summary>
        private ICore core;
        private Action<EodDataGridView, Point, bool> _contextMenuHandler;
        private Action<DataGridViewCell> _cellClickHandler;


        /// <summary>
        /// Initializes a new instance of the <see cref="EodDataGridView"/> class.
        /// </summary>
        public EodDataGridView()
        {
        }

		void showChart()
		{
		}

		public void SetData(List<IList<object>> data)
		{
			// The same instance, not a copy, becomes both originalData and the bound DataSource.
			originalData = data;
			DataSource = data;
		}

		public string DataType { get; }
		/// <summary>
		/// Hidden from the property grid and from designer serialization, so it has to be assigned
		/// in code at runtime.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICore Core
		{
			get
			{
				return core;
			}

			set
			{
				core = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Action<EodDataGridView, Point, bool> ContextMenuHandler
		{
			get
			{
				return _contextMenuHandler;
			}

			set
			{
				_contextMenuHandler = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Action<DataGridViewCell> CellClickHandler
		{
			get
			{
				return _cellClickHandler;
			}

			set
			{
				_cellClickHandler = value;
			}
		}

	    /// <summary>
	    /// Finds the first column showing a sort glyph and returns the order the next click should
	    /// apply: no sorted column gives index 1 and Ascending, a Descending glyph gives Ascending,
	    /// an Ascending glyph gives Descending. For example, column 3 showing Ascending yields (3,
	    /// Descending).
	    /// </summary>
	    public void GetSortedColumnIndex(out int columnIndex, out SortOrder order)
        {
            var sortedColumn = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.HeaderCell.SortGlyphDirection != SortOrder.None);
            columnIndex = sortedColumn == null ? 1 : sortedColumn.Index;
            order = sortedColumn == null ? SortOrder.Ascending :
                sortedColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending ? SortOrder.Ascending : SortOrder.Descending;
        }

        /// <summary>
        /// Rebuilds every row as a new list with CellValueType wrappers replaced by their Value,
        /// sorts by the given column with the caller's comparison, and rebinds through SetData, so
        /// the sorted list also becomes originalData. The comparison receives unwrapped values,
        /// which may be null.
        /// </summary>
        public void Sort(int columnIndex, Comparison<object> comparer)
        {
            var sortedList = Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                .Select(list => list.Select(value => value is EodColoredCell.CellValueType
                            ? ((EodColoredCell.CellValueType)value).Value : value).ToList()).ToList<IList<object>>();
            // List.Sort is not stable, so rows the comparison calls equal may change their
            // relative order.
            sortedList.Sort(delegate (IList<object> f, IList<object> s) { return comparer(f[columnIndex], s[columnIndex]); });

            DataSource = null;
            SetData(sortedList);
        }

        /// <summary>
        /// Sorts unwrapped copies of the rows with Comparer&lt;object&gt;.Default, which places
        /// null values first and throws ArgumentException for a value that is neither null nor
        /// IComparable, or for mixed types in one column. Unlike Sort(int, Comparison), neither
        /// sorting branch updates originalData.
        /// </summary>
        public void SetSorting(int columnIndex, SortOrder sortOrder)
        {
            if (sortOrder == SortOrder.Ascending)
            {
                var sortedList = Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                    .Select(list => list.Select(value => value is EodColoredCell.CellValueType
                                ? ((EodColoredCell.CellValueType)value).Value : value).ToList()).ToList<IList<object>>();
                sortedList.Sort(delegate (IList<object> x, IList<object> y)
                {
                    if (x == null)
                    {
                        return y == null ? 0 : 1;
                    }
                    return y == null ? -1 : Comparer<object>.Default.Compare(x[columnIndex], y[columnIndex]);
                });
                DataSource = sortedList;
            }
            else if (sortOrder == SortOrder.Descending)
            {
                var sortedList = Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                    .Select(list => list.Select(value => value is EodColoredCell.CellValueType
                                ? ((EodColoredCell.CellValueType)value).Value : value).ToList()).ToList<IList<object>>();
                // The delegate names its parameters with y first, so comparing x[c] to y[c]
                // compares the second row to the first and yields descending order.
                sortedList.Sort(delegate (IList<object> y, IList<object> x)
                {
                    if (x == null)
                    {
                        return y == null ? 0 : 1;
                    }
                    return y == null ? -1 : Comparer<object>.Default.Compare(x[columnIndex], y[columnIndex]);
                });
                DataSource = sortedList;
            }
            else
            {
                // SortOrder.None drops the current order and rebinds the list last stored by
                // SetData or Sort(int, Comparison).
                DataSource = originalData;
            }
        }

        public void Export2Excel()
        {
            ToCSV();
        }

        /// <summary>
        /// Gets the instruments.
        /// </summary>
        /// <param name="symbolColumnIndex">Index of the symbol column.</param>
        /// <returns>List&lt;Instrument&gt;.</returns>
        public List<Instrument> GetInstruments(int symbolColumnIndex)
        {
            // Each symbol cell must be a string or null, since Cast<string> throws on other types;
            // nulls are dropped and repeats removed, then each symbol is matched by Name in
            // MasterInstruments. SingleOrDefault gives null for a symbol with no match, so the
            // result can contain nulls, and throws if two instruments share a name. Order follows
            // originalData, not the current sort.
            List<Instrument> instruments =
                originalData.Select(list => list[symbolColumnIndex]).Cast<string>().Where(s => s != null).Distinct()
                    .Select(symbol => Core.InstrumentManager.MasterInstruments.Values.SingleOrDefault(i => i.Name == symbol)).ToList();

            return instruments;
        }

        private void AddIndices()
        {
        }

        #region Sorting

        /// <summary>
        /// Called for DataGridView.Sort requests; the direction maps straight to a SortOrder,
        /// whereas a header click toggles from the current glyph. An unsupported column and order
        /// pair returns before any glyph changes.
        /// </summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            var column = dataGridViewColumn;
            SortOrder sortOrder = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;

            //dont perform if not supported columns sorting
            if (!SupportsColumnSorting(column.Index, sortOrder))
                return;

            var columns = new List<DataGridViewColumn>() {column};
            clearOtherSortings(columns, sortOrder == SortOrder.Ascending);

            column.HeaderCell.SortGlyphDirection = sortOrder;

            sortDataSource(column.Index, sortOrder, false);

        }

        /// <summary>
        /// Column 24 refuses ascending and column 35 refuses descending; any other order value,
        /// including None, is accepted.
        /// </summary>
        private bool SupportsColumnSorting(int columnIndex, SortOrder order)
        {
            switch (order)
            {
                case SortOrder.Ascending:
                    return columnIndex != 24;
                case SortOrder.Descending:
                    return columnIndex != 35;
                default:
                    return true;
            }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            // Builds the unwrapped values of this column for every row and then picks this row, so
            // each call walks all rows. An index past the bound list gets an empty list from
            // GetRowData, and indexing that list throws.
            if (e.RowIndex < Rows.Count)
            {
                List<object> list =
                    Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                        .Select(l => new
                        {
                            Value = (l[e.ColumnIndex] is EodColoredCell.CellValueType) ? ((EodColoredCell.CellValueType)l[e.ColumnIndex]).Value : l[e.ColumnIndex]
                        })
                        .Select(l => l.Value)
                        .ToList();

                e.Value = list[e.RowIndex];
            }
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < Rows.Count)
            {
                List<object> list =
                    Rows.Cast<DataGridViewRow>()
                        .Select(row => GetRowData(row.Index))
                        .Select(l => new
                        {
                            Value = (l[e.ColumnIndex] is EodColoredCell.CellValueType) ? ((EodColoredCell.CellValueType)l[e.ColumnIndex]).Value : l[e.ColumnIndex]
                        })
                        .Select(l => l.Value)
                        .ToList();
                list[e.RowIndex] = e.Value;
            }
            base.OnCellValuePushed(e);
        }

        /// <summary>
        /// Only the left button sorts. The order comes from GetSortedColumnIndex, which toggles
        /// from whichever column currently shows a glyph, and is then applied to the clicked
        /// column.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // sort symbol desc after symbol asc
            int index;
            SortOrder order;

            var column = Columns[e.ColumnIndex];

            GetSortedColumnIndex(out index, out order);

            //dont perform if not supported columns sorting
            if ( ! SupportsColumnSorting(column.Index, order) )
                return;

            var columns = new List<DataGridViewColumn>() { column };
            clearOtherSortings(columns, order == SortOrder.Ascending);

            column.HeaderCell.SortGlyphDirection = order;
            // DisplayedColumnsOrder is keyed by column index: 0 marks ascending, 1 descending, and
            // clearOtherSortings writes -1 for cleared columns.
            DisplayedColumnsOrder[column.Index] = order == SortOrder.Ascending ? 0 : 1;


            sortDataSource(column.Index, order);
        }

        /// <summary>
        /// Resets the glyph to None and DisplayedColumnsOrder to -1 for every sorted column not in
        /// the exception list. ToList takes a snapshot of the matches first, because the loop
        /// changes the glyphs the filter tests.
        /// </summary>
        private void clearOtherSortings(List<DataGridViewColumn> _ecxceptColumns, bool _sorting)
        {
            foreach (DataGridViewColumn column2 in Columns.Cast<DataGridViewColumn>()
                .Where(_ => _.HeaderCell.SortGlyphDirection != SortOrder.None)
                .Where(_ => !_ecxceptColumns.Contains(_)).ToList())
            {
                column2.HeaderCell.SortGlyphDirection = SortOrder.None;
                DisplayedColumnsOrder[column2.Index] = -1;
            }
        }

        /// <summary>
        /// Lets colored columns sort by the related value instead of the shown one: a wrapper with
        /// Value 12.5 and RelatedValue 3 sorts as 3, while an unwrapped cell sorts by itself.
        /// </summary>
        private static object relatedValue(object value)
        {
            return value is EodColoredCell.CellValueType ? ((EodColoredCell.CellValueType)value).RelatedValue : value;
        }

        /// <summary>
        /// Colored columns keep the CellValueType wrappers and order rows by relatedValue, which
        /// must be IComparable, so a null or non-comparable one throws. Other columns replace every
        /// wrapper in each row, not only in the sort column, by its Value and use
        /// Comparer&lt;object&gt;.Default. Descending swaps the arguments instead of negating the
        /// result, and neither path changes originalData.
        /// </summary>
        private void sortDataSource(int index, SortOrder sortOrder, bool dataSourceUpdate = true)
        {
            int columnIndex = index;

            if (Columns[index] is EodColoredColumn)
            {
                var sortedList =
                    Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                        .Select(list => list.ToList()).ToList<IList<object>>();
                sortedList.Sort(delegate (IList<object> x, IList<object> y)
                {
                    if (sortOrder == SortOrder.Ascending)
                    {
                        if (x == null)
                        {
                            return y == null ? 0 : 1;
                        }
                        return y == null ? -1 : ((IComparable)relatedValue(x[columnIndex])).CompareTo(relatedValue(y[columnIndex]));
                    }
                    else
                    {
                        if (y == null)
                        {
                            return x == null ? 0 : 1;
                        }
                        return x == null ? -1 : ((IComparable)relatedValue(y[columnIndex])).CompareTo(relatedValue(x[columnIndex]));
                    }
                });
                DataSource = sortedList;
            }
            else
            {
                var sortedList =
                    Rows.Cast<DataGridViewRow>().Select(row => GetRowData(row.Index))
                        .Select(
                            list =>
                                list.Select(
                                    value =>
                                        new
                                        {
                                            Value =
                                                (value is EodColoredCell.CellValueType)
                                                    ? ((EodColoredCell.CellValueType)value).Value
                                                    : value
                                        }).Select(v => v.Value).ToList()).ToList<IList<object>>();
                sortedList.Sort(delegate (IList<object> x, IList<object> y)
                {
                    if (sortOrder == SortOrder.Ascending)
                    {
                        if (x == null)
                        {
                            return y == null ? 0 : 1;
                        }
                        return y == null ? -1 : Comparer<object>.Default.Compare(x[columnIndex], y[columnIndex]);
                    }
                    else
                    {
                        if (y == null)
                        {
                            return x == null ? 0 : 1;
                        }
                        return x == null ? -1 : Comparer<object>.Default.Compare(y[columnIndex], x[columnIndex]);
                    }
                });
                DataSource = sortedList;
            }
        }

        internal IList<object> GetRowData(int rowIndex)
        {
            // DataSource must be null or a List<IList<object>>; any other bound type makes the
            // cast throw. An index at or past Count gets a fresh empty list instead of an
            // exception.
            return DataSource != null && ((List<IList<object>>)DataSource).Count > rowIndex
                ? ((List<IList<object>>)DataSource)[rowIndex]
                : new List<object>();
        }

        #endregion

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
        }
    }
}
