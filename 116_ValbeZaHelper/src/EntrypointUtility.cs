using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Runs the work of an entry point (an event handler, a callback) so that its exception goes to the core's log
    /// instead of its caller.
    /// </summary>
    public static class EntrypointUtility
    {
        public static void CallTrackException(Action action, ICore core)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                core?.Log?.InfoException(nameof(EntrypointUtility), ex.Message, ex);
            }
        }
    }
}
