using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.EODScreener
{
    /// <summary>
    /// Tells whether the user's licence gives a screener feature (each feature's own rule, see
    /// ScreenerFeature), and logs the warning a caller gives when it doesn't.
    /// </summary>
    internal sealed class ValbeZaLicenseManager
    {
        public static ValbeZaLicenseManager Instance { get; } = new ValbeZaLicenseManager();

        public bool CheckFeature(IFeature feature)
        {
            return feature != null && feature.IsAvailable;
        }

        /// <summary>
        /// True, after logging the warning, when the feature is not available.
        /// </summary>
        public bool LogWarningWhenFeatureNotAvailable(IFeature feature, string warning)
        {
            if (CheckFeature(feature))
                return false;
            PluginEntryPoint.Core?.Log?.Info(InfoLogLevel.Warning, LogSources.EODScreener, warning);
            return true;
        }

        public bool LogWarningWhenFeatureNotAvailable(IFeature feature, Func<string> warning)
        {
            return LogWarningWhenFeatureNotAvailable(feature, CheckFeature(feature) ? null : warning());
        }
    }
}
