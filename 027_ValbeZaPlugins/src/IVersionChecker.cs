/*
 * Plugin contract for update and version-support checks, and for trying a rollback to an archived
 * version, with success reported as a bool.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IVersionChecker : IPlugin
    {
        bool CheckIfAlroniaNeedToUpdate();
        void CheckAlroniaUpdates();
        bool CheckIfAlroniaVersionSupported();
        bool TryRollbackToArchiveVersion(Version maxVersion);
        Version GetNearAvailableRelease(Version version);
    }
}
