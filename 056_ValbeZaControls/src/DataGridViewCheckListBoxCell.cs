/*
 * Provides a grid cell whose value is the set of checked items chosen from the column's item list,
 * shown as one text. SetValue keeps the non-null items of an incoming sequence and rebuilds the
 * display text through the owning column's formatter. GetValue returns the live list. When editing
 * starts, the editing control's checked list is filled with the cell's items, and those already
 * held are checked. Paint swaps the raw value for the prepared text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    public class DataGridViewCheckListBoxCell : AlroniaDataGridViewComboBoxCell
    {
        /// <summary>
        /// The same list instance for the cell's lifetime. It is exposed through CheckedItems and
        /// GetValue.
        /// </summary>
        private readonly List<object> checkedItems;
        /// <summary>
        /// Stays null until UpdateFormatedValue runs with a DataGridViewCheckListBoxColumn as
        /// owner.
        /// </summary>
        private string formattedString;

        public IEnumerable<object> CheckedItems
        {
            get { return checkedItems; }
            set
            {
                // Nulls are dropped, so {a, null, b} keeps {a, b}. A null value empties the list.
                // ToList copies before Clear, so assigning the cell's own list back does not lose
                // its items.
                var items = value != null ? value.Where(x => x != null).ToList() : null;
                checkedItems.Clear();
                if (items != null)
                    checkedItems.AddRange(items);
            }
        }

        public void SetItems(IEnumerable<object> itemsCollection)
        {
            Items.Clear();

            // Null items are skipped, and a null collection leaves the item list empty.
            if (itemsCollection != null)
                foreach (var item in itemsCollection)
                    if (item != null)
                        Items.Add((item));
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // Anything that is not a sequence of objects clears the checked items. A string is one
            // such case, since it is not an IEnumerable<object>.
            CheckedItems = value as IEnumerable<object>;
            UpdateFormatedValue();

            return base.SetValue(rowIndex, value);
        }

        protected override object GetValue(int rowIndex)
        {
            // Returns the live list, not a copy, so later changes show through the returned
            // reference.
            return this.checkedItems;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();

            // Items are taken from the column each time the cell joins a grid. Other column types
            // leave the items as they were.
            var checkedListBoxColumn = OwningColumn as DataGridViewCheckListBoxColumn;
            if (checkedListBoxColumn != null)
                SetItems(checkedListBoxColumn.Items.Cast<object>());
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewCheckListBoxEditingControl);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var editingControl = DataGridView.EditingControl as DataGridViewCheckListBoxEditingControl;
            if (editingControl != null)
            {
                editingControl.CheckedListBox.Items.Clear();
                editingControl.CheckedListBox.Items.AddRange(Items.Cast<object>().ToArray());

                for (var i = 0; i < editingControl.CheckedListBox.Items.Count; ++i)
                    editingControl.CheckedListBox.SetItemChecked(i, checkedItems.Contains(editingControl.CheckedListBox.Items[i]));

                editingControl.UpdateSelectedText();
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue;
        }



        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The value is replaced only when foreground content is painted. The selection
            // background is never painted for this cell.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                value = formattedString;

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.SelectionBackground);
        }

        public void UpdateFormatedValue()
        {
            if (OwningColumn != null)
            {
                var column = OwningColumn as DataGridViewCheckListBoxColumn;
                if (column != null)
                    formattedString = column.CheckedValuesDisplayFormatter(column, checkedItems);
            }
        }

        public DataGridViewCheckListBoxCell() : base ()
        {
            checkedItems = new List<object>();
        }
    }
}
