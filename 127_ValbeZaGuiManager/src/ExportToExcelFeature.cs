/*
 * Feature named from a localized resource string and available only when the core instance
 * supports the "export_to_excel" key.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.GuiManager
{
	sealed class ExportToExcelFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.ExportToExcel;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return global::ValbeZa.Core.Core.Instance.IsFeatureSupported("export_to_excel");
			}
		}
	}
}
