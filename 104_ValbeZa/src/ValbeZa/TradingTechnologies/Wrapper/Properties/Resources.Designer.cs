namespace ValbeZa.TradingTechnologies.Wrapper.Properties
{
    /// <summary>
    /// The wrapper's strings (Resources.resx), in the current UI culture.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ValbeZa.TradingTechnologies.Wrapper.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string Str_TTClient_UnknownMapping => ResourceManager.GetString("Str_TTClient_UnknownMapping");

        internal static string Str_TTClient_OrderFeedNotFound => ResourceManager.GetString("Str_TTClient_OrderFeedNotFound");

        internal static string Str_TTClient_CustomerEntryNotFound => ResourceManager.GetString("Str_TTClient_CustomerEntryNotFound");
    }
}
