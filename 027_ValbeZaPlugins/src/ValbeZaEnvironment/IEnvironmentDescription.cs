/*
 * Describes the machine and the running process: platform, environment type, computer name, OS
 * version, and live CPU, drive and network readings. It also offers on-demand queries for
 * hardware, memory, network interfaces and a unique computer id. Several of these queries return
 * preformatted strings rather than numbers, while GetMemoryInfo returns structured counts.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IEnvironmentDescription
    {
        Platform Platform { get; }

        EnvironmentType EnvType { get; }

        string ComputerName { get; }

        IOsVersion OsVersion { get; }

        IEnvironmentCpuUsage CpuUsage { get; }

        IEnvironmentDriveUsage DriveUsage { get; }

        IEnvironmentNetworkStatus NetworkStatus { get; }

        System.Version GetInternetExplorerVersion();

        NetworkLocation GetMyNetworkLocation();

        string GetComputerUniqueId();

        string[] GetCpuNames();

        string[] GetGpu();

        string GetManufacturer();

        string[] GetPhysicalMemoryInfo();

        IEnumerable<INetworkInterfaceDescription> GetNetworkInterfaces();

        IEnvironmentMemoryInfo GetMemoryInfo();

        string GetThreadsCount();

        string GetMemoryUsage(bool roundToMb = false);

        string GetHandlesUsage();
    }
}
