using System;

namespace ValbeZa.Core
{
    /// <summary>
    /// The keys under which the main service keeps this program's client configuration.
    /// </summary>
    internal static class Constants_Version
    {
        public const string MandantConfiguration = "valbeza";

        public const string ClientConfigurationKeyPostfix = "configuration";

        /// <summary>
        /// The configuration is kept per year.
        /// </summary>
        public static readonly string CurrentYear = DateTime.UtcNow.Year.ToString();
    }
}
