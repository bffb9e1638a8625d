using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AgenaClock
{
    internal static class Utilities
    {
        /// <summary>
        /// Keeps each column's name, width, position and visibility under the key.
        /// </summary>
        public static void SaveColumnsSettings(DataGridView grid, string key, ISettings settings)
        {
            BackupRestore.BackupRestore.nJfltscaSi(key, grid.Columns.Cast<DataGridViewColumn>().Select(column => new AlroniaTimeZonesColumnsSettings
            {
                Name = column.Name,
                Width = column.Width,
                DisplayIndex = column.DisplayIndex,
                Visible = column.Visible
            }).ToList());
        }
    }
}
