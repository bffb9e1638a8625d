/*
 * Defines a plugin feature whose availability check always returns true and whose Name is null.
 */
namespace ValbeZa.MarketplaceManager
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Features;

    internal sealed class MarketplaceEscortFeature : FeatureBase
    {
        #region Public Properties
        public override string Name => null;

        public override bool IsAvailable => true;
        #endregion
    }
}
