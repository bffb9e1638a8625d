using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Traces the controls' steps (the calling member and a note) into the core's log.
    /// </summary>
    public sealed class CoreWatcher
    {
        public static CoreWatcher Watcher { get; } = new CoreWatcher();

        private CoreWatcher()
        {
        }

        public void trace(string message, [CallerMemberName] string member = null)
        {
            Core.Instance?.Log?.Trace(string.IsNullOrEmpty(message) ? member : member + ": " + message);
        }
    }
}
