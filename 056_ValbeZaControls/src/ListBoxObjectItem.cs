namespace ValbeZa.Controls
{
    /// <summary>
    /// List item whose value is an untyped object.
    /// </summary>
    public class ListBoxObjectItem : ListBoxItem<object>
    {
    }
}
