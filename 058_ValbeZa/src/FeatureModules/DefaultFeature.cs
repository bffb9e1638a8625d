/*
 * Feature plugin shown under the economic calendar name and always reported available.
 */
using ValbeZa.FinancialCalendars;
using ValbeZa.Plugins.Features;

namespace FeatureModules
{
    sealed class DefaultFeature : FeatureBase
    {
        public override string Name { get { return Strings.EconomicCalendar; } }

        public override bool IsAvailable
        {
            // Hard-coded; nothing is checked.
            get { return true; }
        }
    }
}
