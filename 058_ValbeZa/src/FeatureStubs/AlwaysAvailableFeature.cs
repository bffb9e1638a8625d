/*
 * Plugin feature with a fixed display name that always reports itself available.
 */
using ValbeZa.Plugins;
using System.Windows.Forms;

namespace FeatureStubs
{
	internal sealed class AlwaysAvailableFeature : ValbeZa.Plugins.Features.FeatureBase
	{
		public override string Name { get { return "1. Financial Calendars"; } }
		/// <summary>
		/// Unconditionally true; no runtime check gates this feature.
		/// </summary>
		public override bool IsAvailable { get { return true; } }
	}
}
