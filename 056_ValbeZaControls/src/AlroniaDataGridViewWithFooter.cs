/*
 * Extends the grid with a footer row that shows the number of data rows. Row collection changes,
 * sorting, painting, scrolling, resizing, column changes and cell edits all lead to
 * UpdateAggregated. That method counts rows through GetRowCount and has the footer paint itself
 * onto a Graphics made for the control. FooterRowVisible keeps the wanted visibility in a field,
 * and both the row collection and every row post-paint pass it on to the footer row. The _updating
 * flag is the shared state that stops one footer update from starting another.
 */
#region Using

using System;
using System.ComponentModel;
using System.Windows.Forms;

using FooterRows;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Controls
{
    public class AlroniaDataGridViewWithFooter : AlroniaDataGridView
    {
        /// <summary>
        /// True while UpdateAggregated runs. Writing the count into the footer cell raises a cell
        /// value change, which would otherwise call it again.
        /// </summary>
        private bool _updating;

        public AlroniaDataGridViewWithFooter()
        {
            this.ScrollBars = ScrollBars.Both;
        }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            var rows = base.CreateRowsInstance();
            // Hooked where the collection is created, so adds and removes refresh the count from
            // the very first row.
            rows.CollectionChanged += (sender, args) => this.UpdateAggregated();
            return rows;
        }

        private bool _footerRowVisible = false;
        public bool FooterRowVisible
        {
            get
            {
                return _footerRowVisible;
            }

            set
            {
                _footerRowVisible = value;
                // Only a FooterAwareRowCollection knows of a footer; with any other collection,
                // only the field and a repaint change.
                if (this.Rows is FooterAwareRowCollection rows)
                    rows.FooterVisible = value;
                this.Invalidate(); 
            }
        }

        /// <summary>
        /// Null when the row collection is not a FooterAwareRowCollection, so the code here checks
        /// for null or uses ?. before touching it.
        /// </summary>
        [Browsable(false)]
        public AlroniaDataGridViewFooterRow FooterRow => (this.Rows as FooterAwareRowCollection)?.FooterRow;

        /// <summary>
        /// The footer row is never selected; the other rows and cells are.
        /// </summary>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // don't change footer-row
            if (!(this.Rows.SharedRow(rowIndex) is AlroniaDataGridViewFooterRow))
                base.SetSelectedRowCore(rowIndex, selected);
        }

        /// <summary>
        /// SharedRow lets the type check read the row without unsharing it.
        /// </summary>
        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            // don't change footer-row
            if (!(this.Rows.SharedRow(rowIndex) is AlroniaDataGridViewFooterRow))
                base.SetSelectedCellCore(columnIndex, rowIndex, selected);
        }

        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);

            // update footer row
            this.UpdateAggregated();
       }

        /// <summary>
        /// The footer is refreshed after the base has drawn the rows, so it lands on top of them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // update footer row
            this.UpdateAggregated();
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            if (this.FooterRow == null)
                return;

            // The post-paint of any row brings the footer's visibility in line with the field, and
            // a change also repaints the footer at once.
            var rv = this.FooterRow.Visible != this._footerRowVisible;
            if (rv)
            {
                this.FooterRow.Visible = this._footerRowVisible;
                this.UpdateAggregated();
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Runs before the base raises CellValueChanged, so handlers of that event see a footer
            // that is already redrawn.
            this.UpdateAggregated();

            base.OnCellValueChanged(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            // update footer row
            this.UpdateAggregated();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // update footer row
            this.UpdateAggregated();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);

            // update footer row
            this.UpdateAggregated();
        }


        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);

            // update footer row
            this.UpdateAggregated();
        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            base.OnColumnRemoved(e);

            // update footer row
            this.UpdateAggregated();
        }

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);

            // update footer row
            this.UpdateAggregated();
        }

        private void UpdateAggregated(bool forceUpdate = false)
        {
            // prevent re-entrant updates
            if (!forceUpdate && _updating)
                return;

            // A disposed control can no longer create a Graphics, and events can still arrive
            // while it is torn down.
            if (this.IsDisposed)
                return;

            // Looked up on every update, since a scrollbar's visibility can change between calls.
            var hscrollbar = AlroniaControlHelper.FindControl<HScrollBar>(this);
            var vscrollbar = AlroniaControlHelper.FindControl<VScrollBar>(this);

            try
            {
                this._updating = true;

                // calculate total number of rows
                int numberOfRows;
                // A failed count returns here; the finally block still clears _updating.
                if (!GetRowCount(out numberOfRows))
                    return;

                // update footer row
                using (var graphics = this.CreateGraphics())
                {
                    // The PaintEventArgs spans the whole client area, and Paint works out the
                    // footer strip within it.
                    FooterRow?.Paint(new PaintEventArgs(graphics, this.ClientRectangle), numberOfRows, hscrollbar, vscrollbar);
                }
            }
            finally
            {
                this._updating = false;
            }
        }

        private bool GetRowCount(out int numberOfRows)
        {
            // returns based on current sorting
            // but as we don't gonna move or change any row,
            // just add rows its fine
            try
            {
                // With a data source, the count is the list's Count. A source that is not an
                // IBindingListView makes the cast throw, which the catch turns into a skipped
                // update.
                if (this.DataSource != null)
                {
                    // binding source: count the number of records in the datasource
                    numberOfRows = ((IBindingListView)this.DataSource).Count;
                }
                else
                {
                    // count the number of visible rows in grid view control
                    numberOfRows = 0;
                    // Without a data source, only visible non-footer rows count. For example, five
                    // rows with one hidden, plus the footer, give 4.
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        if (row.Visible && !(row is AlroniaDataGridViewFooterRow)) { numberOfRows += 1; }
                    }
                }
            }
            catch (Exception)
            {
                // Zero plus false tells UpdateAggregated to paint nothing this time.
                numberOfRows = 0;
                return false;
            }
            return true;
        }
    }
}
