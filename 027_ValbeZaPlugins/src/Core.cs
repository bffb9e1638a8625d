namespace ValbeZa.Plugins
{
    /// <summary>
    /// The running core for the parts that reach it statically: the one that CoreInstanse holds.
    /// </summary>
    public static class Core
    {
        public static ICore Instance
        {
            get { return CoreInstanse.Current; }
        }

        /// <summary>
        /// Full version of the installed platform.
        /// </summary>
        public static string PlatformLongVersion
        {
            get { return Instance?.InstallationDescription?.Version?.ToString(); }
        }
    }
}
