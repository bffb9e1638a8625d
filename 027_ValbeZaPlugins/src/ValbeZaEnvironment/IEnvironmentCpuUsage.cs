/*
 * CPU usage for the main thread, plus two readings of total usage.
 */
namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IEnvironmentCpuUsage
    {
        double MainThreadCpuUsage { get; }

        double TotalCpuUsage { get; } 

        double TotalCpuUsageLong { get; }
    }
}
