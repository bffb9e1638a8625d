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

        /// <summary>
        /// The collector's upload address.
        /// </summary>
        public string BaseUrl { get; set; }
        public Version Version { get; set; }
        public string WorkingUUID { get; set; }
        public string SessionID { get; set; }
        public DateTime SessionStarted { get; set; }
        public DateTime LastProcessedEntryUtc { get; set; }
    }





    /// <summary>
    /// Describes log entries to skip. A null regex prints as an empty field in ToString.
    /// </summary>
    public sealed class LogsCollectorIgnoreDesc
    {
        public string LogLevel { get; set; }
        public string LogLevelEx { get; set; }

        /// <summary>
        /// Without a fragment: the messages ignored as they are (their first 256 characters); with one, the
        /// sources the rules hold for (null: all).
        /// </summary>
        public string[] Versions { get; set; }
        public string Fragment { get; set; }
        /// <summary>
        /// An entry is ignored when its message contains one of Contains or starts with one of StartsWith,
        /// unless it contains one of Not.
        /// </summary>
        public string[] Contains { get; set; }
        public string[] StartsWith { get; set; }
        public string[] Not { get; set; }

        public void Deconstruct(out string[] versions, out string fragment, out string[] contains, out string[] startsWith, out string[] not)
        {
            versions = Versions;
            fragment = Fragment;
            contains = Contains;
            startsWith = StartsWith;
            not = Not;
        }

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

        /// <summary>
        /// The installation's working id, the session's start, the upload's time, its first and last entry's
        /// times, the program's version and the entries.
        /// </summary>
        public string Uuid { get; set; }
        public DateTime Started { get; set; }
        public DateTime Now { get; set; }
        public DateTime FirstLogEntry { get; set; }
        public DateTime LastLogEntry { get; set; }
        public Version Version { get; set; }
        public List<LogsCollectorUploadEntry> LogEntries { get; set; }
    }

    /// <summary>
    /// Occurred is not part of equality, so entries that differ only in count are treated as the
    /// same entry.
    /// </summary>
    public sealed class LogsCollectorUploadEntry : LogsCollectorUploadEntryUnique
    {
        public int Occurred { get; set; }

        /// <summary>
        /// Short names of the upload: the sender, the session id, the log's name and level, the time, the
        /// level's number and the message.
        /// </summary>
        public string S { get; set; }
        public string Sid { get; set; }
        public string N { get; set; }
        public DateTime T { get; set; }
        public int L { get; set; }
        public string M { get; set; }

        /// <summary>
        /// The entry as one line: its log, time and message.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string UniqueId { get { return N + "|" + T.ToString("o") + "|" + M; } }

        /// <summary>
        /// The entry's key among the entries of one upload.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public LogsCollectorUploadEntryUnique Unique
        {
            get { return new LogsCollectorUploadEntryUnique { LogLevel = L.ToString(), LogLevelEx = T.ToString("o"), Source = N, Message = M }; }
        }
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
