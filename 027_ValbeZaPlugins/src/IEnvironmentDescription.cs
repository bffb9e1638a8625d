/*
 * Describes the machine the application runs on. Properties give the platform, environment type,
 * computer name, OS version, CPU usage and network status. Methods query hardware, memory, network
 * interfaces and process resource use.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins {
    public interface IEnvironmentDescription {
        Platform Platform {
            get;
        }
        EnvironmentType EnvType {
            get;
        }
        string ComputerName {
            get;
        }
        IOsVersion OsVersion {
            get;
        }
        IEnvironmentCpuUsage CpuUsage {
            get;
        }
        IEnvironmentNetworkStatus NetworkStatus {
            get;
        }
        Version GetInternetExplorerVersion();
        NetworkLocation GetMyNetworkLocation();
        string GetComputerUniqueId();
        string[] GetCpuNames();
        string[] GetGpu();
        string GetManufacturer();
        string[] GetPhysicalMemoryInfo();
        IEnumerable<INetworkInterfaceDescription> GetNetworkInterfaces();
        IEnvironmentMemoryInfo GetMemoryInfo();
        /// <summary>
        /// Thread count, memory usage and handle usage come back as strings rather than numbers;
        /// roundToMb defaults to false when omitted.
        /// </summary>
        string GetThreadsCount();
        string GetMemoryUsage(bool roundToMb = false);
        string GetHandlesUsage();
    }
}
