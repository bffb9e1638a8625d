/*
 * Acts as the plugin's chart trading pad provider: CreateTradingPad returns null for any id, chart
 * and state, and CheckLicense always returns true.
 */
using ValbeZa.Plugins;
using ValbeZa.OrderStream;
using System;

namespace ChartTradingPads
{
    internal sealed class ChartTradingPadProvider : IChartTradingPadProvider
    {
        private readonly OrderStreamManager manager;
        private readonly ICore core;

        internal ChartTradingPadProvider(ICore core, OrderStreamManager manager)
        {
        }

        private void Initialize()
        {
        }

        public IChartTradingPad CreateTradingPad(Guid id, IChart chart, BaseWorkspaceItemState state)
        {
            return null;
        }

        public bool CheckLicense()
        {
            return true;
        }
    }
}
