using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// Settings kept with the user's data (and so in its backups).
    /// </summary>
    internal static class BackupRestore
    {
        /// <summary>
        /// Keeps the clock grid's column layout in the clock settings.
        /// </summary>
        internal static void nJfltscaSi(string key, List<AlroniaTimeZonesColumnsSettings> settings)
        {
            var clock = CoreInstanse.Current.Settings.AlroniaClockSettings ?? (CoreInstanse.Current.Settings.AlroniaClockSettings = new AlroniaClockSettings());
            clock.ColumnsSettings = settings;
        }
    }
}
