using System.Text.RegularExpressions;

namespace ValbeZa.Plugins.TelteNor {
    /// <summary>
    /// Describes log records to skip when collecting; level fields and two regexes are matched
    /// against each record.
    /// </summary>
    public sealed class LogsCollectorIgnoreDesc {
        public string LogLevel { get; set; }

        public string LogLevelEx { get; set; }

        public Regex SourcePattern { get; set; }

        public Regex MessagePattern { get; set; }
    }
}
