/*
 * Groups commission entries under one date; Commissions stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor {
    public class CommissionCollectorUploadDataForDate {
        public DateTime Date { get; set; }

        public List<CommissionCollectorUploadDataEntry> Commissions { get; set; }
    }
}
