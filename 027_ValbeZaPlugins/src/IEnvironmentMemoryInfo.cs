namespace ValbeZa.Plugins {
    /// <summary>
    /// All three values are in bytes and use ulong, so totals above 4 GB fit.
    /// </summary>
    public interface IEnvironmentMemoryInfo {
        /// <summary>
        /// Number of total physical memory (in bytes).
        /// </summary>
        ulong TotalPhysicalMemory {
            get;
        }
        /// <summary>
        /// Number of available physical memory (in bytes).
        /// </summary>
        ulong AvailablePhysicalMemory {
            get;
        }
        /// <summary>
        /// Number of used physical memory (in bytes).
        /// </summary>
        ulong UsedPhysicalMemory {
            // Used plus available is expected to relate to the total; check this before deriving
            // percentages.
            get;
        }
    }
}
