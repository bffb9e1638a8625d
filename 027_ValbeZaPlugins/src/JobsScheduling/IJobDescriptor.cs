using System;

namespace ValbeZa.Plugins.JobsScheduling
{
    /// <summary>
    /// Represents a job in a row of the whole jobs list.
    /// </summary>
    public interface IJobDescriptor
    {
        /// <summary>
        /// Gets the scheduler.
        /// </summary>
        /// <value>The scheduler.</value>
        JobsScheduler Scheduler { get; }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        long Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the job.
        /// </summary>
        /// <value>The job.</value>
        IJob Job { get; }

        /// <summary>
        /// Gets the scheduled time.
        /// </summary>
        /// <value>The scheduled time.</value>
        DateTime ScheduleTimestamp { get; }

        /// <summary>
        /// Gets the repeat.
        /// </summary>
        /// <value>The repeat.</value>
        TimeSpan Repeat { get; }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        /// <value>The tag.</value>
        object Tag { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        JobState State { get; }

        /// <summary>
        /// Occurs when the state was changed.
        /// </summary>
        event EventHandler StateChanged;
    }
}
