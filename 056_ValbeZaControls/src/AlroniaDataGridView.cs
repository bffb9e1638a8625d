using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FooterRows;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The application's data grid: a Nevron grid whose rows keep an optional footer row last, with
    /// saved column layouts, keyed rows, header sorting for virtual grids and clipboard copy.
    /// </summary>
    public class AlroniaDataGridView : NDataGridView
    {
        private Point _mouseLocation = new Point(-1, -1);

        public AlroniaDataGridView()
        {
            this.UseColumnContextMenu = true;
        }

        public AlroniaDataGridView(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        #region Properties

        /// <summary>
        /// Renderer the grid's owner hands in for its themed parts.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object AlroniaRenderer { get; set; }

        /// <summary>
        /// Cells can be edited; false makes the whole grid read-only.
        /// </summary>
        [DefaultValue(true)]
        public bool Editable
        {
            get { return !this.ReadOnly; }
            set { this.ReadOnly = !value; }
        }

        /// <summary>
        /// Selecting a cell selects its whole row.
        /// </summary>
        [DefaultValue(false)]
        public bool FullRowSelect
        {
            get { return this.SelectionMode == DataGridViewSelectionMode.FullRowSelect; }
            set { this.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect; }
        }

        [DefaultValue(false)]
        public bool OnlyScaleDownLargeImages { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDragging { get; set; }

        public Padding SectionPadding
        {
            get { return this.Padding; }
            set { this.Padding = value; }
        }

        /// <summary>
        /// Row headers show the 1-based row number.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowRowNumberInHeader { get; set; }

        /// <summary>
        /// A right click on a column header opens the columns menu.
        /// </summary>
        [DefaultValue(true)]
        public bool UseColumnContextMenu { get; set; }

        /// <summary>
        /// The current column layout, to be stored with the workspace.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DGVState CurrentState => this.GetState();

        #endregion

        #region Events

        /// <summary>
        /// Raised by a header click on a virtual grid, whose owner sorts its own data.
        /// </summary>
        public event EventHandler<SortRequestedEventArgs> SortRequested;

        /// <summary>
        /// Raised when edited rows are taken into the grid's data but not yet committed by the owner.
        /// </summary>
        public event EventHandler RowsChangedNotCommitted;

        #endregion

        #region State

        public DGVState GetState()
        {
            var state = new DGVState();
            foreach (DataGridViewColumn column in this.Columns)
            {
                state.Columns.Add(new DGVColumnState
                {
                    Name = column.Name,
                    Width = column.Width,
                    DisplayIndex = column.DisplayIndex,
                    Visible = column.Visible
                });
            }
            return state;
        }

        public DGVState SaveDGVState() => this.GetState();

        /// <summary>
        /// Takes the sort off the column: its rows stay in their order and its header shows no sort glyph.
        /// </summary>
        public void ColumnSortModeNone(string columnName)
        {
            var column = this.Columns[columnName];
            if (column != null)
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
        }

        /// <summary>
        /// Applies a saved layout; columns the state does not name keep their layout.
        /// </summary>
        public void InitState(DGVState state)
        {
            if (state?.Columns == null)
                return;

            foreach (var columnState in state.Columns.OrderBy(c => c.DisplayIndex))
            {
                if (string.IsNullOrEmpty(columnState.Name) || !this.Columns.Contains(columnState.Name))
                    continue;

                var column = this.Columns[columnState.Name];
                column.Visible = columnState.Visible;
                if (columnState.Width > 0)
                    column.Width = columnState.Width;
                if (columnState.DisplayIndex >= 0 && columnState.DisplayIndex < this.Columns.Count)
                    column.DisplayIndex = columnState.DisplayIndex;
            }
        }

        public void LoadDGVState(DGVState state) => this.InitState(state);

        #endregion

        #region Rows

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new FooterAwareRowCollection(this);
        }

        /// <summary>
        /// Whether a row was inserted under this key (kept in the row's Tag).
        /// </summary>
        public bool ContainsObjectKey(object key)
        {
            return this.Rows.Cast<DataGridViewRow>().Any(row => Equals(row.Tag, key));
        }

        /// <summary>
        /// Inserts a row at <paramref name="rowIndex"/>, keyed by <paramref name="key"/>, with the
        /// given cell values.
        /// </summary>
        public int InsertRow(int rowIndex, object key, params object[] values)
        {
            this.Rows.Insert(rowIndex, values ?? new object[0]);
            var row = this.Rows[rowIndex];
            row.Tag = key;
            return rowIndex;
        }

        /// <summary>
        /// Drops the selection and current-cell references to a row that is about to be removed.
        /// </summary>
        public void ForgetRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= this.Rows.Count)
                return;

            if (this.CurrentCell != null && this.CurrentCell.RowIndex == rowIndex)
                this.CurrentCell = null;
            this.Rows[rowIndex].Selected = false;
        }

        public int[] GetSelectedRowIndexes()
        {
            return this.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// The row under the mouse, or null.
        /// </summary>
        public DataGridViewRow GetMouseOverRow()
        {
            var hit = this.HitTest(_mouseLocation.X, _mouseLocation.Y);
            return hit.RowIndex >= 0 && hit.RowIndex < this.Rows.Count ? this.Rows[hit.RowIndex] : null;
        }

        public DataGridViewCell GetCurrentCell()
        {
            return this.CurrentCell ?? this.SelectedCells.Cast<DataGridViewCell>().FirstOrDefault();
        }

        /// <summary>
        /// Ends the current edit so the edited values reach the data, and tells the owner.
        /// </summary>
        public void TransformData()
        {
            if (this.IsCurrentCellInEditMode)
                this.EndEdit();
            this.RowsChangedNotCommitted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the selected cells as text; <paramref name="alignment"/> is the current cell's
        /// alignment, -1 when there is no current cell and so nothing to copy.
        /// </summary>
        public void CopyToClipboard(int alignment, bool withHeaders = false)
        {
            if (alignment < 0)
                return;

            var mode = this.ClipboardCopyMode;
            try
            {
                this.ClipboardCopyMode = withHeaders
                    ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText
                    : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                var content = this.GetClipboardContent();
                if (content != null)
                    Clipboard.SetDataObject(content);
            }
            finally
            {
                this.ClipboardCopyMode = mode;
            }
        }

        /// <summary>
        /// Sort state of the shown columns by column index: 0 ascending, 1 descending, -1 unsorted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<int, int> DisplayedColumnsOrder { get; } = new Dictionary<int, int>();

        /// <summary>
        /// Writes the visible columns' headers and the rows' shown values to a CSV file: the given one,
        /// or the one the user picks; returns the file written, null when none was picked.
        /// </summary>
        public string ToCSV(string path = null)
        {
            if (path == null)
                using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", DefaultExt = "csv" })
                {
                    if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                        return null;
                    path = dialog.FileName;
                }

            var columns = this.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            Func<object, string> quote = v => { var t = Convert.ToString(v) ?? string.Empty; return t.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? t : "\"" + t.Replace("\"", "\"\"") + "\""; };
            var lines = new List<string> { string.Join(",", columns.Select(c => quote(c.HeaderText))) };
            foreach (DataGridViewRow row in this.Rows)
                if (!row.IsNewRow)
                    lines.Add(string.Join(",", columns.Select(c => quote(row.Cells[c.Index].FormattedValue))));
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        #endregion

        #region Overrides

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _mouseLocation = e.Location;
            base.OnMouseMove(e);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);

            if (e.ColumnIndex < 0)
                return;

            var column = this.Columns[e.ColumnIndex];
            if (e.Button == MouseButtons.Left && this.VirtualMode && this.SortRequested != null
                && column.SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                var order = column.HeaderCell.SortGlyphDirection == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                foreach (DataGridViewColumn other in this.Columns)
                    other.HeaderCell.SortGlyphDirection = SortOrder.None;
                column.HeaderCell.SortGlyphDirection = order;

                this.SortRequested(this, new SortRequestedEventArgs(column, order));
                this.Invalidate();
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            if (!this.ShowRowNumberInHeader || !this.RowHeadersVisible || this.Rows[e.RowIndex] is AlroniaDataGridViewFooterRow)
                return;

            var bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, this.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.RowHeadersDefaultCellStyle.Font ?? this.Font,
                bounds, this.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        #endregion
    }

    /// <summary>
    /// The column and direction a virtual grid's owner is asked to sort by.
    /// </summary>
    public class SortRequestedEventArgs : EventArgs
    {
        public SortRequestedEventArgs(DataGridViewColumn column, SortOrder sortOrder)
        {
            this.Column = column;
            this.SortOrder = sortOrder;
        }

        public DataGridViewColumn Column { get; }

        public SortOrder SortOrder { get; }
    }
}
