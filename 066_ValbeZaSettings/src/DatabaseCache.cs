namespace ValbeZa.Settings
{
    using System.IO;

    /// <summary>
    /// The settings database: a SQL Server Compact file in the data directory.
    /// </summary>
    internal static class DatabaseCache
    {
        public static readonly Database DefaultDatabase = new Database(Path.Combine(PathTools.System.DataDirectory, "ValbeZa.sdf"));

        internal sealed class Database
        {
            public Database(string fullFilepath)
            {
                FullFilepath = fullFilepath;
            }

            public string FullFilepath { get; }

            public string ConnectionString => "Data Source=" + FullFilepath;
        }
    }
}
