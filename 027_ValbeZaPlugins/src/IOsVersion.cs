using System;

namespace ValbeZa.Plugins {
    /// <summary>
    /// The version flags are separate booleans; a check for one release says nothing of the others.
    /// </summary>
    public interface IOsVersion {
        Version Version {
            get;
        }
        bool IsWindows10 {
            get;
        }
        bool IsWindows81 {
            get;
        }
        bool IsWindows8 {
            get;
        }
        bool IsWindows7 {
            get;
        }
        /// <summary>
        /// Takes the hotfix identifier as a string.
        /// </summary>
        bool IsHotFixInstalled(string hotfixName);
        bool IsWindowsServer {
            get;
        }
        /// <summary>
        /// Get OS version (Windows 7, 8.1 64-bit, Mac OS Sierra etc)
        /// </summary>
        string GetOsVersion();
        /// <summary>
        /// Get OS version & description (Windows 7 <SP1> Enterprise;  Windows 10 Enterprise)
        /// </summary>
        string GetOsCaption();
    }
}
