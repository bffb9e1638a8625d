/*
 * Defines a feature, derived from FeatureBase, that supplies no name and reports itself as
 * available.
 */
namespace Features
{
    using System.Windows.Forms;
    using ValbeZa.API;
    using ValbeZa.Custom;
    using ValbeZa.DTO;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Broker;
    using ValbeZa.Plugins.Chart;
    using ValbeZa.Plugins.Chart.ChartProperties;
    using ValbeZa.Plugins.Chart.Drawings;
    using ValbeZa.Plugins.Export;
    using ValbeZa.Plugins.Features;
    using ValbeZa.Plugins.Highlighter;
    using ValbeZa.Plugins.Indicator;
    using ValbeZa.Plugins.MarketAnalyzerColumns;
    using ValbeZa.Plugins.Scanner;
    using ValbeZa.Plugins.Scanner.ScanAlerts;
    using ValbeZa.Plugins.Strategy;
    using ValbeZa.Plugins.TradingSystem;
    using ValbeZa.Plugins.WatchlistColumns;
    using ValbeZa.Settings;
    using ValbeZa.SettingsProvider;
    using ValbeZa.Userland;

    /// <summary>
    /// Sealed, so no subclass can change what Name and IsAvailable report.
    /// </summary>
    internal sealed class PluginFeature : FeatureBase
    {
        /// <summary>
        /// Yields null rather than text, so readers must handle a missing name.
        /// </summary>
        public override string Name
        {
            // NoInlining keeps the JIT from inlining this getter into callers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        /// <summary>
        /// Checks no condition, so the feature counts as available in every state.
        /// </summary>
        public override bool IsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
