/*
 * A ListBoxItem specialised to object that adds no members of its own.
 */
namespace ValbeZa.Controls
{
    public class ListBoxObjectItem : ListBoxItem<object>
    {
    }
}
