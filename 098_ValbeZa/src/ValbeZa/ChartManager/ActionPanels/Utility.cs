using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The core the action panels share: ChartActionBarControl sets it, the ValmeTor dialog reads it.
    /// </summary>
    internal static class Utility
    {
        public static ICore AlroniaCore { get; set; }
    }
}
