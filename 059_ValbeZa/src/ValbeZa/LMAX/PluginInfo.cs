namespace ValbeZa.LMAX
{
    /// <summary>The plug-in's name, the APIs this build speaks and its log names.</summary>
    internal static class PluginInfo
    {
        public const string DatafeedName = "LMAX";

        /// <summary>The REST (web) API: not in this build.</summary>
        public const bool HasWebApiSupport = false;

        /// <summary>The .NET client library's session (Com.Lmax.Api), with its transport.</summary>
        public const bool HasNetTradingSupport = true;

        /// <summary>The FIX client: not in this build.</summary>
        public const bool HasNativeSupport = false;

        internal static class Log
        {
            public const string Market = "Market_";
        }
    }
}
