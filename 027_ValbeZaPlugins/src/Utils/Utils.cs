namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// The backtester's helpers (its runner and close orders name this class).
    /// </summary>
    public static class Utils
    {
    }
}
