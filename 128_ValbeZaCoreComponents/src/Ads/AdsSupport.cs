using System;
using System.Reflection;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// This assembly's plug-in properties the ads use: its version, where its bundled resources are and the page an ad
    /// without a target opens.
    /// </summary>
    internal static class PluginProperties
    {
        public static string Version => typeof(PluginProperties).Assembly.GetName().Version.ToString();

        public const string PluginResourcesPath = "Resources/";

        public const string UserControlUrl = "about:blank";
    }
}

namespace ValbeZa.CoreComponents.Ads
{
    using ValbeZa.Plugins;

    internal static class AdsExtensions
    {
        public static bool IsNullOrEmptyOrDBNull(this object value)
        {
            return value == null || value is DBNull || value as string == string.Empty;
        }

        /// <summary>
        /// An ad shows while it is active.
        /// </summary>
        public static bool IsActiveDuringCurrentTime(this IAd ad)
        {
            return ad.Active;
        }

        extension(IAd ad)
        {
            /// <summary>
            /// The kind of ad; the manager caches the ads of one kind together.
            /// </summary>
            public string Generator => ad.GetType().Name;
        }
    }

    /// <summary>
    /// Ads show only with the free licence's online activation.
    /// </summary>
    internal static class LicenseContext
    {
        public static bool IsCaldeBexLicenseValid => Plugins.Core.Instance?.LicenseValidator?.IsLicenseOnlineActivated == true;
    }

    internal static class Log
    {
        public static void Debug(string message)
        {
            Plugins.Core.Instance?.Log?.Debug(message);
        }
    }
}
