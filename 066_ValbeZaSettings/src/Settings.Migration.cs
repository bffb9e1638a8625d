using System;
using System.Data.SqlServerCe;
using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Settings
{
    /// <summary>
    /// The start's migration of a settings database that an older version wrote.
    /// </summary>
    public sealed partial class Settings
    {
        /// <summary>
        /// A database whose bars periods are still stored as text (nvarchar, before version 8.01.4440) is
        /// migrated; one that can't be read is logged as locked or corrupted.
        /// </summary>
        private void MigrateDatabaseIfRequired()
        {
            if (!File.Exists(_databaseFilePath))
                return;

            try
            {
                using (var connection = (SqlCeConnection)CreateDatabaseConnection())
                using (var command = new SqlCeCommand { Connection = connection })
                {
                    connection.Open();
                    command.CommandText = "SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table AND COLUMN_NAME = @column";
                    command.Parameters.AddWithValue("@table", "BarsPeriod");
                    command.Parameters.AddWithValue("@column", "BarsPeriodValue");
                    if (!string.Equals(command.ExecuteScalar() as string, "nvarchar", StringComparison.OrdinalIgnoreCase))
                        return;
                }

                new DatabaseMigrator(this).Migrate();
            }
            catch (SqlCeException e)
            {
                Core.Log?.InfoException("Settings", "The settings database is locked or corrupted.", e);
            }
        }
    }
}
