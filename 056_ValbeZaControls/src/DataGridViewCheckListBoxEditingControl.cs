/*
 * Acts as the editing control for checked-list cells. Instead of the combo's own list, it shows a
 * CheckedListBox in a drop-down under the control. Each check change is processed after its event
 * through BeginInvoke. The cell's checked items and this control's Value are then refreshed, and
 * the grid is told of the change. Committing the edit or closing the drop-down also pushes the
 * checked state onward.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    public class DataGridViewCheckListBoxEditingControl : AlroniaDataGridViewComboBoxEditingControl
    {
        private readonly CheckedListBox checkedListBox;
        private readonly ToolStripDropDown dropDown;
        private bool checkedListBoxClicked;

        public DataGridViewCheckListBoxEditingControl(): base ()
        {
            // CheckOnClick makes a single click toggle an item.
            checkedListBox = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
            checkedListBox.ItemCheck += OnCheckedListBoxItemCheck;
            checkedListBox.Format += OnCheckedListBoxFormat;
            dropDown = new ToolStripDropDown { DropShadowEnabled = false, Padding = new Padding(0) };
            var host = new ToolStripControlHost(checkedListBox) { AutoSize = false };
            dropDown.Items.Add(host);
            host.BackColor = checkedListBox.BackColor;

            dropDown.Closed += OnDropDownClosed;
        }

        private void OnCheckedListBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            // Null list entries show as empty text.
            if (e.ListItem == null)
                e.Value = string.Empty;
        }

        public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            var checkedListBoxCell = DataGridView.CurrentCell as DataGridViewCheckListBoxCell;

            // Committing copies the box's checked items into the current cell before returning the
            // value.
            if (checkedListBoxCell != null)
                checkedListBoxCell.CheckedItems = CheckedListBox.CheckedItems.Cast<object>();

            return Value;
        }

        public CheckedListBox CheckedListBox
        {
            get { return checkedListBox; }
        }


        private void OnCheckedListBoxItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the update is deferred until
            // CheckedItems includes the new state.
            BeginInvoke(new Action<ItemCheckEventArgs>(ItemCheck2), new object[] { e });
        }
        private void ItemCheck2(ItemCheckEventArgs e) 
        {
            base.NotifyDataGridViewOfValueChange();
            UpdateSelectedText();
        }

        public void UpdateSelectedText() {
            var editingCell = DataGridView.CurrentCell as DataGridViewCheckListBoxCell;

            if (editingCell != null)
            {
                editingCell.CheckedItems = CheckedListBox.CheckedItems.Cast<object>();
                Value = editingCell.Value;
            }
        }

        private void OnDropDownClosed(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The popup is matched to the current cell's width.
            if (ApplicationTools.NeedsInvoke(this)) 
                BeginInvoke(new Action(UpdateDropDownWidth));
            else
                UpdateDropDownWidth();

            // Opens the popup directly below the control.
            dropDown.Show(this, new System.Drawing.Point(0, Height));
            checkedListBox.Focus();
        }

        private void UpdateDropDownWidth()
        {
            if (dropDown.Width != DataGridView.CurrentCell.Size.Width)
                dropDown.Width = DataGridView.CurrentCell.Size.Width;
        }
    }
}
