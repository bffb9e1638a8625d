namespace ZalveTroClient
{
    internal static class CorePluginLoader
    {
        /// <summary>
        /// The plug-in assembly's version as major.minor, e.g. "1.2".
        /// </summary>
        public static string GetMajorMinorOnlyAssemblyVersion()
        {
            return typeof(CorePluginLoader).Assembly.GetName().Version.ToString(2);
        }
    }
}
