using System.Data.SqlServerCe;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Settings
{
    class DatabaseMigrator
    {
        private readonly ISettings _settings;
        
        public DatabaseMigrator(ISettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Performs the migration.
        /// </summary>
        public void Migrate()
        {
            // The backup is offered before any column is altered, so a copy can exist from before
            // the conversion.
            BackupDatabase();
            MigrateBarsPeriodParameter();
        }

        private void BackupDatabase()
        {
            var backupDialogResult = GetBackupDatabaseDialogResult();
            CreateBackup(backupDialogResult == DialogResult.Yes);
        }

        private void CreateBackup(bool backupRequested)
        {
            // The database directory is ensured even when the user declines, so a later write has
            // a folder to use.
            FileHelper.CreateDirectoryIfRequired(DataProvider.GetDatabaseLocation());

            if (backupRequested)
            {
                FileHelper.BackupFile(DataProvider.GetDatabaseLocation(), DataProvider.GetSettingsVersion());
            }
        }

        /// <summary>
        /// Since AT version 8.01.4440 the following Values are stored in the SQL-Server-CE-Database as ASCII 'G' insetad of unicode '6.1'
        /// since the CommonBarsPeriod was changed from an Enum to 2 doubles of type decimal
        /// </summary>
        private void MigrateBarsPeriodParameter()
        {
            MigrateBarsPeriodColumn("BarsPeriodValue");
            MigrateBarsPeriodColumn("AscendingBarsPeriodValue");
        }

        /// <summary>
        /// Changes the column to decimal(4,0), then rewrites each stored value from its old
        /// position i in tempValues to the number at that position.
        /// </summary>
        private void MigrateBarsPeriodColumn(string columnName)
        {
            SqlCeCommand command;

            // The index is the old stored value and the element is its replacement, so order
            // matters: old 0 becomes 6, old 1 becomes 1, old 2 becomes 11.
            int[] tempValues = { 6, 1, 11, 3, 2, 12, 17, 10, 4, 15, 7, 8, 0 };

            using (command = new SqlCeCommand())
            {
                // hier den typ ändern von nvarchar(12) auf decimal(4,0):
                command.CommandText = "ALTER TABLE BarsPeriod ALTER COLUMN " + columnName + " decimal(4, 0) NULL";
                // The type change must run before the updates below, which compare the column to a
                // number.
                Database.ExecuteCommand(Core.Instance.Settings, command);
            }

            // hier jetzt den Inhalt der Spalte konvertieren
            for (int i = 0; i < tempValues.Length; i++)
            {
                using (command = new SqlCeCommand())
                {
                    // Each update reads the same column it writes, so the new value is stored as
                    // -(value + 1) to keep a later pass from matching it; it is restored below.
                    command.CommandText = "UPDATE BarsPeriod SET " + columnName + " = '" + (-tempValues[i] - 1) + "' WHERE " + columnName + " =" + i;
                    Database.ExecuteCommand(Core.Instance.Settings, command);
                }
            }

            using (command = new SqlCeCommand())
            {
                command.CommandText = "UPDATE BarsPeriod SET " + columnName + " = -" + columnName + " - 1 WHERE " + columnName + " < 0";
                Database.ExecuteCommand(Core.Instance.Settings, command);
            }
        }

        private DialogResult GetBackupDatabaseDialogResult()
        {
            // Stays OK, and so counts as no backup, if the dialog never sets it.
            var result = DialogResult.OK;

            // The message box must be shown on the UI thread; only a Yes answer leads to a backup.
            Core.Instance.GuiManager.Invoke(
                () => result = UiHelper.ShowYesNoBox("The ValbeZa settings need to be migrated to match version " + Core.PlatformLongVersion + ". Start now?", MessageBoxIcon.None));

            return result;
        }
    }
}
