/*
 * Total, available and used physical memory as unsigned 64-bit counts.
 */
namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IEnvironmentMemoryInfo
    {
        ulong TotalPhysicalMemory { get; }

        ulong AvailablePhysicalMemory { get; }

        ulong UsedPhysicalMemory { get; }
    }
}
