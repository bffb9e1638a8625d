using System;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewWithGrouping
{
    /// <summary>
    /// Groups are ordered by Text. Clone returns a shallow copy.
    /// </summary>
    public class DefaultDataGridViewGroup : IDataGridViewGroup, IComparable, ICloneable
    {
        #region Declare Variables

        protected object _val;
        protected string _text;
        protected bool _collapsed;

        protected DataGridViewColumn _column;

        protected int _itemCount;

        protected int _height;

        #endregion

        #region Constructors

        public DefaultDataGridViewGroup()
        {
        }

        #endregion

        #region IDataGridViewGroup Members

        /// <summary>
        /// Name which will be displayed inside each Group
        /// </summary>
        public virtual string Text { get; set; }

        // The Value of the item which is used to group it into a group
        public object Value { get; set; }

        // True - group with items is shown; False - collapsed group
        public bool Collapsed { get; set; }

        // The column which value is used to group items
        public DataGridViewColumn Column { get; set; }

        // The number of items in the group
        public int ItemCount { get; set; }

        // The height of the group [pixels]
        public int Height { get; set; }

        /// <summary>
        /// Creates a copy of itself.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            DefaultDataGridViewGroup group = new DefaultDataGridViewGroup();
            // Value and Column are references shared with the copy, not duplicated.
            group.Value = this.Value;
            group.Text = this.Text;
            group.Collapsed = this.Collapsed;
            group.Column = this.Column;
            group.ItemCount = this.ItemCount;

            return group;
        }

        /// <summary>
        /// Compares this group with another one by comparing their names(Text property)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual int CompareTo(object obj)
        {
            // Culture-sensitive string comparison. obj must implement IDataGridViewGroup or the
            // cast throws, and this Text must not be null.
            return this.Text.CompareTo(((IDataGridViewGroup)obj).Text);
        }

        #endregion
    }
}
