using ValbeZa.Plugins.Features;

namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// Feature registered with the plugin host; its display name is fixed and it reports itself as
    /// available in every context.
    /// </summary>
    internal sealed class MarketplaceEscortFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                return "Manage Marketplace Resources";
            }
        }

        public override bool IsAvailable
        {
            get
            {
                // Constant true, so no condition ever hides this feature.
                return true;
            }
        }
    }
}
