/*
 * Adds row drag-and-drop to a grid passed in, but moves nothing itself: it raises CustomDragDrop
 * with the dragged row's index and the target index, and subscribers do the move. A mouse press or
 * click on a cell records the source row; moving with the left button held starts a Move drag;
 * DragEnter sets whether a drop is accepted; DragDrop works out the target and raises the event.
 * With allowDropOutside the drop is accepted when the data is a grid row and the target is the
 * grid's current row; otherwise the pointer must be over a row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public sealed class DataGridViewRowDragAndDropHandler : IDisposable
    {
        /* Class Declarations */
        private readonly DataGridView _dataGridView;
        /// <summary>
        /// Chooses which branch DragEnter and DragDrop take.
        /// </summary>
        private readonly bool _allowDropOutside;
        /// <summary>
        /// Source row of a drag; set by a press or click on a cell and reset to null by one
        /// anywhere else, and while null MouseMove starts no drag.
        /// </summary>
        private DataGridViewRow _selectedTopRow;
        #region Event handling

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGridViewRowDragAndDropHandler(DataGridView dgv, bool allowDropOutside)
        {
            _dataGridView = dgv;
            _allowDropOutside = allowDropOutside;

            // Handlers are attached in the constructor, so dragging works as soon as the handler
            // exists.
            EnableDragAndDrop(true);
        }

        /// <summary>
        /// Carries the source and target row indexes of one drop.
        /// </summary>
        public class CustomDragDropArgs : EventArgs
        {
            private readonly int _oldRowIndex;
            private readonly int _newRowIndex;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CustomDragDropArgs(int oldRowIndex, int newRowIndex)
            {
                _oldRowIndex = oldRowIndex;
                _newRowIndex = newRowIndex;
            }

            public int OldRowIndex
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _oldRowIndex; }
            }

            public int NewRowIndex
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _newRowIndex; }
            }
        }

        /// <summary>
        /// Raised with the grid as sender.
        /// </summary>
        public event EventHandler<CustomDragDropArgs> CustomDragDrop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = _dataGridView.HitTest(e.X, e.Y);
            // Reset before the hit test so a press on a header or empty area drops any earlier
            // source row.
            _selectedTopRow = null;

            if (hitTestInfo.Type != DataGridViewHitTestType.Cell)
                return;

            DataGridViewRow row = _dataGridView.Rows[hitTestInfo.RowIndex];

            // Every row in an Valbeza application will be Draggable
            _selectedTopRow = row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_MouseMove(object sender, MouseEventArgs e)
        {
            // The Left flag is tested bitwise, so the drag still starts when other buttons are
            // held too.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left || _selectedTopRow == null)
                return;

            // Mouse coordinates here are already client coordinates; RowIndex is -1 off the rows.
            int rowIndex = _dataGridView.HitTest(e.X, e.Y).RowIndex;
            if (rowIndex < 0)
                return;

            // Proceed with the drag and drop, passing in the list item.
            DragDropEffects dropEffect = _dataGridView.DoDragDrop(_dataGridView.Rows[rowIndex],
                    DragDropEffects.Move);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            // Repeats the MouseDown logic, so a click also records or clears the source row.
            DataGridView.HitTestInfo hitTestInfo = _dataGridView.HitTest(e.X, e.Y);
            _selectedTopRow = null;

            if (hitTestInfo.Type != DataGridViewHitTestType.Cell)
                return;

            DataGridViewRow row = _dataGridView.Rows[hitTestInfo.RowIndex];

            // Every row in an Valbeza application will be Draggable
            _selectedTopRow = row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataGridViewRow GetDataGridViewRowFromDrag(DragEventArgs e)
        {
            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.
            var clientPoint = _dataGridView.PointToClient(new Point(e.X, e.Y));

            // Get the row index of the item the mouse is below. 
            DataGridView.HitTestInfo info = _dataGridView.HitTest(clientPoint.X, clientPoint.Y);

            // Null when the pointer is over a header or the empty area below the rows.
            if (info.RowIndex < 0)
                return null;

            return _dataGridView.Rows[info.RowIndex];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_DragEnter(object sender, DragEventArgs e)
        {
            // Drops from outside are judged by the data's type, drops inside the grid by whether
            // the pointer is over a row.
            if (_allowDropOutside)
            {
                e.Effect = e.Data.GetDataPresent(typeof(DataGridViewRow))
                    ? DragDropEffects.Move
                    : DragDropEffects.None;
            }
            else
            {
                DataGridViewRow row = GetDataGridViewRowFromDrag(e);
                e.Effect = row == null ? DragDropEffects.None : DragDropEffects.Move;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_DragDrop(object sender, DragEventArgs e)
        {
            // Without a current row the drop is ignored in both modes.
            if (_dataGridView.CurrentRow == null)
                return;

            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.
            var clientPoint = _dataGridView.PointToClient(new Point(e.X, e.Y));

            // Get the row index of the item the mouse is below. 
            int rowIndexOfItemUnderMouseToDrop = _dataGridView.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            if (_allowDropOutside)
            {
                if (e.Effect == DragDropEffects.Move && _selectedTopRow != null)
                {
                    var rowIndex = _dataGridView.CurrentRow.Index;
                    OnCustomDragDrop(_selectedTopRow.Index, rowIndex);
                }
            }
            else
            {
                if (e.Effect == DragDropEffects.Move)
                {
                    // The target must be a row and differ from the source: dragging row 2 onto row
                    // 5 raises (2, 5), while dropping it back on row 2 raises nothing.
                    if (_selectedTopRow != null && rowIndexOfItemUnderMouseToDrop >= 0)
                    {
                        int indexToInsert = _selectedTopRow.Index;

                        if (indexToInsert != rowIndexOfItemUnderMouseToDrop)
                        {
                            OnCustomDragDrop(_selectedTopRow.Index, rowIndexOfItemUnderMouseToDrop);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomDragDrop(int oldRowIndex, int newRowIndex)
        {
            // Without subscribers the drop has no effect.
            if (CustomDragDrop != null)
                CustomDragDrop(_dataGridView, new CustomDragDropArgs(oldRowIndex, newRowIndex));
        }
        #endregion


        #region IDisposable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Disposing the handler disposes the grid it was given.
            this._dataGridView.Dispose();
        }

        #endregion

        #region Private Stuff
        #region Drag and Drop

        /// <summary>
        /// Enables/Disables Drag-and-Drop functionality on the DataGridView control.
        /// </summary>
        /// <param name="enable">Specifies whether to enable Drag-and-Drop functionality on the control or disable it.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableDragAndDrop(bool enable)
        {
            // Clear all previously registered events...

            _dataGridView.MouseDown -= DataGridView_MouseDown;
            // Removing first means handlers are never attached twice, even if this method runs
            // more than once; removing one that is not attached does nothing.
            _dataGridView.MouseMove -= DataGridView_MouseMove;
            _dataGridView.DragEnter -= DataGridView_DragEnter;
            _dataGridView.DragDrop -= DataGridView_DragDrop;
            _dataGridView.MouseClick -= DataGridView_MouseClick;

            // Register all events again if drag-drop functionality is to be enabled...

            if (enable)
            {
                // AllowDrop must be true for the grid to receive DragEnter and DragDrop.
                _dataGridView.AllowDrop = true;
                _dataGridView.MouseDown += DataGridView_MouseDown;
                _dataGridView.MouseMove += DataGridView_MouseMove;
                _dataGridView.DragEnter += DataGridView_DragEnter;
                _dataGridView.DragDrop += DataGridView_DragDrop;
                _dataGridView.MouseClick += DataGridView_MouseClick;
            }
            else
                _dataGridView.AllowDrop = false;
        }
        #endregion

        #endregion
    }
}
