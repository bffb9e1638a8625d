/*
 * Supplies a feature with no name that reports itself as available, by overriding two members of
 * FeatureBase with fixed values.
 */
using TradingFeatures;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.UserControls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Alerts;
using ValbeZa.Plugins.BarColorings;
using ValbeZa.Plugins.Brokers;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Indis;
using ValbeZa.Plugins.Screenshot;
using ValbeZa.Plugins.MarketScanner;
using ValbeZa.Plugins.OrderRouting;
using ValbeZa.Plugins.Strategies;
using ValbeZa.Plugins.TimingModels;
using ValbeZa.Plugins.Charts;
using ValbeZa.Plugins.Charts.ChartStyles;
using ValbeZa.Plugins.Broker.DasTrader;
using ValbeZa.Plugins.Broker.Interactive_Brokers;
using ValbeZa.Plugins.Broker.TradeStation;
using ValbeZa.SymbolMapping;
using ValbeZa.Userland;

namespace TradingFeatures
{
	internal sealed class DefaultFeature : FeatureBase
	{
		/// <summary>
		/// Returns null instead of a string, so any caller reading Name must handle a missing
		/// value.
		/// </summary>
		public override string Name
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Fixed at true; nothing in this class can make the feature unavailable.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return true;
			}
		}
	}
}
