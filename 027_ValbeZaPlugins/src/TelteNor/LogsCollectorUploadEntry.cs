/*
 * Adds an integer Occurred property to the inherited upload entry fields.
 */
namespace ValbeZa.Plugins.TelteNor {
    public sealed class LogsCollectorUploadEntry : LogsCollectorUploadEntryUnique {
        public int Occurred { get; set; }
    }
}
