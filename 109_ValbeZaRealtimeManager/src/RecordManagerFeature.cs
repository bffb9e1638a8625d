/*
 * Declares a plugin feature that reports a null name and is always available; it keeps no state
 * and makes no checks.
 */
namespace ValbeZa.RealtimeManager
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Features;

    internal sealed class RecordManagerFeature : FeatureBase
    {
        public override string Name
        {
            get => 
                null;
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
