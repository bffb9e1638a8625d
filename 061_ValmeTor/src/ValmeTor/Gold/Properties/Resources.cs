namespace ValmeTor.Gold.Properties
{
    /// <summary>
    /// The add-on's strings (Resources.resx), which the column's localized display names and descriptions read.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("ValmeTor.Gold.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static string Str_BackColorNoSignal_DisplayName => ResourceManager.GetString("Str_BackColorNoSignal_DisplayName");

        internal static string Str_BackColorNoSignal_Description => ResourceManager.GetString("Str_BackColorNoSignal_Description");

        internal static string Str_ValmeTor_LoadBarsCount_DisplayName => ResourceManager.GetString("Str_ValmeTor_LoadBarsCount_DisplayName");
    }
}
