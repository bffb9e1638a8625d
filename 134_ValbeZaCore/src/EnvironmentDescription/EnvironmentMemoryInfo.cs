/*
 * Reports physical memory totals in bytes from a ComputerInfo created with the object; each
 * property read asks the system again.
 */
using ValbeZa.Plugins.ValbeZaEnvironment;
using Microsoft.VisualBasic.Devices;

namespace ValbeZa.Core.EnvironmentDescription
{
    internal sealed class EnvironmentMemoryInfo :
        IEnvironmentMemoryInfo
    {
        private readonly ComputerInfo _computerInfo;

        public ulong TotalPhysicalMemory
        {
            get
            {
                return _computerInfo.TotalPhysicalMemory;
            }
        }

        public ulong AvailablePhysicalMemory
        {
            get
            {
                return _computerInfo.AvailablePhysicalMemory;
            }
        }

        public ulong UsedPhysicalMemory
        {
            // Total and available memory are read in two separate calls; for example,
            // 16,000,000,000 total with 6,000,000,000 available gives 10,000,000,000 used.
            get { return TotalPhysicalMemory - AvailablePhysicalMemory; }
        }

        public EnvironmentMemoryInfo()
        {
            _computerInfo = new ComputerInfo();
        }
    }
}
