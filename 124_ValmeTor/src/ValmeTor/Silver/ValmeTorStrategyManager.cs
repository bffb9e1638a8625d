/*
 * Plugin that, when loaded, registers a chart trading pad labelled LocationPoint under the same
 * fixed GUID it reports as its Id.
 */
using System;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValmeTor.Silver
{
    public sealed class ValmeTorStrategyManager : PluginBaseImpl
    {
        internal static readonly Guid StrategyGuid = new Guid("498F27C3-5F09-4A90-892D-C74FFE81C860");

        public override Guid Id => StrategyGuid;
        public override string Name => null;
                
        /// <summary>
        /// Offers the add-on's LocationPoint pad beside every chart.
        /// </summary>
        public override void Load()
        {
            // If Core or its ChartManager is null, the null-conditional calls skip registration
            // and Load returns without error.
            Core?.ChartManager?.RegisterTradingPad(new ChartTradingPadRegistrationParameters(new TradingPadProviders.ChartTradingPadProvider(Core), StrategyGuid, "LocationPoint"));
        }

        public override IFeature[] GetRequiredFeatures()
        {
            return null;
        }
    }
}
