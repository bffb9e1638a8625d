using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The saved configuration of a profile: the strategy configuration file, kept in a fixed
    /// folder once the profile moves, and the export files, which move with the profile.
    /// </summary>
    public static class ConfigurationUtil
    {
        public const string CONFIG_FILE = "StrategyConfiguration.aqc";

        public static readonly string PERSISTENT_CONFIG_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValbeZa");

        private static readonly string[] ExportFiles = { Globals.PROF_IND_EXPORT_FILE, Globals.PROF_STR_EXPORT_FILE, Globals.PROF_APP_EXPORT_FILE };

        public static bool HasConfigFiles => new[] { CONFIG_FILE }.Concat(ExportFiles).Any(name => File.Exists(Path.Combine(Globals.RootPath, name)));

        /// <summary>
        /// Moves the strategy configuration to PERSISTENT_CONFIG_PATH and copies the export files
        /// into the new profile folder; false when a file could not be moved or copied.
        /// </summary>
        public static bool TryRelocatingConfiguration(string newPath)
        {
            try
            {
                var config = Path.Combine(Globals.RootPath, CONFIG_FILE);
                if (File.Exists(config))
                {
                    Directory.CreateDirectory(PERSISTENT_CONFIG_PATH);
                    File.Copy(config, Path.Combine(PERSISTENT_CONFIG_PATH, CONFIG_FILE), true);
                    File.Delete(config);
                }

                foreach (var name in ExportFiles)
                {
                    var source = Path.GetFullPath(Path.Combine(Globals.RootPath, name));
                    var target = Path.GetFullPath(Path.Combine(newPath, name));
                    if (File.Exists(source) && !string.Equals(source, target, StringComparison.OrdinalIgnoreCase))
                        File.Copy(source, target, true);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Zips the profile folder into a dated archive beside it; false when there is no profile.
        /// </summary>
        public static bool Backup()
        {
            var root = Globals.RootPath;
            if (!Directory.Exists(root))
                return false;

            ZipFile.CreateFromDirectory(root, root + "_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
            return true;
        }
    }
}
