/*
 * Defines a plugin feature named "FinancialCalendars" whose availability check always returns
 * true, overriding both members of FeatureBase.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace Features
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            get { return "FinancialCalendars";}
        }

        public override bool IsAvailable
        {
            get { return true;}
        }
    }
}
