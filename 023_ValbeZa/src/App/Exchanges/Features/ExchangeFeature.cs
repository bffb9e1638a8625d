/*
 * Feature descriptor whose two overrides return constants, so its name never changes and it always
 * reports available.
 */
using ValbeZa.Plugins;
using System;
using ValbeZa.Plugins.Features;

namespace App.Exchanges.Features
{
    internal sealed class ExchangeFeature : FeatureBase
    {
        public override String Name => "Marketplace Manager";

        public override Boolean IsAvailable => true;
    }
}
