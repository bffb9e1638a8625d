using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace ValbeZa.ExtDfPattern
{
    /// <summary>
    /// The message-pumping wait of the waiters, done with managed waits: the index of the handle that
    /// was signalled, the handle count when the wait paused so that window messages can be pumped
    /// (every 50 ms), or 258 when the timeout ran out.
    /// </summary>
    internal static class NativeMethods
    {
        private const uint WaitTimeout = 258;

        public static uint MsgWaitForMultipleObjectsEx(uint count, WaitHandle[] handles, uint milliseconds, uint wakeMask, uint flags)
        {
            var watch = Stopwatch.StartNew();
            var slice = milliseconds == uint.MaxValue ? 50 : (int)Math.Min(50, milliseconds);
            var index = WaitHandle.WaitAny(handles, slice);
            if (index != WaitHandle.WaitTimeout)
                return (uint)index;

            return milliseconds != uint.MaxValue && watch.ElapsedMilliseconds >= milliseconds ? WaitTimeout : count;
        }
    }
}
