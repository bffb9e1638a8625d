using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Settings
{
    /// <summary>
    /// Where the settings database stands and which version of the platform wrote it.
    /// </summary>
    internal static class DataProvider
    {
        public static string GetDatabaseLocation()
        {
            return Core.Instance.Settings.DatabaseFilePath;
        }

        /// <summary>
        /// The database is the platform's own until it is migrated, so its version is the
        /// platform's.
        /// </summary>
        public static string GetSettingsVersion()
        {
            return Core.PlatformLongVersion;
        }
    }
}
