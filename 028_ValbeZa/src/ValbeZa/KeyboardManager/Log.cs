using ValbeZa.Plugins;

namespace ValbeZa.KeyboardManager
{
    /// <summary>
    /// Writes the keyboard manager's errors to the core's log.
    /// </summary>
    internal static class Log
    {
        public static void Error(string message, string source, string method, int code)
        {
            CoreInstanse.Current?.Log?.Info(InfoLogLevel.Error, source, "{0} ({1}, {2})", message, method, code);
        }
    }
}
