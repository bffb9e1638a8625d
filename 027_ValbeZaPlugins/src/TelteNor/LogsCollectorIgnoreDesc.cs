using System.Text.RegularExpressions;

namespace ValbeZa.Plugins.TelteNor {
    /// <summary>
    /// Describes log records to skip when collecting; level fields and two regexes are matched
    /// against each record.
    /// </summary>
    public sealed class LogsCollectorIgnoreDesc {
        /// <summary>
        /// An upload the service already holds: whose (broker, account, master broker), from what source
        /// and device, its id, size and time.
        /// </summary>
        public string BrokerName { get; set; }
        public string AccountNumber { get; set; }
        public string Source { get; set; }
        public string DeviceType { get; set; }
        public string ExId { get; set; }
        public long FileSize { get; set; }
        public string MasterBroker { get; set; }
        public System.DateTime UploadTime { get; set; }

        public string LogLevel { get; set; }

        public string LogLevelEx { get; set; }

        public Regex SourcePattern { get; set; }

        public Regex MessagePattern { get; set; }
    }
}
