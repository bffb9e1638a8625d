namespace ValbeZa.ChartManager.InstrumentNews
{
    using System;

    using Plugins;
    using Plugins.Features;

    /// <summary>
    /// Plug-in that supplies the instrument news side pad for charts.
    /// </summary>
    public sealed class InstrumentNewsChartTradingPadProvider : PluginBaseImpl, IChartTradingPadProvider
    {
        private static readonly Guid id;
        /// <summary>
        /// Id comes from a fixed GUID, so it stays the same between runs.
        /// </summary>
        public override Guid Id => id;
        public override string Name { get; }
        public override string Description { get; }

        public override IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Load()
        {
            return;
        }

        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            // Always returns null, so no pad is ever created here.
            return null;
        }

        public bool CheckLicense()
        {
            // Always true: the license check never blocks this provider.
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
