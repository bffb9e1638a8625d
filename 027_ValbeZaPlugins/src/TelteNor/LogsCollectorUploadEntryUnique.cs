/*
 * Identifies a log entry by its level, extended level, source, message and exception text.
 * Repeated entries therefore compare equal and can collapse as dictionary or set keys.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public class LogsCollectorUploadEntryUnique
    {
        public string LogLevel { get; set; }

        public string LogLevelEx { get; set; }

        public string Source { get; set; }

        public string Message { get; set; }

        public string Exception { get; set; }

        #region object

        /// <summary>
        /// Null fields hash like empty strings. This stays consistent with Equals, since equal
        /// entries always hash alike, though null and "" are unequal there. With XOR, swapping
        /// values between two fields leaves the hash unchanged.
        /// </summary>
        public override int GetHashCode() =>
            (LogLevel ?? string.Empty).GetHashCode() ^
            (LogLevelEx ?? string.Empty).GetHashCode() ^
            (Source ?? string.Empty).GetHashCode() ^
            (Message ?? string.Empty).GetHashCode() ^
            (Exception ?? string.Empty).GetHashCode();

        public override bool Equals(object obj)
        {
            // Only another instance of this type or a subclass can match. Each field compares by
            // ordinal string equality, and null matches only null.
            if (!(obj is LogsCollectorUploadEntryUnique entry))
                return false;

            return entry.LogLevel == LogLevel &&
                entry.LogLevelEx == LogLevelEx &&
                entry.Source == Source &&
                entry.Message == Message &&
                entry.Exception == Exception;
        }

        #endregion
    }
}
