#region Using
using ValbeZa.Plugins.Features;
#endregion

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Indicates whether Multiple Workspaces is available in ValbeZa or is obsolete.
	/// </summary>
	internal sealed class MultipleWorkspacesFeature : FeatureBase
	{
		#region Public Overridden Properties

		/// <summary>
		/// Sets a <see cref="string"/> value which represents the name by which this feature is named in ValbeZa.
		/// </summary>
		public override string Name { get { return Core.Const.MenuTextMultipleWorkspaces; } }

		/// <summary>
		/// Always returns true, which means Multiple Workspaces will always be available in ValbeZa.
		/// </summary>
		public override bool IsAvailable { get { return true; } }

		#endregion Public Overridden Properties
	}
}
