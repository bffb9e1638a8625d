using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor
{
    public sealed class LogsCollectorUploadData
    {
        public LogsCollectorState UploadState { get; set; }
        public DateTime LogDate { get; set; }
        public List<LogsCollectorUploadEntry> Entries { get; set; }
    }
}
