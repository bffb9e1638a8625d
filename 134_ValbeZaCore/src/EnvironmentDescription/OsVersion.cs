#region Using Declarations

using System;
using System.Management;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ValbeZaEnvironment;
using IOsVersion = ValbeZa.Plugins.ValbeZaEnvironment.IOsVersion;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Reports the Windows version and edition and answers whether a given hotfix is installed,
    /// through WMI and the registry.
    /// </summary>
    internal sealed class OsVersion : IOsVersion
    {
        #region Fields

        private readonly ICore core;

        /// <summary>
        /// Cached after the first lookup, because each WMI query is slow.
        /// </summary>
        private Version _version;

        private readonly string _caption;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OsVersion(ICore core, string caption)
        {
            this.core = core;
            _caption = caption;
        }

        #endregion

        #region Properties

        #region Version

        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _version ?? (_version = GetOsVersionInternal()); }
        }

        #region GetOsVersionInternal

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Version GetOsVersionInternal()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Version FROM Win32_OperatingSystem"))
                    foreach (var os in searcher.Get())
                        return new Version((string)os["Version"]);
            }
            catch (Exception)
            {
            }
            return Environment.OSVersion.Version;
        }

        #endregion

        #endregion

        #region IsWindows11

        /// <summary>
        /// Windows 11 keeps major version 10 and is told apart only by build number, so this cannot
        /// be a check on the major version.
        /// </summary>
        public Boolean IsWindows11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version.Major == 10 && Version.Build >= 22000; }
        }

        #endregion

        #region IsWindows10

        public Boolean IsWindows10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version.Major == 10 && Version.Build < 22000; }
        }

        #endregion

        #region IsWindows81

        public Boolean IsWindows81
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version.Major == 6 && Version.Minor == 3; }
        }

        #endregion

        #region IsWindows8

        public Boolean IsWindows8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version.Major == 6 && Version.Minor == 2; }
        }

        #endregion

        #region IsWindows7

        public Boolean IsWindows7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version.Major == 6 && Version.Minor == 1; }
        }

        #endregion

        #region IsWindowsServer

        /// <summary>
        /// Server editions share version numbers with client ones, so this is checked separately
        /// from the version flags above.
        /// </summary>
        public Boolean IsWindowsServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (_caption ?? string.Empty).IndexOf("Server", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        #endregion
        #endregion

        #region Methods

        #region GetOsVersion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOsVersion()
        {
            return Version.ToString();
        }

        #endregion

        #region GetOsCaption

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOsCaption()
        {
            return _caption;
        }

        #endregion

        #region IsHotFixInstalled

        /// <summary>
        /// Looks the identifier up among installed updates; a WMI failure is reported as not
        /// installed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsHotFixInstalled(string hotfixName)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT HotFixID FROM Win32_QuickFixEngineering"))
                    foreach (var hotfix in searcher.Get())
                        if (string.Equals((string)hotfix["HotFixID"], hotfixName, StringComparison.OrdinalIgnoreCase))
                            return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #endregion
    }
}
