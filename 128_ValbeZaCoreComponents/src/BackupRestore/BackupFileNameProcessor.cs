/*
 * Builds backup archive names from a fixed prefix, the local time and the running version, and
 * reads the timestamp and version back out of such names. GenerateName and TryParse share the
 * prefix and timestamp format, and the regex follows that layout, so a name made here parses back
 * into its parts.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal sealed class BackupFileNameProcessor
    {
        private readonly ICore _core;

        public BackupFileNameProcessor(ICore core)
        {
            _core = core;
        }

        private const string Prefix = "ValbeZa_Backup_";
        private const string TimestampFormat = "yyyy-MM-dd_HH-mm-ss";

        /// <summary>
        /// Matches the whole name, ignoring case: group 1 is the timestamp and group 2 a version of
        /// two to four dotted numbers, so a five-part version or another extension fails.
        /// </summary>
        private static readonly Regex NameRegex = new Regex(@"^" + Prefix + @"(\d{4}-\d{2}-\d{2}_\d{2}-\d{2}-\d{2})_(\d+(?:\.\d+){1,3})\.zip$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The running version, which a backup carries in its name.
        /// </summary>
        public static Version CurrentVersion
        {
            get { return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ICore).Assembly).GetName().Version; }
        }

        public string GenerateName()
        {
            return Prefix + DateTime.Now.ToString(TimestampFormat, CultureInfo.InvariantCulture) + "_" + CurrentVersion + ".zip";
        }

        /// <summary>
        /// Reads the timestamp and version from a name made by GenerateName; other names are turned away.
        /// </summary>
        public bool TryParse(string fileName, out DateTime timestamp, out Version version)
        {
            timestamp = default(DateTime);
            version = default(Version);
            // GetFileName drops the folder so that full paths still meet the ^ anchor; a null name
            // becomes empty and fails the match.
            var match = NameRegex.Match(System.IO.Path.GetFileName(fileName ?? string.Empty));
            return match.Success
                && DateTime.TryParseExact(match.Groups[1].Value, TimestampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp)
                && Version.TryParse(match.Groups[2].Value, out version);
        }
    }
}
