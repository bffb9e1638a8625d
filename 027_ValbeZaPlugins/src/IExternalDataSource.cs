/*
 * Exposes a single read-only bar store as an external data source.
 */
namespace ValbeZa.Plugins
{
    public interface IExternalDataSource
    {
        IBarStore Store
        {
            get;
        }
    }
}
