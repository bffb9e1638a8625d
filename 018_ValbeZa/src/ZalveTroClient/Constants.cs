namespace ZalveTroClient
{
    internal static class Constants
    {
        /// <summary>
        /// The package name the shop knows this plug-in by.
        /// </summary>
        public const string PluginPackageName = "zalveTro";
    }
}
