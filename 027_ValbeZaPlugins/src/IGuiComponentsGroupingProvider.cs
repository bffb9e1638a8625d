/*
 * Lets a component report whether grouping is allowed, and get or set its group.
 */
namespace ValbeZa.Plugins
{
    public interface IGuiComponentsGroupingProvider
    {
        bool AllowGrouping { get; }
        IGuiComponentsGroup Group { get; set; }
    }
}
