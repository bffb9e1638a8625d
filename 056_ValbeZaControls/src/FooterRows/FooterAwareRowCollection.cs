/*
 * A DataGridView row collection that keeps rows from being placed after an
 * AlroniaDataGridViewFooterRow. When a footer exists, every Add, AddCopy, AddCopies and AddRange
 * override inserts before it, and every Insert override clamps its destination through LimitIndex.
 * GetFooterIndex looks for the footer only among the last two rows, and each member calls it
 * afresh rather than caching an index. FooterVisible adds or removes the footer, Clear puts it
 * back after emptying the rows, and every collection change invalidates the footer row.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace FooterRows
{
    internal class FooterAwareRowCollection : DataGridViewRowCollection
    {
        public FooterAwareRowCollection(DataGridView dataGridView)
            : base(dataGridView)
        {
        }

        public bool FooterVisible
        {
            get => GetFooterIndex() >= 0;
            set
            {
                int footerIndex = GetFooterIndex();
                // This parses as value == (footerIndex >= 0), so nothing happens when the footer's
                // presence already matches the request. Without this check, showing twice would
                // add a second footer, and hiding with no footer would call RemoveAt(-1).
                if (value == footerIndex >= 0)
                    return;

                // A new footer is appended through base.Add, bypassing the overridden Add, and
                // hiding removes the row at the index just found.
                if (value)
                    base.Add(new AlroniaDataGridViewFooterRow());
                else
                    RemoveAt(footerIndex);
            }
        }

        public AlroniaDataGridViewFooterRow FooterRow
        {
            get
            {
                int footerIndex = GetFooterIndex();
                // Null when no footer is present.
                return footerIndex >= 0 ? SharedRow(footerIndex) as AlroniaDataGridViewFooterRow : null;
            }
        }

        /// <summary>
        /// Leaves the footer out of the count, so 10 rows including a footer give 9.
        /// </summary>
        public int VisibleRowCount => FooterVisible ? Count - 1 : Count;

        public override int Add()
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.Add();

            // If the footer is at index 5, the new row is inserted at 5 and pushes the footer to
            // 6, so 5 is the new row's index.
            base.Insert(footerIndex, 1);
            return footerIndex;
        }

        public override int Add(DataGridViewRow dataGridViewRow)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.Add(dataGridViewRow);

            base.Insert(footerIndex, dataGridViewRow);
            return footerIndex;
        }

        public override int Add(int count)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.Add(count);

            base.Insert(footerIndex, count);
            // The new rows take indexes footerIndex through footerIndex + count - 1. As with base
            // Add(count), the last added row's index is returned: with the footer at 5 and count
            // 3, rows 5 to 7 are new and 7 is returned.
            return footerIndex + count - 1;
        }

        public override int Add(params object[] values)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.Add(values);

            base.Insert(footerIndex, values);
            return footerIndex;
        }

        public override int AddCopies(int indexSource, int count)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.AddCopies(indexSource, count);

            base.InsertCopies(indexSource, footerIndex, count);
            // As with Add(count), the index of the last copy is returned.
            return footerIndex + count - 1;
        }

        public override int AddCopy(int indexSource)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                return base.AddCopy(indexSource);

            base.InsertCopy(indexSource, footerIndex);
            return footerIndex;
        }

        public override void AddRange(params DataGridViewRow[] dataGridViewRows)
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex < 0)
                base.AddRange(dataGridViewRows);
            else
                base.InsertRange(footerIndex, dataGridViewRows);
        }

        public override void Insert(int rowIndex, DataGridViewRow dataGridViewRow)
        {
            base.Insert(LimitIndex(rowIndex), dataGridViewRow);
        }

        public override void Insert(int rowIndex, int count)
        {
            base.Insert(LimitIndex(rowIndex), count);
        }

        public override void Insert(int rowIndex, params object[] values)
        {
            base.Insert(LimitIndex(rowIndex), values);
        }

        public override void InsertCopies(int indexSource, int indexDestination, int count)
        {
            base.InsertCopies(indexSource, LimitIndex(indexDestination), count);
        }

        public override void InsertCopy(int indexSource, int indexDestination)
        {
            base.InsertCopy(indexSource, LimitIndex(indexDestination));
        }

        public override void InsertRange(int rowIndex, params DataGridViewRow[] dataGridViewRows)
        {
            base.InsertRange(LimitIndex(rowIndex), dataGridViewRows);
        }

        /// <summary>
        /// Clears the rows but keeps the footer, with its totals and caption, as the last row.
        /// </summary>
        public override void Clear()
        {
            var footer = FooterRow;
            // The footer is read first because base.Clear removes it along with every other row.
            base.Clear();
            // Clearing the columns clears the rows too, and a row needs columns.
            if (footer != null && DataGridView != null && DataGridView.ColumnCount > 0)
                base.Add(footer);
        }

        /// <summary>
        /// Any destination past the footer becomes the footer's own index, so the rows go in just
        /// before it. With the footer at 5, index 8 becomes 5 and index 3 stays 3. With no footer,
        /// every index passes through unchanged.
        /// </summary>
        private int LimitIndex(int rowIndex)
        {
            int footerIndex = GetFooterIndex();
            return footerIndex >= 0 && rowIndex > footerIndex ? footerIndex : rowIndex;
        }

        private int GetFooterIndex()
        {
            // At most the last two rows are tested: with 10 rows, 9 then 8; with 1 row, only 0.
            // With 0 rows the loop never runs and -1 is returned.
            for (int i = Count - 1; i >= 0 && i >= Count - 2; i--)
            {
                if (SharedRow(i) is AlroniaDataGridViewFooterRow)
                    return i;
            }

            return -1;
        }

        protected override void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            base.OnCollectionChanged(e);
            // Runs after every add, insert or remove, so the footer row is repainted following
            // each change.
            RefreshFooter();
        }

        /// <summary>
        /// Does nothing when there is no footer or the collection is not attached to a grid.
        /// </summary>
        internal void RefreshFooter()
        {
            int footerIndex = GetFooterIndex();
            if (footerIndex >= 0)
                DataGridView?.InvalidateRow(footerIndex);
        }
    }
}
