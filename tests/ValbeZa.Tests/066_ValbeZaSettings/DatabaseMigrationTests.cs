using System;
using System.Data.SqlServerCe;
using System.IO;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Settings
{
    public class DatabaseMigrationTests
    {
        private static object Query(string database, string sql)
        {
            using (var connection = new SqlCeConnection("Data Source=" + database))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = sql })
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// A settings database that an older version wrote (bars periods as text) is migrated at the
        /// start once the user agrees: it is backed up, its columns become numbers and its rows stay with
        /// their new values; the next start finds nothing to migrate and asks nothing.
        /// </summary>
        [Fact]
        public void OldSettingsDatabaseIsMigratedOnce()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-migrate-" + Guid.NewGuid().ToString("N"));
            var database = Path.Combine(root, "Data", "ValbeZa.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            new SqlCeEngine("Data Source=" + database).CreateDatabase();
            Query(database, "CREATE TABLE BarsPeriod (Id int PRIMARY KEY, BarsPeriodValue nvarchar(12) NULL, AscendingBarsPeriodValue nvarchar(12) NULL)");
            Query(database, "INSERT INTO BarsPeriod VALUES (1, '1', '3')");
            Query(database, "INSERT INTO BarsPeriod VALUES (2, '11', '4')");
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };

            using (var answerer = new DialogAnswerer(null))
            {
                new ACore().Load(args);
                Assert.Equal(1, answerer.Answered);
            }

            Assert.True(File.Exists(database + "." + ValbeZa.Plugins.Core.PlatformLongVersion + ".bak"));
            Assert.Equal("decimal", Query(database, "SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'BarsPeriod' AND COLUMN_NAME = 'AscendingBarsPeriodValue'"));
            Assert.Equal(2L, Convert.ToInt64(Query(database, "SELECT COUNT(*) FROM BarsPeriod")));
            // Each old value is mapped once: 11 becomes 8 and 4 becomes 2 (not 2, then 11, then 8).
            Assert.Equal(8L, Convert.ToInt64(Query(database, "SELECT BarsPeriodValue FROM BarsPeriod WHERE Id = 2")));
            Assert.Equal(2L, Convert.ToInt64(Query(database, "SELECT AscendingBarsPeriodValue FROM BarsPeriod WHERE Id = 2")));

            using (var answerer = new DialogAnswerer(null))
            {
                new ACore().Load(args);
                Assert.Equal(0, answerer.Answered);
            }
        }
    }
}
