/*
 * Plugin lifecycle stages in order, from PreInit at 0 to Unloaded at 4.
 */
namespace ValbeZa.Plugins
{
    public enum PluginState
    {
        PreInit,
        Inited,
        Loaded,
        PreUnloaded,
        Unloaded
    }
}
