using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Alerts;
using ValbeZa.Plugins.BarColorModification;
using ValbeZa.Plugins.Broker;
using ValbeZa.Plugins.ChartStyles;
using ValbeZa.Plugins.Compatibility;
using ValbeZa.Plugins.Database;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Screeners;
using ValbeZa.Plugins.Strategies.Visualization;
using ValbeZa.Plugins.Strategies;
using ValbeZa.Plugins.TickReplay;
using ValbeZa.Plugins.Presentation;
using ValbeZa.Plugins.MarketAnalyzerColumns;
using ValbeZa.Plugins.MarketAnalyzerColumns.Controls;
using ValbeZa.Controls;
using ValbeZa.UserInput;
using ValbeZa.Helper;
using ValbeZa.Text;

namespace Features
{
	/// <summary>
	/// Feature the host always treats as available; it supplies no display name of its own.
	/// </summary>
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Null rather than an empty string, so any caller reading Name must handle a null
				// value.
				return null;
			}
		}

		public override bool IsAvailable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Constant true: availability never depends on runtime state, licensing or data.
				return true;
			}
		}
	}
}
