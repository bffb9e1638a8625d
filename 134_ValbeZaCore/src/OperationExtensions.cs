using System;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Core
{
    /// <summary>
    /// Runs a service's work off the caller's thread, and its callbacks one at a time.
    /// </summary>
    internal static class OperationExtensions
    {
        /// <summary>
        /// Runs the callback while no other callback of the same owner runs.
        /// </summary>
        public static void OperationCallback(this object owner, Action callback)
        {
            lock (owner)
                callback();
        }

        /// <summary>
        /// Runs the action on the thread pool; its waits end early once the timeout has passed.
        /// </summary>
        public static void AsyncCall(this object owner, Action<AsyncCallContext> action, TimeSpan timeout)
        {
            Task.Run(() =>
            {
                using (var context = new AsyncCallContext(timeout))
                    action(context);
            });
        }
    }

    /// <summary>
    /// The time limit of one asynchronous call.
    /// </summary>
    internal sealed class AsyncCallContext : IDisposable
    {
        private readonly CancellationTokenSource _expiry;

        public AsyncCallContext(TimeSpan timeout)
        {
            _expiry = new CancellationTokenSource(timeout);
        }

        /// <summary>
        /// Waits the given time; false when the call's time ran out first.
        /// </summary>
        public bool Wait(TimeSpan time)
        {
            return !_expiry.Token.WaitHandle.WaitOne(time);
        }

        public void Dispose()
        {
            _expiry.Dispose();
        }
    }
}
