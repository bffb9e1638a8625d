/*
 * Resource carrying only a settable string Id.
 */
namespace ValbeZa.Plugins
{
    public interface IPluginResource
    {
        string Id { get; set; }
    }
}
