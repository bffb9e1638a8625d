#region Using Declarations

using System;
using System.Management;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ValbeZaEnvironment;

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

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OsVersion(ICore core)
        {
        }

        #endregion

        #region Properties

        #region Version

        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #region GetOsVersionInternal

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Version GetOsVersionInternal()
        {
            return null;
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
            get;
        }

        #endregion

        #region IsWindows10

        public Boolean IsWindows10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion

        #region IsWindows81

        public Boolean IsWindows81
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion

        #region IsWindows8

        public Boolean IsWindows8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion

        #region IsWindows7

        public Boolean IsWindows7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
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
            get;
        }

        #endregion
        #endregion

        #region Methods

        #region GetOsVersion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOsVersion()
        {
            return null;
        }

        #endregion

        #region GetOsCaption

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOsCaption()
        {
            return null;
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
            return default(bool);
        }

        #endregion

        #endregion
    }
}
