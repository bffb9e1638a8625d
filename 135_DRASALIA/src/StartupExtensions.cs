using System;

namespace DRASALIA
{
    /// <summary>
    /// Runs the chart's event and paint work so that a fault in one pass is logged instead of
    /// ending the message loop.
    /// </summary>
    public static class StartupExtensions
    {
        public static void SafeInvoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.SendLog("Chart action failed", LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// Runs the action now; the chart raises its selection events on the thread that changed
        /// the selection.
        /// </summary>
        public static void EnsureSessionOpenDispatcher(Action action)
        {
            SafeInvoke(action);
        }
    }
}
