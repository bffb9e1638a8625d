using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.RalvoZa.Helper
{
    internal static class WaitHandleExtensions
    {
        /// <summary>
        /// Completes when the handle is signalled once; a cancelled token ends the wait as well.
        /// </summary>
        public static Task WhenOneAsync(this WaitHandle handle, CancellationToken cancellationToken)
        {
            var done = new TaskCompletionSource<bool>();
            var registration = ThreadPool.RegisterWaitForSingleObject(handle, (s, timedOut) => done.TrySetResult(true), null, Timeout.Infinite, true);
            var cancellation = cancellationToken.Register(() => done.TrySetResult(false));
            return done.Task.ContinueWith(t =>
            {
                registration.Unregister(null);
                cancellation.Dispose();
            });
        }
    }
}
