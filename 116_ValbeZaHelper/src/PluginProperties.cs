namespace ValbeZa.Plugins
{
    /// <summary>
    /// Assembly information of ValbeZa.Helper, read by AssemblyInfo.
    /// </summary>
    internal static class PluginProperties
    {
        public const string AssemblyTitle = "ValbeZa.Helper";
        public const string AssemblyDescription = "ValbeZa helper library";
        public const string AssemblyConfiguration = "";
        public const string Company = "ValbeZa";
        public const string Product = "ValbeZa";
        public const string Copyright = "Copyright © ValbeZa";
        public const string Trademark = "";
        public const string Build = "0";
        public const string Revision = "0";
    }
}
