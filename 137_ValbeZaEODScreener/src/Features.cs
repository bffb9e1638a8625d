using ValbeZa.Plugins.Features;

namespace ValbeZa.EODScreener
{
    /// <summary>
    /// The screener's features, which the licence manager checks.
    /// </summary>
    internal static class Features
    {
        internal static class Screener
        {
            public static readonly IFeature FeatureNative = new ScreenerFeature();
            public static readonly IFeature ScreenerProvider = FeatureNative;
            public static readonly IFeature FeatureFinvizScreenerIntegration = FeatureNative;
            public static readonly IFeature FeatureClassic = new FundamentalScreenerFeature();
            public static readonly IFeature FeatureProFeatures = new FundamentalScreenerProFeature();
            public static readonly IFeature FeatureFundamentals = new FundamentalsPadFeature();
            public static readonly IFeature FeatureFundamentalIndicators = new FundamentalIndicatorsFeature();
        }
    }

    /// <summary>
    /// The features a screener plug-in requires.
    /// </summary>
    internal static class FeatureInfo
    {
        public static IFeature ScreenerProvider => Features.Screener.ScreenerProvider;
    }

    internal static class FeatureCollection
    {
        public static IFeature[] Build(params IFeature[] features)
        {
            return features;
        }
    }
}
