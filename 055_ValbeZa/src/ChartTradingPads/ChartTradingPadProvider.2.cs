using System;
using ValbeZa.OrderStream;
using ValbeZa.Plugins;

namespace ChartTradingPads
{
    internal sealed class ChartTradingPadProvider : IChartTradingPadProvider
    {
        private readonly OrderStreamManager _orderStreamManager;

        private readonly ICore _core;

        /// <summary>
        /// Both arguments are discarded, so the readonly fields always stay null.
        /// </summary>
        internal ChartTradingPadProvider(ICore core, OrderStreamManager orderStreamManager)
        {
        }

        public IChartTradingPad CreateTradingPad(Guid id, IChart chart, BaseWorkspaceItemState state)
        {
            // Callers always receive null and must handle a missing pad.
            return null;
        }

        public bool CheckLicense()
        {
            // The licence check always passes.
            return true;
        }
    }
}
