/*
 * Holds one mutable timestamp, LastReportedDate, and nothing else.
 */
using System;

namespace ValbeZa.Plugins.TelteNor {
    public sealed class CommissionCollectorState {
        public DateTime LastReportedDate { get; set; }
    }
}
