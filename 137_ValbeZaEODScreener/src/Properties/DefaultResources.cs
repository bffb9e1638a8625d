namespace ValbeZa.EODScreener.Properties
{
    /// <summary>
    /// Texts shared by several screens (the caption of an indicator filter), from this plug-in's resources.
    /// </summary>
    internal static class DefaultResources
    {
        internal static string Indicator => Resources.ResourceManager.GetString("Indicator", Resources.Culture);
    }
}
