using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor {
    /// <summary>
    /// One account's commissions, grouped per day for upload.
    /// </summary>
    public class CommissionCollectorUploadData {
        public IAccount Account { get; set; }

        public List<CommissionCollectorUploadDataForDate> Dates { get; set; }
    }
}
