/*
 * TaskScheduler subclass holding the state of a scheduler with a concurrency cap: a linked list of
 * tasks, a maximum degree of parallelism, a count of delegates queued or running, and a per-thread
 * flag. The framework reaches it through the sealed overrides of QueueTask, TryExecuteTaskInline,
 * TryDequeue, GetScheduledTasks and MaximumConcurrencyLevel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
	public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
	{
		private readonly LinkedList<Task> _tasks;
		private readonly int _maxDegreeOfParallelism;

		private int _delegatesQueuedOrRunning;
		/// <summary>
		/// ThreadStatic gives every thread its own copy of this flag, each starting false, so
		/// setting it on one thread leaves the others unchanged.
		/// </summary>
		[ThreadStatic]
		private static bool _currentThreadIsProcessingItems;
		
		
		public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
		{
		}

		protected sealed override void QueueTask(Task task)
		{
		}

		private void NotifyThreadPoolOfPendingWork()
		{
		}

		protected sealed override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			return default(bool);
		}

		protected sealed override bool TryDequeue(Task task)
		{
			return default(bool);
		}

		public sealed override int MaximumConcurrencyLevel
		{
			
			get { return default(int); }
		}

		protected sealed override IEnumerable<Task> GetScheduledTasks()
		{
			return default(IEnumerable<Task>);
		}

		private void ProcessTasks(object _)
		{
		}
	}
}
