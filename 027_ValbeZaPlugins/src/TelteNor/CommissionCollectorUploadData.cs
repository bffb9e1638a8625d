using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor {
    /// <summary>
    /// One account's commissions, grouped per day for upload.
    /// </summary>
    public class CommissionCollectorUploadData {
        /// <summary>
        /// An upload as the session sends it: the report, whose (broker, account number) and when, with a
        /// description and further information.
        /// </summary>
        public byte[] Attachment { get; set; }
        public string BrokerName { get; set; }
        public string AccountNumber { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string Description { get; set; }
        public string Info { get; set; }

        public IAccount Account { get; set; }

        public List<CommissionCollectorUploadDataForDate> Dates { get; set; }
    }
}
