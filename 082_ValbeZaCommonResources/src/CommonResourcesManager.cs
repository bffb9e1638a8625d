namespace ValbeZa.CommonResources
{
    /// <summary>
    /// The common resources bundle: its version and its strings by name.
    /// </summary>
    public static class CommonResourcesManager
    {
        /// <summary>
        /// The version of this resources bundle.
        /// </summary>
        public static string ResourcesVersionNumber
        {
            get { return typeof(CommonResourcesManager).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The string of the given name, in the current culture.
        /// </summary>
        public static string GetString(string name)
        {
            return StringResources.ResourceManager.GetString(name, StringResources.Culture);
        }
    }
}
