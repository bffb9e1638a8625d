/*
 * A plugin that registers a news pad with the chart manager when it loads and creates a new
 * CtlInstrumentNews tied to its core on request. Its identity is a fixed Guid set in the static
 * constructor; it needs no features and passes every license check.
 */
namespace ValbeZa.ChartManager.InstrumentNews
{
    using System;

    using Plugins;
    using Plugins.Features;

    public sealed class InstrumentNewsChartTradingPadProvider : PluginBaseImpl, IChartTradingPadProvider
    {
        private static readonly Guid id;
        public override Guid Id => id;
        public override string Name { get; } = "Instrument News";
        public override string Description { get; } = "News of the chart's instrument";

        public override IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        /// <summary>
        /// Offers the pad beside every chart.
        /// </summary>
        public override void Load()
        {
            // When Core or its ChartManager is null the call is skipped, so loading then registers
            // nothing.
            this.Core?.ChartManager?.RegisterTradingPad(new ChartTradingPadRegistrationParameters(this, id, this.Name));
        }

        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            // subId, chart and state go unused, and each call makes a fresh control.
            return new CtlInstrumentNews(this.Core);
        }

        public bool CheckLicense()
        {
            return true;
        }

        public InstrumentNewsChartTradingPadProvider()
        {
            this.Initialize();
        }

        private void Initialize()
        {
        }

        static InstrumentNewsChartTradingPadProvider()
        {
            id = new Guid("AE77F78F914440FDB47964DE84AE38B8");
        }
    }
}
