using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Stores a collection of pre-defined help URL's.
    /// </summary>
    public static class HelpUrls
    {
        /// <summary>
        /// Gets the various forum URL.
        /// </summary>
        public static string ForumUrl { get; }

        /// <summary>
        /// BaseUrl has no initialiser, so it stays null.
        /// </summary>
        private static string BaseUrl
        {
            get;
        }

        /// <summary>
        /// Gets an <see cref="T:ValbeZa.Plugins.Configuration.HelpResourcesConfiguration"/> value.
        /// </summary>
        private static HelpResourcesConfiguration HelpResourcesConfiguration
        {
            // The configuration property has no setter or initialiser, so it is always null.
            get ;
        }

        /// <summary>
        /// These getter-only properties have no initialisers, so each one reads as null and callers
        /// must handle null links.
        /// </summary>
        public static string HelpUrl { get; }

        public static string AgenaScriptUrl { get; }
        public static string IndicatorHelpUrl { get; }
        public static string TopFAQsUrl { get; }
        public static string CommunityForum { get; }
        public static string GlossaryUrl { get; }
        public static string TermsAndConditionsUrl { get; }
        public static string PrivacyPolicyUrl { get; }
    }
}
