using System.Linq;
using ValbeZa.Plugins;

namespace ProviderConfiguration
{
    internal static class CoreExtensions
    {
        /// <summary>
        /// The account connection the program starts with that is marked as the active datafeed provider
        /// (DatafeedConnectParameters.IsActiveDatafeedProviderKey); a new, unsaved connection when there is none.
        /// </summary>
        public static AccountConnection GetDefaultDatafeedProvider(this ICore core)
        {
            return core.RealtimeManager.EnumerateStartupConnections().FirstOrDefault(c =>
                       c.DatafeedParameters != null
                       && c.DatafeedParameters.TryGetValue(DatafeedConnectParameters.IsActiveDatafeedProviderKey, out var active)
                       && true.Equals(active))
                   ?? new AccountConnection();
        }
    }
}
