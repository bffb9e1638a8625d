using System.IO;

namespace ValbeZa.SupportingClasses
{
    /// <summary>
    /// The local instrument database: Instruments.sdf in the data directory, which the instrument manager
    /// sets when the core inits it.
    /// </summary>
    internal static class DatabaseSettings
    {
        public const string DatabaseFileName = "Instruments.sdf";

        public static string DataDirectory { get; set; }

        public static string DatabasePath
        {
            get { return Path.Combine(DataDirectory ?? string.Empty, DatabaseFileName); }
        }

        public static string GetDatabaseConnectionString()
        {
            return "Data Source = " + DatabasePath;
        }
    }
}
