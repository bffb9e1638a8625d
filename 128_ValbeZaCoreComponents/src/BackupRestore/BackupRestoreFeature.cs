/*
 * Declares a backup-and-restore feature with a fixed display name that always reports itself
 * available, with no runtime check.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal sealed class BackupRestoreFeature : FeatureBase
    {
        public override string Name => "Backup and Restore Feature";

        public override bool IsAvailable => true;
    }
}
