/*
 * Registers the backtesting manager as a plugin of the core. It gives a fixed Guid and resource
 * strings as its identity, declares the backtesting and statistics features as prerequisites, and
 * rebuilds backtest windows from saved workspace state. Init must run before Restore, because
 * Restore builds each CtlBacktest from the core that Init stores. Init also replaces the shared
 * DatafeedsProvider instance with one bound to that core.
 */
namespace ValbeZa.API.Backtesting
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Backtesting;
    using ValbeZa.Plugins.Features;
    using ValbeZa.Plugins.Statistics;

    #endregion

    public sealed class BacktestManager : PluginBaseImpl, IBacktestingManager
    {
        /// <summary>
        /// The value Id returns. It is internal static so code elsewhere in the assembly can use
        /// the same identifier without an instance.
        /// </summary>
        internal static Guid PluginId = new Guid("CB683A3B-83EF-4175-9C4A-9CD340A2048E");
        private int _counter;
        private ICore _core;

        public override Guid Id
        {
            get { return (PluginId); }
        }

        public override string Name
        {
            get { return (Strings.BtManagerName); }
        }

        public override string Description
        {
            get { return (Strings.BtManagerDescription); }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            // Kept for Restore, which hands it to every new CtlBacktest.
            _core = core;
            // The provider is static and assigned on every Init, so the core passed in the latest
            // call is the one it is bound to.
            DataStores.DatafeedsProvider.Instance = new DataStores.DatafeedsProvider(core);
        }

        public override IFeature[] GetRequiredFeatures()
        {
            return (new IFeature[] { Features.Backtesting, Features.Statistics });
        }

        public override void Load()
        {
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, System.Collections.Generic.IDictionary<int, IWorkspaceItem> states)
        {
            // A new backtest window, or the saved one with its settings.
            var control = new CtlBacktest(_core);
            // The as cast gives null for any other state type, so such states get a window with
            // CtlBacktest's own settings. The states dictionary is never read.
            var saved = state as Controls.BacktestWorkspaceItem;
            if (saved != null && saved.BacktestingSettings != null)
                control.Settings = saved.BacktestingSettings;
            return control;
        }

        void OpenBacktestWindow()
        {
        }

        public IStatisticResultProcessor CreateStatisticResultProcessor()
        {
            return default(IStatisticResultProcessor);
        }
    }
}
