using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.EODScreener
{
    internal sealed class ScreenerFeature : FeatureBase
    {
        public override string Name => General.SCREENER_NAME;

        public override bool IsAvailable => true;
    }

    internal sealed class FundamentalScreenerFeature : FeatureBase
    {
        public override string Name => General.SCREENER_NAME;

        public override bool IsAvailable => true;
    }

    internal sealed class FundamentalScreenerProFeature : FeatureBase
    {
        public override string Name => General.SCREENER_NAME;

        public override bool IsAvailable => PluginEntryPoint.SubscriptionLevel == AtSubscriptionLevel.Maximum;
    }

    internal sealed class FundamentalsPadFeature : FeatureBase
    {
        public override string Name => General.SCREENER_NAME;

        public override bool IsAvailable => true;
    }

    internal sealed class FundamentalIndicatorsFeature : FeatureBase
    {
        public override string Name => General.SCREENER_NAME;

        public override bool IsAvailable => true;
    }
}
