/*
 * Feature named from a localized resource string and available only when the core instance
 * supports "multiple_workspaces_saved".
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class MultipleWorkspacesFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.WorkspaceFeature;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("multiple_workspaces_saved");
			}
		}
	}
}
