/*
 * A combo box that serves as a DataGridView cell editor. Closing the drop-down queues CommitValue
 * through BeginInvoke, so that it runs after the close handling has finished. Unless skipCommit is
 * set, CommitValue then writes the selected value into the grid's current cell and marks the cell
 * dirty. OnDropDown and OnSelectedIndexChanged set skipCommit around each drop-down. Most
 * interface members return fixed answers: no cell styling, row index 0, and a value that is always
 * reported as changed.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    //our DataGridView have sorted combobox items, therefor, we create a custom one
    //http://msdn.microsoft.com/en-us/library/7tas5c80.aspx
    public class NDataGridViewComboBoxEditingControl : AlroniaComboBox, IDataGridViewEditingControl
    {
        #region Private Fields

        private DataGridView dataGridView;
        /// <summary>
        /// Keeps at most one queued commit; it is cleared when the commit runs.
        /// </summary>
        private bool commitPending = false;
        private bool skipCommit = false;
        private int previousIndex = 0;

        #endregion

        #region Constructor

        public NDataGridViewComboBoxEditingControl()
        {
        }
        #endregion

        protected override void OnDropDown()
        {
            // Records the index shown before the list opens, and sets skipCommit, before the base
            // class opens the drop-down.
            skipCommit = true;
            previousIndex = SelectedIndex;
            base.OnDropDown();
        }

        protected override void OnCloseDropDown()
        {
            base.OnCloseDropDown();

            if (commitPending)
                return;

            commitPending = true;

            // Relies on the grid having been set through EditingControlDataGridView before the
            // drop-down closes.
            dataGridView.BeginInvoke(new MethodInvoker(CommitValue));
        }

        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Returning true claims every key for the combo box instead of letting the grid handle
            // it.
            return true;
        }

        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        void CommitValue()
        {
            commitPending = false;

            if (!skipCommit)
                if (dataGridView != null && dataGridView.CurrentCell != null)
                {
                    // Reads the value from the grid's current editing control, and does nothing
                    // unless it is an AlroniaComboBox.
                    var control = dataGridView.EditingControl as AlroniaComboBox;
                    if (control != null)
                    {
                        ((IDataGridViewEditingControl)dataGridView.EditingControl).EditingControlValueChanged = true;
                        dataGridView.CurrentCell.Value = control.SelectedValue;
                        OnSelectedValueChanged(EventArgs.Empty);
                        // Marking the cell dirty lets the grid know that the edited value has to
                        // be committed.
                        dataGridView.NotifyCurrentCellDirty(true);
                    }
                }
        }

        protected override void OnSelectedIndexChanged()
        {
            base.OnSelectedIndexChanged();

            if (previousIndex == SelectedIndex)
                skipCommit = false;
            else
                skipCommit = true;

            SelectedIndex = base.SelectedIndex;
            previousIndex = SelectedIndex;
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public virtual object EditingControlFormattedValue
        {
            get
            {
                // The formatted value is the Name of the selected IRegressionType, or null for any
                // other item; the setter ignores assignments.
                return (SelectedItem as ValbeZa.Plugins.IRegressionType)?.Name;
            }
            set
            {
            }
        }

        public virtual int EditingControlRowIndex
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public virtual bool EditingControlValueChanged
        {
            // Always reports a change; assignments are ignored.
            get { return true; }
            set { }
        }

        public virtual Cursor EditingPanelCursor { get { return Cursors.Arrow; } }

        public virtual bool RepositionEditingControlOnValueChange { get { return false; } }
    }
}
