/*
 * Names the backup and restore feature with a fixed string and always reports it as available.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal sealed class BackupRestoreFeature : FeatureBase
    {
        public override string Name => "Backup / Restore";
        public override bool IsAvailable => true;
    }
}
