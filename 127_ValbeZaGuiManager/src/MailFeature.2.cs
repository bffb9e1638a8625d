#region Using

using ValbeZa.Plugins.Features;

#endregion Using

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Indicates whether Email is available in ValbeZa or is obsolete.
	/// </summary>
	internal sealed class MailFeature : FeatureBase
	{
		#region Public Overridden Properties

		/// <summary>
		/// Sets a <see cref="string"/> value which represents the name by which this feature is named in ValbeZa.
		/// </summary>
		public override string Name { get { return Core.Const.FormDockWindowEMailCaption; } }

		/// <summary>
		/// Will always be true until the feature is obsolete.
		/// </summary>
		public override bool IsAvailable { get { return true; } }

		#endregion Public Overridden Properties
	}
}
