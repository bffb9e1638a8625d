/*
 * Describes one job registered with a JobsScheduler. Its id, name, job, repeat interval and tag
 * are fixed at creation, while the schedule timestamp and state can change. Setting State to a new
 * value raises StateChanged, and Run passes the descriptor itself to the job.
 */
using System;

namespace ValbeZa.Plugins.JobsScheduling
{
	internal sealed class JobDescriptor : IJobDescriptor
	{
		private readonly JobsScheduler _scheduler;
		private readonly long _id;
		private readonly string _name;
		private readonly IJob _job;
		private readonly TimeSpan _repeat;
		private readonly object _tag;
		private JobState _state;

		public JobDescriptor(JobsScheduler scheduler, long id, string name, IJob job, TimeSpan repeat, object tag)
		{
			_scheduler = scheduler;
			_id = id;
			_name = name;
			_job = job;
			_repeat = repeat;
			_tag = tag;
		}

		public JobsScheduler Scheduler
		{
			get { return _scheduler; }
		}

		public long Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public IJob Job
		{
			get { return _job; }
		}

		public DateTime ScheduleTimestamp { get; set; }
		
		public TimeSpan Repeat
		{
			get { return _repeat; }
		}

		public object Tag
		{
			get { return _tag; }
		}

		public JobState State
		{
			get { return _state; }
			set
			{
				// Assigning the current state again raises no event, so listeners see only real
				// transitions.
				if (_state == value) return;
				_state = value;
				OnStateChanged();
			}
		}

		public void Run()
		{
			// The job receives this descriptor, which gives it access to the scheduler, id, tag
			// and state.
			_job.Run(this);
		}

		public event EventHandler StateChanged;

        private void OnStateChanged()
		{
			// Copying the handler first stops a concurrent unsubscribe from nulling it between the
			// check and the call.
			var eh = StateChanged;
			eh?.Invoke(this, EventArgs.Empty);
		}
	}
}
