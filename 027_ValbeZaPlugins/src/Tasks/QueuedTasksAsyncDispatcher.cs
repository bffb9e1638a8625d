using System.Threading.Tasks;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
	/// <summary>
	/// Dispatcher that runs queued async work one item at a time, in queue order.
	/// </summary>
	public sealed class QueuedTasksAsyncDispatcher
	{
		/// <summary>
		/// Shared count of pending work, used to decide whether a dequeue loop has to be started.
		/// </summary>
		private int _counter;
		/// <summary>
		/// ConcurrentQueue lets several threads enqueue work at once while it is dequeued in FIFO
		/// order.
		/// </summary>
		private readonly ConcurrentQueue<Func<Task>> _nameOfIt;

		//===========================================================================
		/// <summary>
		/// Queue a task as a Func which also will wait for any async/awaits to finish - Task.Factory.StartNew(func) does not support this
		/// NOTE: Awaits done within the task need to be ConfigureAwait(false) so that they don't resume execution on a different thread
		/// </summary>	
		/// <returns>A Task for the action starting and finishing. This does not wait for the action to complete.</returns>	
		public Task QueueTaskAsync(Action action)
		{
			return default(Task);
		}

		//===========================================================================	
		/// <summary>
		/// Queue a task as a Func which also will wait for any async/awaits to finish - Task.Factory.StartNew(func) does not support this
		/// </summary>	
		/// <returns>A task for the function</returns>	
		public Task<T> QueueTaskAsync<T>(Func<T> func)
		{
			return default(Task<T>);
		}

		//===========================================================================	
		/// <summary>
		/// Queue a task as a Func which also will wait for any async/awaits to finish - Task.Factory.StartNew(func) does not support this
		/// </summary>	
		/// <returns>A Task for the func starting and finishing. This does not wait for the func to complete.</returns>	
		public Task QueueTaskAsync(Func<Task> func)
		{
			return default(Task);
		}

		//===========================================================================	
		/// <summary>
		/// Queue a task as a Func which also will wait for any async/awaits to finish - Task.Factory.StartNew(func) does not support this
		/// </summary>	
		/// <returns>A task for the function</returns>	
		public Task<T> QueueTaskAsync<T>(Func<Task<T>> func)
		{
			return default(Task<T>);
		}

		/// <summary>
		/// Takes queued funcs off the queue one by one and awaits each before it starts the next.
		/// </summary>
		private async Task DequeueLoopAsync()
		{
		}
	}
}
