/*
 * Blocks a caller on asynchronous work by starting it on the thread pool through one shared
 * TaskFactory and waiting for its result.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;

using System.Threading;
using System.Threading.Tasks;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.TaskHelper
{
    /// <summary>
    /// Provides helper methods for running async methods synchronously, eliminating possibility of deadlocks when used incorrectly.
    /// </summary>
    public static class AsyncHelper
    {
        #region Variables

        private static readonly TaskFactory _taskFactory;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AsyncHelper()
        {
            _taskFactory = new TaskFactory(CancellationToken.None,
                TaskCreationOptions.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default);
        }

        #endregion

        #region Methods

        /// <summary>
        /// StartNew runs func on the default scheduler, so its awaits do not resume on the caller's
        /// synchronization context. Unwrap turns the Task&lt;Task&lt;TResult&gt;&gt; into the inner
        /// task, and GetResult blocks and then rethrows its exception directly instead of wrapping
        /// it in an AggregateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            return _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TResult ToSync<TResult>(this Task<TResult> task)
        {
            return RunSync(() => task);
        }
        #endregion
    }
}
