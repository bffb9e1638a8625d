using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Timestamp format for timestamp column
    /// </summary>
    public enum TimestampColumnDisplayFormat
    {
        /// <summary>
        /// Default is pinned to 0, so an unset column uses the default format.
        /// </summary>
        Default = 0,

        Short,

        Long
    }
}
