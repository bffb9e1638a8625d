/*
 * Pairs a value with the text a list shows for it; ToString returns that text, and ValueMember and
 * DisplayMember expose the same value and text under the member names a list binding uses.
 */
namespace ValbeZa.Controls
{
	/// <summary>
	/// Used for custom list box items
	/// </summary>
	public class ListBoxItem<T>
    {
        private readonly T item;
        private readonly string displayName;

        public ListBoxItem(T item, string displayName)
        {
            this.item = item;
            this.displayName = displayName;
        }

        public T Item
        {
            get { return item; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public object ValueMember
        {
            get { return item; }
        }

        public string DisplayMember 
        {
            get { return displayName; }
        }

        /// <summary>
        /// Hashes by the wrapped item, or by object identity when the item is null.
        /// </summary>
        public override int GetHashCode()
        {
            if (item != null)
                return item.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Only another ListBoxItem of the same T can be equal; a non-null item is compared with
        /// the other's item, and a null item falls back to the display text, so two items with null
        /// values both shown as "None" are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is ListBoxItem<T>)
                {
                    var other = (ListBoxItem<T>)obj;
                    if (item != null)
                        return item.Equals(other.Item);
                    return string.Equals(DisplayMember, other.DisplayMember);
                }
            }
            
            return false;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
