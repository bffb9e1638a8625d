/*
 * Overrides the feature base with a constant name and availability fixed to true.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.BackupRestore
{
	internal sealed class BackupRestoreFeature : FeatureBase
	{
		public override string Name => "Backup & Restore";
		public override bool IsAvailable => true;
	}
}
