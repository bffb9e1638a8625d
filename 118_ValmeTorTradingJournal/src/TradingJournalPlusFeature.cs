/*
 * Adds a second, plus-labelled trading journal entry to the plugin feature set, with a null name
 * and availability reported as true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.UserControls;
using ValbeZa.Plugins.Statistics;
using ValbeZa.FeatureMenu;

namespace ValmeTor.TradingJournal
{
    internal sealed class TradingJournalPlusFeature : FeatureBase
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
                // Returns true with no check, whatever the host's state.
                return true;
            }
        }
    }
}
