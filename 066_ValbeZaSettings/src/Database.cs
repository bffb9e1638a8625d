using System.Data.SqlServerCe;
using ValbeZa.Plugins;

namespace ValbeZa.Settings
{
    internal static class Database
    {
        /// <summary>
        /// Runs the command on a connection of its own to the settings database.
        /// </summary>
        public static void ExecuteCommand(ISettings settings, SqlCeCommand command)
        {
            using (var connection = (SqlCeConnection)settings.CreateDatabaseConnection())
            {
                connection.Open();
                command.Connection = connection;
                command.ExecuteNonQuery();
            }
        }
    }
}
