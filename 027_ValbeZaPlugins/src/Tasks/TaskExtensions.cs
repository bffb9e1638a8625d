using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.Tasks
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Returns a new task completed only when both previous tasks are completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Task UnionWith(this Task task, Task additionalTask)
        {
            // Task.WhenAll faults if either task faults and is canceled if either is canceled
            // without a fault, so the union does not always run to completion.
            var result = Task.WhenAll(task, additionalTask);
            return result;
        }

        /// <summary>
        /// Checks whether the Task is completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFinished(this Task task)
        {
            // A task counts as finished in any terminal state, whether it succeeded, faulted or
            // was canceled.
            return
                task.Status == TaskStatus.Canceled
                || task.Status == TaskStatus.Faulted
                || task.Status == TaskStatus.RanToCompletion;
        }

        /// <summary>
        /// Continues the task execution, catching exception and optionally logging it.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="logException">Allows to turn off exception logging. However, propagating exception can not be turned off.</param>
        /// <param name="exceptionHandler">If exception handler is provided, a client code is responsible for processing exceptions. NOTE, that attached handler does not turn off catching exceptions.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Task ContinueWithDefaultExceptionsHandler(this Task task, bool logException = true, Action<Exception> exceptionHandler = null)
        {
            // The continuation runs only when the task faults; on success or cancellation it is
            // canceled itself, so awaiting the returned task then throws.
            var continuation = task.ContinueWith(t =>
            {
                // t.Exception is an AggregateException wrapping every inner fault, so its text
                // lists all of them.
                if (logException)
                    Trace.TraceError(t.Exception.ToString());

                // The handler runs after logging and gets the aggregate, not the first inner
                // exception.
                if (exceptionHandler != null)
                    exceptionHandler(t.Exception);
            }, TaskContinuationOptions.OnlyOnFaulted);

            return continuation;
        }
    }
}
