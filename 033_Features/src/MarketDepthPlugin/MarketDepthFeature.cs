/*
 * Declares a sealed market depth feature derived from FeatureBase whose name is null and which
 * reports itself available in every case.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Addons;
using ValbeZa.Helper;
using ValbeZa.UserCode;
using ValbeZa.Userfunctions;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins.TradingSimulation;
using ValbeZa.Base;
using ValbeZa.Base.Globals;
using ValbeZa.DatafeedManagement;
using ValbeZa.Plugins.Features;
using ValbeZa.Text;

using System.Windows.Forms;
using System.Xml.Serialization;

namespace MarketDepthPlugin
{
	internal sealed class MarketDepthFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]

			get
			{
				// Returns null, so no display text is supplied for this feature.
				return null;
			}
		}
		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]

			get
			{
				// Always true; no state or setting is consulted.
				return true;
			}
		}
	}
}
