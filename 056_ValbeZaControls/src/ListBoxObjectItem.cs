/*
 * ListBoxItem that pairs any object with its display name, both passed to the base.
 */
namespace ValbeZa.Controls
{
    public class ListBoxObjectItem : ListBoxItem<object>
    {
        public ListBoxObjectItem(object item, string displayName)
            : base(item, displayName)
        {
        }
    }
}
