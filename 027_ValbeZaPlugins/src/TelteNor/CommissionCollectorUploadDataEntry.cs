/*
 * Pairs a commission amount with the instrument type it applies to.
 */
namespace ValbeZa.Plugins.TelteNor {
    public class CommissionCollectorUploadDataEntry {
        public InstrumentType InstrumentType { get; set; }

        public double Commission { get; set; }
    }
}
