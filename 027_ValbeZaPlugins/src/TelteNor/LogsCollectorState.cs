/*
 * Holds the id and timestamp of the last collected log entry.
 */
using System;

namespace ValbeZa.Plugins.TelteNor
{
    public sealed class LogsCollectorState
    {
        public long LastLogId { get; set; }

        public DateTime LastLogTimestamp { get; set; }
    }
}
