/*
 * Contract for reading the client configuration directly or as named text fetched asynchronously,
 * locating an external service by name and optional version, and learning of configuration
 * changes.
 */
namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;
    using System.Threading.Tasks;

    using ValbeZa.Plugins.Configuration;

    #endregion

    public interface IConfigurationManager
    {
        ClientConfigurarion GetConfiguration();
        /// <summary>
        /// Expiry and language are optional and default to null when the caller omits them.
        /// </summary>
        Task<string> GetConfigurationAsync(string name, TimeSpan? expiry = null, string language = null);

        Task<string> GetExternalServiceLocationAsync(string serviceName, string version = null);

        event EventHandler ConfigurationChanged;
    }
}
