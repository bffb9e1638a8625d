/*
 * Runs jobs at their scheduled times from a timer that polls a time-ordered linked list, with a
 * dictionary from job Id to list node so cancellation by Id needs no search. Enqueue, cancel and
 * poll share one lock. Each tick only tries that lock, pops due jobs from the front and hands them
 * to the thread pool. One-shot jobs leave the queue when popped; repeating jobs are re-enqueued at
 * poll time plus their interval through the descriptor's ScheduleTimestamp setter.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using JobQueueNode =
        System.Collections.Generic.LinkedListNode<ValbeZa.Plugins.JobsScheduling.JobDescriptor>;

namespace ValbeZa.Plugins.JobsScheduling
{
	public sealed class JobsScheduler : IJobsScheduler, IDisposable
	{
		private readonly Timer m_jobPollingTimer;
		private readonly TimeSpan m_resolutionInterval;
		private long m_jobId = 0;
        #region queue

        private readonly Dictionary<long,     JobQueueNode> m_jobIdToQueueNodeDict;
		private readonly LinkedList<JobDescriptor>          m_jobQueue;

		#endregion

		private readonly object m_syncRoot;

		#region Ctor

		public JobsScheduler(TimeSpan resolutionInterval)
		{
			m_syncRoot         = new object();
			m_resolutionInterval = resolutionInterval;

			#region queue

			m_jobIdToQueueNodeDict   = new Dictionary<long,     JobQueueNode>();
			m_jobQueue               = new LinkedList<JobDescriptor>();

			#endregion

			m_jobPollingTimer = new Timer(PollForInactiveJobs, null, TimeSpan.Zero, resolutionInterval);
		}

		public JobsScheduler() : this(TimeSpan.FromMilliseconds(500))
		{}

		#endregion

		public IEnumerable<IJobDescriptor> Jobs
		{
			get
			{
				lock (m_syncRoot)
					return m_jobQueue.Select(n => (IJobDescriptor)n).ToArray();
			}
		}

		#region EnqueueJob

		public IJobDescriptor EnqueueJob(IJob job, DateTime scheduledTm)
		{
			return EnqueueJob(job, scheduledTm, null);
		}

		public IJobDescriptor EnqueueJob(IJob job, DateTime scheduledTm, object tag)
		{
			return EnqueueJob(null, job, scheduledTm, TimeSpan.Zero, tag);
		}

		public IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm)
		{
			return EnqueueJob(jobName, job, scheduledTm, null);
		}

		public IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, object tag)
		{
			return EnqueueJob(jobName, job, scheduledTm, TimeSpan.Zero, tag);
		}

		public IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, TimeSpan repeatTs)
		{
			return EnqueueJob(jobName, job, scheduledTm, repeatTs, null);
		}

		public IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, TimeSpan repeatTs, object tag)
		{
			if (string.IsNullOrEmpty(jobName))
				jobName = "Job_" + job.GetType().Name + "_" + DateTime.Now.GetHashCode();

			var descriptor = new JobDescriptor(this, m_jobId++, jobName, job, repeatTs, tag)
			{ ScheduleTimestamp = scheduledTm };

			lock (m_syncRoot)
				return GetInsertNode(descriptor).Value;
		}

		private JobQueueNode GetInsertNode(JobDescriptor descriptor)
		{
			// Reserves the Id first, and Add throws if it is already present; the null placeholder
			// is replaced once the node exists.
			m_jobIdToQueueNodeDict.Add(descriptor.Id, null);

			var node = m_jobQueue.First;

			while (node != null)
			{
				if (descriptor.ScheduleTimestamp <= DateTime.Now)
				{
					m_jobQueue.AddFirst(descriptor);
					m_jobIdToQueueNodeDict[descriptor.Id] = m_jobQueue.First;
					break;
				}

                // A due job goes to the front; otherwise it goes before the first future node that
                // is later than it, skipping past nodes. Example: now 10:01, queue 10:00, 10:05,
                // 10:10, new job at 10:07 lands before 10:10.
                if (node.Value.ScheduleTimestamp > DateTime.Now && node.Value.ScheduleTimestamp > descriptor.ScheduleTimestamp)
				{
					var newNode = m_jobQueue.AddBefore(node, descriptor);
					m_jobIdToQueueNodeDict[descriptor.Id] = newNode;
					break;
				}
				node = node.Next;
			}

			// Reached for an empty queue or when no later future node exists, so the job is
			// appended.
			if (node == null)
			{
				m_jobQueue.AddLast(descriptor);
				m_jobIdToQueueNodeDict[descriptor.Id] = m_jobQueue.Last;
			}

			return m_jobIdToQueueNodeDict[descriptor.Id];
		}
		#endregion

		public void CancelJob(long jobId)
		{
			lock (m_syncRoot)
			{
				if (!m_jobIdToQueueNodeDict.ContainsKey(jobId)) return;

				// A null node means the poller already popped a one-shot job, so only the key is
				// removed.
				if (m_jobIdToQueueNodeDict[jobId] != null)
					m_jobQueue.Remove(m_jobIdToQueueNodeDict[jobId]);

				m_jobIdToQueueNodeDict.Remove(jobId);
			}
		}

		public void CancelJob(string jobName)
		{
			lock (m_syncRoot)
			{
				// Only the first job with that name is cancelled; the nested call re-enters the
				// lock this thread holds.
				var j = m_jobQueue.FirstOrDefault(n => n.Name == jobName);
			    if (j != null)
					CancelJob(j.Id);
			}
		}

		public void CancelAllJobs()
		{
			lock (m_syncRoot)
			{
				m_jobIdToQueueNodeDict.Clear();
				m_jobQueue.Clear();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
				if (m_jobPollingTimer != null)
					m_jobPollingTimer.Dispose();
		}

		private void PollForInactiveJobs(object threadArgs)
		{
			// Skips this tick while an enqueue, cancel or earlier poll holds the lock.
			if (Monitor.TryEnter(m_syncRoot))
				PollForInactiveJobs();
		}

		private void ExecuteJobDelegate(object state)
		{
			var descriptor = (JobDescriptor) state;
			descriptor.State = JobState.Starting;
			descriptor.Job.Run(descriptor);

            // A job may set Done itself; any other state left after the run becomes Waiting.
            if (descriptor.State != JobState.Done)
                descriptor.State = JobState.Waiting;
		}

		private void PollForInactiveJobs()
		{
			try
			{
				// Guards against a first tick that runs before the constructor has stored the
				// timer.
				if (m_jobPollingTimer == null)
					return;

				// Stops the timer while the queue is drained so ticks do not overlap.
				m_jobPollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
				var currTm  = DateTime.Now;
				var jobNode = m_jobQueue.First;

				while (jobNode != null)
				{
					if (jobNode.Value.ScheduleTimestamp <= currTm)
					{
					    if (jobNode.Value.Repeat == TimeSpan.Zero)
						{
							// The null entry keeps the Id known, so a later CancelJob by Id only
							// drops the key.
							m_jobIdToQueueNodeDict[jobNode.Value.Id] = null;
							m_jobQueue.Remove(jobNode);
						}

						if (jobNode.Value.Repeat != TimeSpan.Zero)
                            jobNode.Value.ScheduleTimestamp = currTm.Add(jobNode.Value.Repeat);

                        ThreadPool.QueueUserWorkItem(ExecuteJobDelegate, jobNode.Value);

					    // Restarts from the head because the list just changed; a head that is not
					    // due ends the loop, relying on the time order.
					    jobNode = m_jobQueue.First;
					}
					else jobNode = null;
				}
			}
			finally
			{
				m_jobPollingTimer?.Change(m_resolutionInterval, m_resolutionInterval);
				if (Monitor.IsEntered(m_syncRoot))
					Monitor.Exit(m_syncRoot);
			}
		}
    }
}
