using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaCheckedListBox : AlroniaListBox
    {
        #region Properties

        private bool _hasSelectAll;
        private NListBoxItem _selectAllItem;
        #endregion

        /// <summary>
        /// Occurs when the control's check state changes.
        /// </summary>
        public new event EventHandler<System.Windows.Forms.ItemCheckEventArgs> ItemCheck;

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HasSelectAll
        {
            get { return _hasSelectAll; }
            set
            {
                // Only takes effect on the next ClearItems, which creates the select-all entry.
                _hasSelectAll = value;
            }
        }

        protected override void OnCheckedChanged(NListBoxItem item)
        {
        }

        /// <summary>
        /// Returns all items that are checked an not the select all item
        /// </summary>
        /// <returns>Returns all checked items and excludes select all items</returns>
        public object[] GetCheckedItems()
        {
            // Returns command parameters, not the items, and leaves out the select-all entry;
            // items without a parameter add null.
            return Items.Where(a => a != _selectAllItem && a.Checked).Select(a => a.CommandParameter).ToArray();
        }

        /// <summary>
        /// Clears the control of all items
        /// </summary>
        public void ClearItems()
        {
            Items.Clear();
            if (HasSelectAll)
            {
                // The select-all entry is recreated on each clear, so it is always the first item
                // when HasSelectAll is set.
                _selectAllItem = new NListBoxItem(CommandDispatcher, "Select all");
                Items.Add(_selectAllItem);
            }
        }

        /// <summary>
        /// Sets the checked state of the collection entry at a specific index
        /// </summary>
        /// <param name="index">The index of the item which should be managed</param>
        /// <param name="checkState">The state which should be set</param>
        public void SetItemChecked(int index, bool checkState)
        {
            // Indexes include the select-all entry when present.
            ((NListBoxItem)Items[index]).Checked = checkState;
        }

        /// <summary>
        /// Gets a value indicating whether an item in the control is checked.
        /// </summary>
        /// <param name="index">The zero-based index of the item to return.</param>
        /// <returns></returns>
        public bool GetItemChecked(int index)
        {
            return ((NListBoxItem)Items[index]).Checked;
        }
    }
}
