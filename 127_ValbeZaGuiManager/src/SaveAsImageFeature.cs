/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "save_as_image" key.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class SaveAsImageFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.SaveAsImageFeature;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("save_as_image");
			}
		}
	}
}
