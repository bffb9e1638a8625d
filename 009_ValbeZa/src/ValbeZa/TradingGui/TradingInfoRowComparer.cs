/*
 * Breaks ties left by DgvRowComparer by comparing the objects stored in the two rows' Tags with a
 * Comparison<T> supplied by the caller. Rows whose Tag is missing or not a T stay equal.
 */
using System;
using System.Windows.Forms;

using ValbeZa.Helper;

namespace ValbeZa.TradingGui
{
    internal class TradingInfoRowComparer<T> : DgvRowComparer
        where T : class
    {
        private readonly Comparison<T> _compareFunc;

        public TradingInfoRowComparer(Comparison<T> compareFunc)
        {
            // Rejected up front, so a sort never fails later on a null delegate.
            if (compareFunc == null)
                throw new ArgumentNullException();

            _compareFunc = compareFunc;
        }

        protected override int CompareOnEqual(DataGridViewSortCompareEventArgs e)
        {
            DataGridView dgv = e.Column.DataGridView;
            T info1 = dgv.Rows[e.RowIndex1].Tag as T;
            T info2 = dgv.Rows[e.RowIndex2].Tag as T;
            if (info1 == null || info2 == null)
                return 0;

            return _compareFunc(info1, info2);
        }
    }
}
