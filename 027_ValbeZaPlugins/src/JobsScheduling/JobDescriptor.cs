/*
 * Describes one job held by the scheduler that created it. Identity, job, repeat interval and tag
 * are fixed, while state and schedule time change. Moving the schedule time of a descriptor that
 * is still queued makes the scheduler drop it and enqueue a new descriptor, with a new Id, for the
 * same job. Every state assignment raises StateChanged, so outside code can follow each run.
 */
using JobQueueNode =
        System.Collections.Generic.LinkedListNode<ValbeZa.Plugins.JobsScheduling.JobDescriptor>;
using System;
using System.Linq;

namespace ValbeZa.Plugins.JobsScheduling
{
    internal sealed class JobDescriptor : IJobDescriptor
    {
        private readonly JobsScheduler m_scheduler;
        private readonly long m_jobId;
        private readonly string m_jobName;
        private readonly IJob m_job;
        private readonly TimeSpan m_repeatTime;
        private readonly object m_tag;

        private JobState m_state;
        private DateTime m_scheduleTs;
        private EventHandler m_stateChanged;

        public JobDescriptor(JobsScheduler scheduler, long jobId, string jobName, IJob job, TimeSpan repeatTime, object tag)
        {
            m_scheduler = scheduler;
            m_jobId = jobId;
            m_jobName = jobName;
            m_job = job;
            m_repeatTime = repeatTime;
            m_tag = tag;
            // Starts as Waiting at the current time; EnqueueJob then sets the real time through
            // its object initializer.
            m_state = JobState.Waiting;
            m_scheduleTs = DateTime.Now;
        }

        public JobsScheduler Scheduler
        {
            get { return m_scheduler; }
        }

        public long Id
        {
            get { return m_jobId; }
        }

        public string Name
        {
            get { return m_jobName; }
        }

        public IJob Job
        {
            get { return m_job; }
        }

        public DateTime ScheduleTimestamp
        {
            get { return m_scheduleTs; }
            set
            {
                m_scheduleTs = value;
                // Contains compares references against a snapshot, so during EnqueueJob's
                // initializer, before insertion, this returns early; for a queued job the
                // replacement carries a new Id and this instance is no longer queued.
                if (!Scheduler.Jobs.Contains(this))
                    return;
                Scheduler.CancelJob(Id);
                Scheduler.EnqueueJob(Name, Job, ScheduleTimestamp, Repeat, Tag);
            }
        }

        public TimeSpan Repeat
        {
            get { return m_repeatTime; }
        }

        public object Tag
        {
            get { return m_tag; }
        }

        public void Cancel()
        {
            Scheduler.CancelJob(Id);
        }

        public JobState State
        {
            get
            {
                return m_state;
            }
            set
            {
                // Raises the event on every assignment, even when the value is unchanged.
                m_state = value;
                OnStateChanged();
            }
        }

        public event EventHandler StateChanged
        {
            add
            {
                m_stateChanged += value;
            }
            remove
            {
                m_stateChanged -= value;
            }
        }

        private void OnStateChanged()
        {
            // Copying the handler list first means a handler removed on another thread cannot null
            // it between the check and the call; the event args passed are null.
            var stateChanged = m_stateChanged;
            if (stateChanged != null)
                stateChanged(this, null);
        }
    }
}
