using System;
using System.IO;

namespace ValbeZa.Core
{
    /// <summary>
    /// Where the configuration manager keeps the last client configuration it was given.
    /// </summary>
    internal sealed partial class ConfigurationManager
    {
        /// <summary>
        /// How long the cache read waits for the server's configuration before it reads the file.
        /// </summary>
        private static readonly TimeSpan ClientConfigurationCacheTimeout = TimeSpan.FromSeconds(2);

        private string ClientConfigurationStorageDirectory
        {
            get { return Path.Combine(_core.GetUserDirectory(), "ClientConfiguration"); }
        }

        private string ClientConfigurationFileLocation
        {
            get
            {
                Directory.CreateDirectory(ClientConfigurationStorageDirectory);
                return Path.Combine(ClientConfigurationStorageDirectory, "ClientConfiguration.xml");
            }
        }
    }
}
