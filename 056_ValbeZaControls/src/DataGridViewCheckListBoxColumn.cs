/*
 * Supplies a combo-box column with the display formatters its checked-list cells use. Cells call
 * CheckedValuesDisplayFormatter to turn their checked items into text. By default that formatter
 * joins each item's text from CheckedValueDisplayFormatter with ", ". Both properties fall back to
 * defaults when unset and can be replaced per column. ExclusiveItems only stores an array.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class DataGridViewCheckListBoxColumn : AlroniaDataGridViewComboBoxColumn
    {
        public delegate string CheckedValuesDisplayFormatterDelegate(DataGridViewCheckListBoxColumn column, IEnumerable<object> checkedItems);
        public delegate string CheckedValueDisplayFormatterDelegate(DataGridViewCheckListBoxColumn column, object item);

        private CheckedValuesDisplayFormatterDelegate checkedValuesDisplayFormatter;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object[] ExclusiveItems
        {
            get { return exclusiveItems; }
            set { exclusiveItems = value; }
        }

        public DataGridViewCheckListBoxColumn()
        {}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CheckedValuesDisplayFormatterDelegate CheckedValuesDisplayFormatter
        {
            get
            {
                // Setting null restores the default on the next read, because the getter reassigns
                // the field.
                return checkedValuesDisplayFormatter 
                    ?? (checkedValuesDisplayFormatter = DefaultCheckedValuesDisplayFormatter);
            }

            set
            {
                checkedValuesDisplayFormatter = value;
            }
        }

        private CheckedValueDisplayFormatterDelegate checkedValueDisplayFormatter;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CheckedValueDisplayFormatterDelegate CheckedValueDisplayFormatter
        {
            get
            {
                return checkedValueDisplayFormatter 
                    ?? (checkedValueDisplayFormatter = DefaultCheckedValueDisplayFormatter);
            }

            set
            {
                checkedValueDisplayFormatter = value;
            }
        }

        private static string DefaultCheckedValuesDisplayFormatter(DataGridViewCheckListBoxColumn column, IEnumerable<object> checkedItems)
        {
            var texts = new List<string>();
            foreach (object item in checkedItems)
                texts.Add(column.CheckedValueDisplayFormatter(column, item));

            // Items 1 and "x" give "1, x"; no items give an empty string.
            return string.Join(", ", texts.ToArray());
        }

        private static string DefaultCheckedValueDisplayFormatter(DataGridViewCheckListBoxColumn column, object item)
        {
            // Expects a non-null item. The cell's checked list holds no nulls.
            return item.ToString();
        }
        private object[] exclusiveItems;
    }
}
