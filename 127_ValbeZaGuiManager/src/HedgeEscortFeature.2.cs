#region Using
using ValbeZa.Plugins.Features;
using ValbeZa.UserInterface.Dashboards.HedgeEscort;
#endregion

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Unlike the other feature classes this one is public, and its name comes from the dashboard
	/// manager's constant so both report the same text.
	/// </summary>
	public sealed class HedgeEscortFeature : FeatureBase
	{
		#region Public Overridden Properties

		/// <summary>
		/// Sets a <see cref="string"/> value which represents the name by which this feature is named in ValbeZa.
		/// </summary>
		public override string Name { get { return HedgeEscortManager.NAME; } }

		/// <summary>
		/// Always returns true, which means the HedgeEscort will always be available in ValbeZa.
		/// </summary>
		public override bool IsAvailable { get { return true; } }

		#endregion Public Overridden Properties
	}
}
