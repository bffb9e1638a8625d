/*
 * A datafeed connection that also lists the brand descriptions it offers.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.Datafeeds
{
    public interface IDatafeedBrands : IDatafeed, IPluginResource, IDatafeedConnection
    {
        IEnumerable<ConnectionBrandDescription> Brands { get; }
    }
}
