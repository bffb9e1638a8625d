namespace ValbeZa.Core.Plugins
{
    /// <summary>
    /// Reports the plug-in being loaded by its display and short name.
    /// </summary>
    public delegate void LoadingPluginsProgressCallback(string displayName, string shortName);
}
