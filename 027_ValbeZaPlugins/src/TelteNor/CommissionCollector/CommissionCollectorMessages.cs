/*
 * Plain data shapes for a commission upload: one account holds a list of dates, each date holds
 * commission amounts per instrument type, and a separate state object keeps the last date
 * reported.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.CommissionCollector
{
    public sealed class CommissionCollectorState
    {
        public DateTime LastReportedDate { get; set; }
    }



    public class CommissionCollectorUploadData
    {
        public IAccount Account { get; set; }
        public List<CommissionCollectorUploadDataForDate> Dates { get; set; }
    }

    public class CommissionCollectorUploadDataForDate
    {
        public DateTime Date { get; set; }
        public List<CommissionCollectorUploadDataEntry> Commissions { get; set; }
    }

    public class CommissionCollectorUploadDataEntry
    {
        public InstrumentType InstrumentType { get; set; }
        public double Commission { get; set; }
    }
}
