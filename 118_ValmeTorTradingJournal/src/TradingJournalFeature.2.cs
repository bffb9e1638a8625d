/*
 * Adds a trading journal entry to the plugin feature set; its name getter returns null, and it
 * reports itself available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.UserControls;
using ValbeZa.Plugins.Statistics;
using ValbeZa.FeatureMenu;

namespace ValmeTor.TradingJournal
{
    internal sealed class TradingJournalFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No condition is checked, so each IsAvailable query answers true.
                return true;
            }
        }
    }
}
