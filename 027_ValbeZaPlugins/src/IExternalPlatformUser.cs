/*
 * Joins the datafeed-manager and plugin contracts and adds a query for descriptions of installed
 * platforms.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IExternalPlatformUser : IDatafeedManager, IPlugin
    {
        IEnumerable<ExternalPlatformDescription> GetInstalledPlatformsDescription();
    }
}
