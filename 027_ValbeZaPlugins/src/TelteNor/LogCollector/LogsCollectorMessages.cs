using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.LogCollector
{
    /// <summary>
    /// The position reached so far, so the next collection run can resume after this id and time.
    /// </summary>
    public sealed class LogsCollectorState
    {
        public long LastLogId { get; set; }
        public DateTime LastLogTimestamp { get; set; }
    }





    /// <summary>
    /// Describes log entries to skip. A null regex prints as an empty field in ToString.
    /// </summary>
    public sealed class LogsCollectorIgnoreDesc
    {
        public string LogLevel { get; set; }
        public string LogLevelEx { get; set; }
        public System.Text.RegularExpressions.Regex SourcePattern { get; set; }
        public System.Text.RegularExpressions.Regex MessagePattern { get; set; }

        public override string ToString()
        {
            return string.Format("LogLevel: {0}, LogLevelEx: {1}, SourcePattern: {2}, MessagePattern: {3}", LogLevel, LogLevelEx, (SourcePattern == null ? null : SourcePattern.ToString()), (MessagePattern == null ? null : MessagePattern.ToString()));
        }
    }





    public sealed class LogsCollectorUploadData
    {
        public LogsCollectorState UploadState { get; set; }
        public DateTime LogDate { get; set; }
        public List<LogsCollectorUploadEntry> Entries { get; set; }
    }

    /// <summary>
    /// Occurred is not part of equality, so entries that differ only in count are treated as the
    /// same entry.
    /// </summary>
    public sealed class LogsCollectorUploadEntry : LogsCollectorUploadEntryUnique
    {
        public int Occurred { get; set; }
    }

    /// <summary>
    /// Identity of a log entry for deduplication. Two entries with the same level, extended level,
    /// source, message and exception are equal.
    /// </summary>
    public class LogsCollectorUploadEntryUnique
    {
        public string LogLevel { get; set; }
        public string LogLevelEx { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }

        /// <summary>
        /// Nulls hash as empty strings. Exception is left out, so entries that differ only in
        /// Exception share a hash but still compare unequal through Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((LogLevel ?? "").GetHashCode() ^ (LogLevelEx ?? "").GetHashCode()) ^ (Source ?? "").GetHashCode()) ^ (Message ?? "").GetHashCode());
        }

        public override bool Equals(object obj)
        {
            // Subclasses are accepted, so a LogsCollectorUploadEntry can equal a plain unique
            // entry with the same fields.
            if (!(obj is LogsCollectorUploadEntryUnique)) return false;
            var other = (LogsCollectorUploadEntryUnique)obj;

            // Two nulls match, null never matches a value, and strings are compared ordinally and
            // case-sensitively.
            if (this.LogLevel == null) { if (other.LogLevel != null) return false; }
            else if (!this.LogLevel.Equals(other.LogLevel)) return false;

            if (this.LogLevelEx == null) { if (other.LogLevelEx != null) return false; }
            else if (!this.LogLevelEx.Equals(other.LogLevelEx)) return false;

            if (this.Source == null) { if (other.Source != null) return false; }
            else if (!this.Source.Equals(other.Source)) return false;

            if (this.Message == null) { if (other.Message != null) return false; }
            else if (!this.Message.Equals(other.Message)) return false;

            if (this.Exception == null) { if (other.Exception != null) return false; }
            else if (!this.Exception.Equals(other.Exception)) return false;

            return true;
        }

        public override string ToString()
        {
            return string.Format("LogLevel: {0}, LogLevelEx: {1}, Source: {2}, Message: {3}, Exception: {4}", this.LogLevel, this.LogLevelEx, this.Source, this.Message, this.Exception);
        }
    }
}
