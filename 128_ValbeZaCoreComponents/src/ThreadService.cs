using System;
using System.Threading;

namespace ValbeZa.CoreComponents
{
    /// <summary>
    /// Runs an action later on the UI thread (through the message loop), once.
    /// </summary>
    internal static class ThreadService
    {
        public static void DelayAction(int milliseconds, ThreadPriority priority, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, milliseconds) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                action();
            };
            timer.Start();
        }
    }
}
