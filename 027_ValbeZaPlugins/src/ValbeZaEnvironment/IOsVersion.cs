/*
 * Operating system version, with checks for specific Windows releases and server editions, a
 * hotfix lookup by name, and version and caption strings.
 */
using System;

namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IOsVersion
    {
        Version Version { get; }

        bool IsWindows10 { get; }

        bool IsWindows81 { get; }

        bool IsWindows8 { get; }

        bool IsWindows7 { get; }

        bool IsHotFixInstalled(string hotfixName);

        bool IsWindowsServer { get; }

        string GetOsVersion();

        string GetOsCaption();
    }
}
