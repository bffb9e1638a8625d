using System;
using ValbeZa.Plugins.Formatters;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The default sub item for generic types (decimal, int, double, etc.) in an AlroniaNTreeListNode (item for an AlroniaNTreeView)
    /// </summary>
    public class AlroniaNTreeListNodeGenericSubItem<T> : NTreeListNodeStringSubItem where T : IComparable<T>
    {
        private T itemValue;
        private IFormatter<T> iFormatter;

        public AlroniaNTreeListNodeGenericSubItem()
        {
            // Value type T starts at zero; a reference type T starts at null.
            itemValue = default(T);
            iFormatter = ValbeZa.Plugins.Formatters.Formatter.GetDefault<T>();
        }

        public AlroniaNTreeListNodeGenericSubItem(T value)
        {
            itemValue = value;
            iFormatter = ValbeZa.Plugins.Formatters.Formatter.GetDefault<T>();
        }

        public AlroniaNTreeListNodeGenericSubItem(T value, IFormatter<T> formatter)
        {
            itemValue = value;
            iFormatter = formatter;
        }

        /// <summary>
        /// The formatted value which will be displayed
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        public override string DisplayValue
        {
            // A null formatter throws here; formatters are never null-checked.
            get { return iFormatter.ToFormattedString(Value); }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public T Value
        {
            get { return this.itemValue; }
            set { itemValue = value; }
        }

        #region Public properties

        /// <summary>
        /// A T dominant type which tells the underlying system how displayable value should be formatted
        /// </summary>
        /// <value>
        /// The formatter.
        /// </value>
        public IFormatter<T> Formatter
        {
            get
            {
                return this.iFormatter;
            }
            set
            {
                this.iFormatter = value;
            }
        } 

        #endregion

        #region Protected methods

        /// <summary>
        /// Makes a shallow copy of AlroniaNTreeListNodeGenericSubItem
        /// </summary>
        /// <returns></returns>
        protected override object CreateCloning()
        {
            // The formatter reference is shared with the clone rather than copied.
            var cloned = new AlroniaNTreeListNodeGenericSubItem<T>(itemValue, iFormatter);
            CloneCore(cloned);
            return cloned;
        }

        /// <summary>
        /// Compares the core.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="ascending">if set to <c>true</c> [ascending].</param>
        /// <returns></returns>
        /// <remarks>
        /// This method only compares direct AlroniaNTreelistNodeSubItems
        /// </remarks>
        protected override int  CompareCore(NTreeListNodeSubItem item, bool ascending)
        {
            var genericSubItem = item as AlroniaNTreeListNodeGenericSubItem<T>;
            if (genericSubItem == null)
                return base.CompareCore(item, ascending);

            if (ascending)
            {
                // CompareTo is called on this value, so a null reference-type value throws here.
                return this.Value.CompareTo(genericSubItem.Value);
            }

            // Descending swaps the operands instead of negating, e.g. 3 vs 5 gives a positive
            // result.
            return genericSubItem.Value.CompareTo(this.Value);
        } 

        #endregion
    }
}
