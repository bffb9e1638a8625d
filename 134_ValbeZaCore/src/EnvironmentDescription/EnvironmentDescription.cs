/*
 * Gathers a description of the machine and the running process for plugins: OS, Internet Explorer
 * version, CPU, memory, network, GPU, mainboard and drive load. The data comes from the registry,
 * WMI queries run through WmiSemaphore, System.Net.NetworkInformation, the current Process, and
 * the owned CPU, drive and network sub-objects. The constructor creates those sub-objects, and
 * their providers initialise on first use. Several getters catch failures, log them through the
 * core and return an empty or default value instead of throwing. ToString assembles everything
 * into one multi-line report and caches it after the first call.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ValbeZaEnvironment;
using IEnvironmentDescription = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentDescription;
using IOsVersion = ValbeZa.Plugins.ValbeZaEnvironment.IOsVersion;
using IEnvironmentCpuUsage = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentCpuUsage;
using IEnvironmentNetworkStatus = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentNetworkStatus;
using INetworkInterfaceDescription = ValbeZa.Plugins.ValbeZaEnvironment.INetworkInterfaceDescription;
using IEnvironmentMemoryInfo = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentMemoryInfo;
using IEnvironmentDriveUsage = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentDriveUsage;
using ValbeZa.Plugins.User;
using ValbeZa.Helper;
using ValbeZa.Plugins.ValbeZaGlobals;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security;
using System.Text;

namespace ValbeZa.Core.EnvironmentDescription
{
    internal sealed class EnvironmentDescription :
        IEnvironmentDescription, IDisposable
    {
        private readonly ICore _core;
        private readonly EnvironmentCpuUsage _cpuUsage;
        private readonly EnvironmentDriveUsage _driveUsage;
        private readonly EnvironmentNetworkStatus _networkStatus;
        private readonly Lazy<SMBIOSdataWrapper> _lazySMBIOSdata;

        /// <summary>
        /// Cache for ToString; once set, later calls return this text without reading anything
        /// again.
        /// </summary>
        private string _stringifiedResult;

        public EnvironmentDescription( ICore core )
        {
            _core = core;
            _cpuUsage = new EnvironmentCpuUsage( core );
            _driveUsage = new EnvironmentDriveUsage( core );
            _networkStatus = new EnvironmentNetworkStatus( core );
            _lazySMBIOSdata = new Lazy<SMBIOSdataWrapper>( TryGetSMBIOSdataWrapper );
        }

        public override string ToString()
        {
            // The report is built only once, so values that change later, such as CPU load or RAM
            // use, keep the values they had at the first call.
            if ( _stringifiedResult != null ) return _stringifiedResult;

            var stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat( "OS: {0}\n", this.OsVersion );
            stringBuilder.AppendFormat( "IE: {0}\n", this.GetInternetExplorerVersion() );

            // TotalCpuUsageLong is reached through _core.EnvDesc rather than this instance, and
            // each read sleeps about 25 ms between two samples, so the first ToString blocks
            // briefly.
            stringBuilder.AppendFormat( "CPU: {0} [{1}%]",
                                        GetCpuFriendlyName(),
                                        _core.EnvDesc.CpuUsage.TotalCpuUsageLong.ToString( "0.00", CultureInfo.InvariantCulture ) );
            stringBuilder.AppendLine();

            stringBuilder.AppendFormat( "CPU: AT3 thread: {0}%",
                                        CpuUsage.MainThreadCpuUsage.ToString( "0.00",
                                                                              CultureInfo.InvariantCulture ) );
            stringBuilder.AppendLine();

            stringBuilder.AppendFormat( "IP: {0}\n", GetMyNetworkLocation().ToFriendlyString() );

            stringBuilder.AppendFormat( "MAC: {0}\n", this.GetComputerUniqueId() );

            stringBuilder.AppendFormat( "RAM: {0}\n", this.GetMemoryUsage( roundToMb: true ) );

            stringBuilder.AppendFormat( "THREADS: {0}\n", GetThreadsCount() );

            stringBuilder.AppendFormat( "HANDLES: {0}\n", GetHandlesUsage() );

            stringBuilder.AppendFormat( "GPU: {0}\n", string.Join( " ", GetGpu() ) );

            stringBuilder.AppendFormat( "MAINBOARD: {0}\n", GetMainboardFriendlyName() );

            var physicalMemInfo = GetPhysicalMemoryInfo();
            // The RAM-module line is left out when WMI returned nothing.
            if ( physicalMemInfo.Length > 0 )
            {
                stringBuilder.AppendFormat( "RAM: {0}\n", string.Join( " ", physicalMemInfo ) );
            }

            // P2 multiplies by 100 and adds a percent sign, so a queue length of 0.5 prints as
            // 50.00 with a percent sign; a missing drive provider prints 0.
            stringBuilder.AppendFormat( "Drive: Data directory queue {0:P2}\n", _core.EnvDesc.DriveUsage.DataDirectoryDriveQueue );

            stringBuilder.AppendFormat( "Drive: User directory queue {0:P2}\n", _core.EnvDesc.DriveUsage.UserDirectoryDriveQueue );

            _stringifiedResult = stringBuilder.ToString();

            return _stringifiedResult;
        }

        public Platform Platform
        {
            get
            {
                // Follows the process bitness, not the OS: a 32-bit process on 64-bit Windows
                // reports X86.
                return Environment.Is64BitProcess
                           ? Platform.X64
                           : Platform.X86;
            }
        }

        public EnvironmentType EnvType
        {
            // The program runs from user directories only; it has no server directory type.
            get { return EnvironmentType.Normal; }
        }

        public string ComputerName
        {
            get { return Environment.MachineName; }
        }

        public IOsVersion OsVersion
        {
            // Builds a new OsVersion on every read, so the OS name lookup runs each time.
            get { return new OsVersion( _core, GetFriendlyOsName() ); }
        }

        public IEnvironmentCpuUsage CpuUsage
        {
            get { return _cpuUsage; }
        }

        public IEnvironmentNetworkStatus NetworkStatus
        {
            get { return _networkStatus; }
        }

        public IEnvironmentDriveUsage DriveUsage
        {
            get { return _driveUsage; }
        }

        public Version GetInternetExplorerVersion()
        {
            const string kKeyName = @"SOFTWARE\Microsoft\Internet Explorer";

            try
            {
                using ( var ieKey = Registry.LocalMachine.OpenSubKey( kKeyName ) )
                {
                    if ( ieKey == null ) return new Version();

                    // svcVersion is tried before Version. If neither gives a string that
                    // Version.TryParse accepts, the result is 0.0.
                    var versionString = ( ieKey.GetValue( "svcVersion" ) ?? ieKey.GetValue( "Version" ) ) as string;

                    Version result;
                    return Version.TryParse( versionString, out result ) ? result : new Version();
                }
            }
            catch ( Exception ex )
            {
                _core.LogException( "Unable to obtain an Internet Explorer version", ex, ExceptionType.WarnUser );
                return new Version();
            }
        }

        public NetworkLocation GetMyNetworkLocation()
        {
            // HostAddressesResult supplies the local and internet addresses; each one is matched
            // against every interface's unicast addresses to find the adapter that carries it.
            HostAddressesResult ipResult = HostAddressesResult.GetHostIpAddresses();

            var localInterfaces = new List<NetworkInterface>();
            var internetInterfaces = new List<NetworkInterface>();

            try
            {
                if ( ipResult.LocalIpAddresses != null )
                {
                    // Keeps the interfaces that carry any of the local addresses; only the first
                    // match is used below.
                    localInterfaces = NetworkInterface.
                                            GetAllNetworkInterfaces().
                                            Where( x => x.GetIPProperties().
                                                          UnicastAddresses.
                                                          Any( u => ipResult.LocalIpAddresses.Any( l => l.Equals( u.Address ) ) ) ).ToList();
                }

                if ( ipResult.InternetIpAddress != null )
                {
                    internetInterfaces = NetworkInterface.
                                            GetAllNetworkInterfaces().
                                            Where( x => x.GetIPProperties().
                                                          UnicastAddresses.
                                                          Any( u => u.Address.Equals( ipResult.InternetIpAddress ) ) ).ToList();
                }
            }
            catch ( Exception ex )
            {
                // The local lookup runs first, so if the internet lookup throws, any local match
                // already found is still returned.
                _core.LogException( "Unable to actual IP address for the current network interface", ex, ExceptionType.WarnUser );
            }

            // Missing addresses become IPAddress.None and an empty array, and an address with no
            // matching interface leaves its NIC null.
            return new NetworkLocation
            {
                InternetIp = ipResult.InternetIpAddress ?? IPAddress.None,
                LocalIps = ipResult.LocalIpAddresses ?? new IPAddress[ 0 ],
                ActiveLocalNic = localInterfaces.FirstOrDefault(),
                ActiveInternetNic = internetInterfaces.FirstOrDefault()
            };
        }

        public string GetComputerUniqueId()
        {
            // The ID is the space-joined list of MAC addresses, so it changes when Ethernet
            // adapters are added, removed or enumerated in a different order.
            return GetFriendlyMacAddress();
        }

        public IEnumerable<INetworkInterfaceDescription> GetNetworkInterfaces()
        {
            var kFilter = new[]
                {
                    NetworkInterfaceType.Ethernet,
                    NetworkInterfaceType.GigabitEthernet,
                    NetworkInterfaceType.FastEthernetFx,
                    NetworkInterfaceType.FastEthernetT
                };

            // Because this is an iterator, the adapters are enumerated each time the sequence is
            // walked, not when the method is called.
            foreach ( var networkInterface in NetworkInterface.GetAllNetworkInterfaces() )
            {
                // These enum values are not bit flags, so each interface type is matched against
                // the four listed values one by one.
                if ( kFilter.Contains( networkInterface.NetworkInterfaceType ) )
                {
                    // PhysicalAddress.ToString gives the address as hex digits with no separators.
                    yield return new NetworkInterfaceDescription
                    {
                        Name = networkInterface.Name,
                        Description = networkInterface.Description,
                        MacAddress = networkInterface.GetPhysicalAddress().ToString()
                    };
                }
            }
        }

        public IEnvironmentMemoryInfo GetMemoryInfo()
        {
            // Each call returns a new object whose properties read live values.
            return new EnvironmentMemoryInfo();
        }

        public string[] GetCpuNames()
        {
            var result = new List<string>();

            const string kCpuKeyName = @"HARDWARE\DESCRIPTION\System\CentralProcessor";

            using ( var cpuKey = Registry.LocalMachine.OpenSubKey( kCpuKeyName ) )
            {
                if ( cpuKey == null ) return new string[ 0 ];

                // Each subkey is one processor entry named by its index, which yields lines such
                // as "CPU0: name".
                var cpuSubKeys = cpuKey.GetSubKeyNames();

                const string kProcessorNameStringKey = "ProcessorNameString";

                foreach ( string cpuNum in cpuSubKeys )
                {
                    using ( RegistryKey subKey = cpuKey.OpenSubKey( cpuNum ) )
                    {
                        if ( subKey == null )
                            continue;

                        string[] subKeyValues = subKey.GetValueNames();

                        // The value is read only when a case-insensitive name match exists, so a
                        // processor without a name contributes no line.
                        if ( subKeyValues.Any( x => String.Equals( x, kProcessorNameStringKey,
                                                                   StringComparison.OrdinalIgnoreCase ) ) )
                        {
                            try
                            {
                                object value = subKey.GetValue( kProcessorNameStringKey );
                                result.Add( string.Format( "CPU{0}: {1}", cpuNum, value ) );
                            }
                            catch ( SecurityException ex )
                            {
                                _core.LogException( "Unable to read CPU name from the registry", ex, ExceptionType.WarnUser );
                            }
                        }
                    }
                }
            }

            int processorsAvailable = Environment.ProcessorCount;
            // Example: with 8 logical processors the list ends with "8 CPU hardware threads
            // available"; a single-processor machine gets no count line.
            if ( processorsAvailable > 1 )
            {
                result.Add( string.Format( "{0} CPU hardware threads available", processorsAvailable ) );
            }

            return result.ToArray();
        }

        public string GetManufacturer()
        {
            // The BIOS vendor as WMI reports it (SMBIOSdataWrapper reads the memory devices only).
            using ( var bios = WmiSemaphore.RunQuery( "SELECT Manufacturer FROM Win32_BIOS" ) )
            {
                // A null collection gives null; otherwise the result is the first row's
                // Manufacturer, or null when that value is missing or not a string.
                return bios == null ? null : bios.Select( x => x[ "Manufacturer" ] as string ).FirstOrDefault();
            }
        }

        public string[] GetPhysicalMemoryInfo()
        {
            // http://stackoverflow.com/questions/126996/how-to-query-the-ram-and-cpu-details-in-net/127027#127027

            var result = new List<string>();

            try
            {
                const string kWmiQuery =
                    "select MemoryDevices from Win32_PhysicalMemoryArray";

                using ( var physicalMemoryBank = WmiSemaphore.RunQuery( kWmiQuery ) )
                {
                    if ( physicalMemoryBank != null )
                    {
                        // Takes the first row whose MemoryDevices is a positive UInt32 as the
                        // total number of slots.
                        uint memorySlotsTotal = ( uint )
                                                physicalMemoryBank.
                                                    Select( x => x.Properties[ "MemoryDevices" ] ).
                                                    Select( memoryDevices => memoryDevices.Value ).
                                                    FirstOrDefault( value => ( ( ( ( value is UInt32 ) && ( value != null ) && ( ( uint )value ) > 0 ) ) ) );

                        if ( memorySlotsTotal > 0 )
                        {
                            result.Add( string.Format( "{0} slots total", memorySlotsTotal ) );
                        }
                    }
                }

                const string kModuleWmiQuery =
                    "select DataWidth, Capacity, FormFactor, MemoryType, Speed, Tag from Win32_PhysicalMemory";

                using ( var physicalMemoryModules = WmiSemaphore.RunQuery( kModuleWmiQuery ) )
                {
                    if ( physicalMemoryModules != null )
                    {
                        // A module counts as in use when its DataWidth text is anything other than
                        // "0"; a missing DataWidth becomes an empty string and is counted.
                        uint memorySlotsUsed = ( uint )
                                               physicalMemoryModules.
                                                   Count( b => GetFriendlyWMIPropertyValue( b, "DataWidth" ) != "0" );

                        if ( memorySlotsUsed > 0 )
                        {
                            result.Add( string.Format( "{0} slots in use", memorySlotsUsed ) );
                        }

                        var memorySlotInfoBuilder = new StringBuilder();

                        foreach ( var p in physicalMemoryModules )
                        {
                            string memorySlotCapacity = GetFriendlyWMIPropertyValue( p, "Capacity" );
                            string memorySlotFormFactor = GetFriendlyWMIPropertyValue( p, "FormFactor" );
                            string memorySlotMemoryType = GetFriendlyWMIPropertyValue( p, "MemoryType" );
                            string memorySlotSpeed = GetFriendlyWMIPropertyValue( p, "Speed" );
                            string memorySlotTag = GetFriendlyWMIPropertyValue( p, "Tag" );

                            // The builder is reused across modules, so it is emptied first.
                            memorySlotInfoBuilder.Length = 0;
                            // The argument order differs from the placeholder order. Capacity
                            // 8589934592, Speed 2400 and Tag "DIMM0" give "8589934592@2400MHz in
                            // DIMM0; " followed by the raw type and form-factor codes.
                            memorySlotInfoBuilder.AppendFormat( "{1}@{2}MHz in {0}; {3} Type, {4} Form Factor",
                                                                memorySlotTag,
                                                                memorySlotCapacity,
                                                                memorySlotSpeed,
                                                                memorySlotMemoryType,
                                                                memorySlotFormFactor );

                            // Only a speed text of exactly "UNKNOWN" gets the note.
                            if ( memorySlotSpeed == "UNKNOWN" )
                            {
                                memorySlotInfoBuilder.Append( " (guessed by BIOS)" );
                            }

                            result.Add( memorySlotInfoBuilder.ToString() );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // One catch covers both queries, so a failure in the module query still keeps any
                // slot-total line already added.
                _core.LogException( "Unable to query WMI: query string was '{0}'", ex, ExceptionType.WarnUser );
            }

            return result.ToArray();
        }

        public string[] GetGpu()
        {
            const string kWmiQuery =
                "select VideoModeDescription from Win32_VideoController";

            try
            {
                using ( var videoDescriptionCollection = WmiSemaphore.RunQuery( kWmiQuery ) )
                {
                    if ( videoDescriptionCollection != null )
                    {
                        // One entry per video controller, in the order WMI returns them.
                        return videoDescriptionCollection.
                            Select( x => x.Properties[ "VideoModeDescription" ] ).
                            Select( propertyData => propertyData.Value ).
                            Select( value => value.ToString() ).ToArray();
                    }
                }
            }
            catch ( Exception ex )
            {
                _core.LogException( "Unable to query WMI: query string was '{0}'", ex, ExceptionType.WarnUser );
            }

            return new string[ 0 ];
        }

        public string GetMemoryUsage( bool roundToMb = false )
        {
            // Bytes from the core; in the rounded form, zero is shown as unknown.
            long memoryUsage = _core.GetUsedMemory();

            string memoryUsageDescription;

            if ( roundToMb )
            {
                // Shifting by 20 divides by 1,048,576 and drops the fraction, so 157,286,400 bytes
                // give "150 MB".
                memoryUsageDescription = memoryUsage == 0
                                             ? "?"
                                             : ( memoryUsage >> 20 ).ToString( CultureInfo.InvariantCulture );
                return memoryUsageDescription + " MB";
            }

            // The unrounded form uses a decimal gigabyte, unlike the binary megabyte above.
            const double kGigabyte = 1E9;

            // Example: 1,500,000,000 bytes print as 1.50 GB. Exactly 1,000,000,000 is not greater,
            // so it prints in bytes. N0 and N2 use the current culture's separators.
            if ( memoryUsage > kGigabyte )
            {
                memoryUsageDescription = ( ( double )memoryUsage / kGigabyte ).ToString( "N2" ) + " GB";
            }
            else
            {
                memoryUsageDescription = ( ( double )memoryUsage ).ToString( "N0" ) + " bytes";
            }

            return memoryUsageDescription;
        }

        public string GetThreadsCount()
        {
            // Takes a new Process snapshot on each call, so the count reflects the moment of the
            // call.
            var currentProcess = Process.GetCurrentProcess();
            return currentProcess.Threads.Count.ToString( CultureInfo.InvariantCulture );
        }

        public string GetHandlesUsage()
        {
            var currentProcess = Process.GetCurrentProcess();
            return currentProcess.HandleCount.ToString( CultureInfo.InvariantCulture );
        }

        private static string GetCpuFriendlyName()
        {
            const string kCpuKeyName = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0\";
            const string kName = "ProcessorNameString";

            var wmiCpuName = new[]
                                 {
                                     "SELECT _ProcessorNameString FROM Win32_Processor",
                                     "SELECT _Name FROM Win32_Processor"
                                 };

            string result = null;

            using ( RegistryKey localMachine = Registry.LocalMachine )
            {
                // Only processor 0's registry entry is read, and its name stands for the whole
                // CPU.
                using ( RegistryKey cpuHive = localMachine.OpenSubKey( kCpuKeyName ) )
                {
                    if ( cpuHive != null )
                    {
                        try
                        {
                            result = cpuHive.GetValue( kName ) as string;
                        }
                        catch ( Exception ex )
                        {
                            ex.DumpToLog( Core.Instance, "Unable to retreive a CPU name" );
                        }
                    }
                }
            }

            // A registry name wins; WMI is queried only when that name is missing or empty.
            if ( !string.IsNullOrEmpty( result ) )
            {
                return result.CleanupFriendlyName();
            }

            // The loop does not stop early. Every query that returns a collection overwrites
            // result with its last row's Caption, so the last such query decides.
            foreach ( string wmiQueryString in wmiCpuName )
            {
                using ( var mboCollection = WmiSemaphore.RunQuery( wmiQueryString ) )
                {
                    if ( mboCollection != null )
                    {
                        result = mboCollection.Select( mbo => mbo[ "Caption" ] ).
                            Select( possibleCpuName => possibleCpuName as string ).
                            LastOrDefault();
                    }
                }
            }

            return result.CleanupFriendlyName();
        }

        private static string GetFriendlyOsName()
        {
            try
            {
                // Falls back to the runtime's OS version string when ComputerInfo throws.
                return new ComputerInfo().OSFullName;
            }
            catch ( Exception ex )
            {
                Trace.TraceError( "Exception occurred while trying to read the operating system name - {0}", ex );
                return Environment.OSVersion.VersionString;
            }
        }

        private static string GetCpuHardwareThreadName( int hardwareThreadNum )
        {
            // 0 maps to "TOTAL"; other numbers are padded to two digits, so 3 gives "CH03" and 12
            // gives "CH12".
            if ( hardwareThreadNum == 0 ) return "TOTAL";

            return string.Format( "CH{0:00}", hardwareThreadNum );
        }

        private string GetMainboardFriendlyName()
        {
            const string kKeyName = @"{0}\{1}";
            const string kComputerName = "Computername";

            const string kActiveComputerSubKey = @"SYSTEM\CurrentControlSet\Control\ComputerName";
            const string kComputerNameSubKey = @"SYSTEM\CurrentControlSet\Control\ComputerName\ComputerName";

            const string kBaseBoardManufacturer = @"BaseBoardManufacturer";
            const string kBaseBoardProduct = @"BaseBoardProduct";
            const string kBaseBoardVersion = @"BaseBoardVersion";

            string activeComputerName = null;
            string computerName = null;

            string baseBoardManufacturerString = null;
            string baseBoardProduct = null;
            string baseBoardVersion = null;
            try
            {
                using ( var localMachine = Registry.LocalMachine )
                {
                    string subKeyFullPath = string.Format( kKeyName, @"HARDWARE\DESCRIPTION\System", "BIOS" );

                    using ( var subKey = localMachine.OpenSubKey( subKeyFullPath ) )
                    {
                        if ( subKey != null )
                        {
                            // Each value is read only after a case-insensitive name match among
                            // the key's existing value names.
                            string[] allValuesNames = subKey.GetValueNames();

                            if ( allValuesNames.Any( x => String.Equals( x, kBaseBoardManufacturer, StringComparison.OrdinalIgnoreCase ) ) )
                            {
                                baseBoardManufacturerString = subKey.GetValue( kBaseBoardManufacturer ) as string;
                            }

                            if ( allValuesNames.Any( x => String.Equals( x, kBaseBoardProduct, StringComparison.OrdinalIgnoreCase ) ) )
                            {
                                baseBoardProduct = subKey.GetValue( kBaseBoardProduct ) as string;
                            }

                            if ( allValuesNames.Any( x => String.Equals( x, kBaseBoardVersion, StringComparison.OrdinalIgnoreCase ) ) )
                            {
                                baseBoardVersion = subKey.GetValue( kBaseBoardVersion ) as string;
                            }
                        }
                    }

                    using ( var activeCompNameKey = localMachine.OpenSubKey( kActiveComputerSubKey ) )
                    {
                        if ( activeCompNameKey != null )
                        {
                            var value = activeCompNameKey.GetValue( kComputerName ) as string;

                            if ( value.HasContent() )
                            {
                                activeComputerName = value;
                            }
                        }
                    }

                    using ( var compNameKey = localMachine.OpenSubKey( kComputerNameSubKey ) )
                    {
                        if ( compNameKey != null )
                        {
                            var value = compNameKey.GetValue( kComputerName ) as string;

                            if ( value.HasContent() )
                            {
                                computerName = value;
                            }
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                ex.DumpToLog( Core.Instance, @"Unable to get a JalreTro PC mainboard name", LogSeverity.WarnUser );
            }

            // If any of the three board strings is missing, the result is null.
            if ( baseBoardManufacturerString.IsNullOrEmpty() || baseBoardProduct.IsNullOrEmpty() || baseBoardVersion.IsNullOrEmpty() )
            {
                return null;
            }

            string deDuplicatedBaseBoardManufacturerString = !string.IsNullOrEmpty( baseBoardManufacturerString )
                                                                 ? baseBoardManufacturerString
                                                                 : null;

            const StringComparison kCompareType = StringComparison.OrdinalIgnoreCase;

            // Also null when the product name already starts with the manufacturer, ignoring case:
            // manufacturer "Vendor" with product "VendorBoard" returns null.
            if ( ( deDuplicatedBaseBoardManufacturerString == null ) || ( !baseBoardProduct.HasContent() ) ||
                 ( baseBoardProduct.StartsWith( deDuplicatedBaseBoardManufacturerString, kCompareType ) ) )
            {
                return null;
            }

            string deDuplicatedBaseBoardProductString = !string.IsNullOrEmpty( baseBoardProduct )
                                                            ? baseBoardProduct
                                                            : null;

            if ( deDuplicatedBaseBoardProductString == null ) return null;

            string deDuplicatedBaseBoardProductVersionString = !string.IsNullOrEmpty( baseBoardVersion )
                                                                   ? baseBoardVersion
                                                                   : null;

            if ( deDuplicatedBaseBoardProductVersionString == null ) return null;

            string deDuplicatedActiveComputerNameString = !string.IsNullOrEmpty( activeComputerName )
                                                              ? activeComputerName
                                                              : null;

            string deDuplicatedComputerNameString = !string.IsNullOrEmpty( computerName )
                                                        ? computerName
                                                        : null;

            string aliasForComputerName =
                string.Format( "(активирован как {0})", string.Equals( deDuplicatedComputerNameString, deDuplicatedActiveComputerNameString,
                                                                       StringComparison.OrdinalIgnoreCase )
                                                            ? "Y"
                                                            : "Y" );

            // With manufacturer "Vendor", product "Board" and version "1.0", the result starts
            // "Vendor PC, Board 1.0" and ends with the alias text.
            return string.Format( @"{0} PC, {1} {2} {3}",
                                  deDuplicatedBaseBoardManufacturerString,
                                  deDuplicatedBaseBoardProductString,
                                  deDuplicatedBaseBoardProductVersionString,
                                  aliasForComputerName );
        }

        private string GetFriendlyMacAddress()
        {
            var physicalNicDescriptioArray = GetNetworkInterfaces().
                Select( x => x.MacAddress ).
                Where( friendlyMacAddress => ( friendlyMacAddress != null ) && ( !string.IsNullOrWhiteSpace( friendlyMacAddress ) ) ).
                ToArray();

            // Returns an empty string when no Ethernet-type adapter reports an address.
            return string.Join( " ", physicalNicDescriptioArray );
        }

        public void Dispose()
        {
            // Only the CPU and drive sub-objects are disposed, and each one disposes its provider
            // only if that provider was created.
            if ( _cpuUsage != null )
            {
                _cpuUsage.Dispose();
            }

            if ( _driveUsage != null )
            {
                _driveUsage.Dispose();
            }
        }

        /// <summary>
        /// Factory for the lazy SMBIOS field; the wrapper is constructed only when the field's
        /// Value is first read.
        /// </summary>
        private SMBIOSdataWrapper TryGetSMBIOSdataWrapper()
        {
            return new SMBIOSdataWrapper( _core );
        }

        private string GetFriendlyWMIPropertyValue( ManagementBaseObject o, string propertyName )
        {
            Contract.Requires( o != null );
            Contract.Requires( propertyName != null );

            object value = o[ propertyName ];

            // Null properties become an empty string, so callers can compare text without null
            // checks.
            return value == null
                       ? string.Empty
                       : value.ToString();
        }

        private class BaseBoardDescription
        {
            public string Manufacturer { get; set; }

            public string Product { get; set; }

            public string Version { get; set; }

            public string ComputerName { get; set; }
        }
    }
}
