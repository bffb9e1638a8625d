namespace ValbeZa.Plugins
{
    /// <summary>
    /// Settings of the built-in plug-ins, kept in the settings file.
    /// </summary>
    public sealed class PluginPropertiesSettings
    {
        public PluginPropertiesSettings(ISettings settings)
        {
            AgenaTimeZone = new AlroniaTimeZoneSettings(settings);
        }

        public AlroniaTimeZoneSettings AgenaTimeZone { get; }
    }
}
