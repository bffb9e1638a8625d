using System.Resources;

namespace ProviderConfiguration
{
    /// <summary>
    /// The provider's configuration: the texts of its forms, by key.
    /// </summary>
    internal sealed class ConfigManager
    {
        private static readonly ResourceManager Texts = new ResourceManager("DatafeedAccountRequests.Texts", typeof(ConfigManager).Assembly);

        public static ConfigManager CurrentConfigManager { get; } = new ConfigManager();

        /// <summary>
        /// The text of the key, or the key itself when there is none.
        /// </summary>
        public string Localize(string key)
        {
            return Texts.GetString(key) ?? key;
        }
    }
}
