/*
 * Runs at most one asynchronous operation at a time and shares it: the first caller starts
 * taskFunc, callers arriving before it finishes get the same task, and completion clears the
 * shared source so the next call starts afresh.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
	public class SingleTaskExecutePattern<TResult>
	{
		private readonly object _inProgressMutex = new object();
		private TaskCompletionSource<TResult> _taskCompletionSrc;

		//Executes the task via the specified func or waits for currently executing task
		public Task<TResult> ExecuteAsync(Func<Task<TResult>> taskFunc)
		{
			TaskCompletionSource<TResult> source;
			lock (_inProgressMutex)
			{
				if (_taskCompletionSrc != null)
					return _taskCompletionSrc.Task;
				source = _taskCompletionSrc = new TaskCompletionSource<TResult>();
			}

			Task<TResult> task;
			try
			{
				task = taskFunc();
			}
			catch (Exception exception)
			{
				// A synchronous throw becomes a faulted task, so the continuation still runs and
				// clears the shared source.
				task = Task.FromException<TResult>(exception);
			}
			task.ContinueWith(OnTaskCompleted, TaskContinuationOptions.ExecuteSynchronously);
			return source.Task;
		}

		private void OnTaskCompleted(Task<TResult> task)
		{
			TaskCompletionSource<TResult> source;
			lock (_inProgressMutex)
			{
				source = _taskCompletionSrc;
				// Cleared before source is completed, so callers woken by it can start a new run.
				_taskCompletionSrc = null;
			}

			if (task.IsFaulted)
				source.SetException(task.Exception.InnerExceptions);
			else if (task.IsCanceled)
				source.SetCanceled();
			else
				source.SetResult(task.Result);
		}
	}
}
