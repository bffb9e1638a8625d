/*
 * Groups what one log upload carries. The collector state, log date and entry list sit alongside
 * the attachment and its metadata.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor
{
    public sealed class LogsCollectorUploadData
    {
        /// <summary>
        /// An upload as the session sends it: the zipped logs, when and from where (program and system
        /// version, broker), with a description and further information.
        /// </summary>
        public byte[] Attachment { get; set; }
        public DateTime Timestamp { get; set; }
        public string Description { get; set; }
        public string OsVersion { get; set; }
        public string ValbeZaVersion { get; set; }
        public string BrokerName { get; set; }
        public string Info { get; set; }

        /// <summary>
        /// The last log id and timestamp that go with this upload.
        /// </summary>
        public LogsCollectorState UploadState { get; set; }
        public DateTime LogDate { get; set; }
        /// <summary>
        /// Entries stays null until assigned, because nothing here creates a list.
        /// </summary>
        public List<LogsCollectorUploadEntry> Entries { get; set; }
    }
}
