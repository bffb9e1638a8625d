/*
 * Derives a feature whose name is a literal and whose availability is always true.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.WebBrowser
{
	internal sealed class WebTabFeature : FeatureBase
	{
		public override string Name => "Web-Tab";
		public override bool IsAvailable => true;
	}
}
