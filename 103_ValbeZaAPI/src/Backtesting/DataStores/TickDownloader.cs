using System.Collections.Concurrent;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.API.Backtesting.DataStores
{
    /// <summary>
    /// Holds no members, so nothing is downloaded through this type.
    /// </summary>
    class TickDownloader
    {
    }
}
