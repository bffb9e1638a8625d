/*
 * A link column that keeps a reference to the grid it belongs to. Each time the column moves to
 * another grid, it calls UnsubscribeParent and then stores the new grid; disposal calls
 * UnsubscribeParent too.
 */
using ValbeZa.Helper;
using System;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace ValbeZa.Controls
{
    #region AlroniaDataGridViewLinkColumn

    public class AlroniaDataGridViewLinkColumn : DataGridViewLinkColumn
    {
        #region fields

        /// <summary>
        /// The grid stored by the last OnDataGridViewChanged; null once the column is removed from
        /// a grid.
        /// </summary>
        private DataGridView _dataGridView;
        private static readonly Color PositiveColor = Color.FromArgb(170, 220, 255);
        private static readonly Color Up = Color.FromArgb(255, 75, 75);
        private static readonly Color Violet = Color.FromArgb(200, 0, 200);
        private static readonly Color SystemBlue = Color.Blue;
        private static readonly Color SystemRed = DefaultColors.Red;
        private static readonly Color SystemPurple = Color.FromArgb(128, 0, 128);

        #endregion

        #region methods

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            // Runs before the new grid is stored, so _dataGridView still holds the grid being
            // left.
            UnsubscribeParent();
            _dataGridView = DataGridView;
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal, not from a finaliser.
            if (disposing)
                UnsubscribeParent();
            base.Dispose(disposing);
        }

        private void TabPages_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void UnsubscribeParent()
        {
        }

        #endregion
    }

    #endregion
}
