/*
 * Defines an internal feature whose name is a fixed string and which always reports itself
 * available.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;
using System.Windows.Forms;

using ValmeTor.Base;
using ValmeTor.PreferenceManager;

namespace FeatureProviders {
	internal sealed class DefaultFeature : FeatureBase {
		public override string Name { get { return "nueNn82Y5N8wHqfdiAg"; } }

		/// <summary>
		/// Returns true with no check, so nothing at runtime can make this feature unavailable.
		/// </summary>
		public override bool IsAvailable {
            get { return true; }
		}
	}
}
