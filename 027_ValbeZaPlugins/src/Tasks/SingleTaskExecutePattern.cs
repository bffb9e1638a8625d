using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
	/// <summary>
	/// Lets concurrent callers share a single run of a task instead of each starting its own.
	/// </summary>
	public class SingleTaskExecutePattern<TResult>
	{
		/// <summary>
		/// Lock object that guards the check and replacement of the in-progress completion source.
		/// </summary>
		private readonly object _inProgressMutex;
		private TaskCompletionSource<TResult> _taskCompletionSrc;

		//Executes the task via the specified func or waits for currently executing task
		public Task<TResult> ExecuteAsync(Func<Task<TResult>> taskFunc)
		{
			return default(Task<TResult>);
		}

		/// <summary>
		/// Passes the outcome of the shared task to every caller waiting on the completion source.
		/// </summary>
		private void OnTaskCompleted(Task<TResult> task)
		{
		}
	}
}
