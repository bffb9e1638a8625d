using System;
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins.JobsScheduling
{
    /// <summary>
    /// Represents a scheduler, which runs multiple jobs at specific time.
    /// </summary>
    public interface IJobsScheduler : IDisposable
    {
        /// <summary>
        /// Gets a collection of all registered jobs.
        /// </summary>
        /// <value>The jobs.</value>
        IEnumerable<IJobDescriptor> Jobs { get; }

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <returns>The description of this job.</returns>
        IJobDescriptor EnqueueJob(IJob job, DateTime scheduledTm);

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>The description of this job.</returns>
        IJobDescriptor EnqueueJob(IJob job, DateTime scheduledTm, object tag);

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <returns>The description of this job.</returns>
        IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm);

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>The description of this job.</returns>
        IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, object tag);

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <param name="repeatTs">Defines the repeat interval. If the value will be non zero then this job will be repeated
        ///                     again and again with the interval.
        ///                 </param>
        /// <returns>
        /// The description of this job.
        /// </returns>
        IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, TimeSpan repeatTs);

        /// <summary>
        /// Enqueues a job to be performed at a specific time. If ScheduledTm in past, job will be ran ASAP.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="job">The job.</param>
        /// <param name="scheduledTm">The scheduled TM.</param>
        /// <param name="repeatTs">Defines the repeat interval. If the value will be non zero then this job will be repeated again and again with the interval.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>The description of this job.</returns>
        IJobDescriptor EnqueueJob(string jobName, IJob job, DateTime scheduledTm, TimeSpan repeatTs, object tag);

        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="jobId">The job identifier.</param>
        void CancelJob(long jobId);

        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        void CancelJob(string jobName);

        /// <summary>
        /// Cancels all jobs.
        /// </summary>
        void CancelAllJobs();
    }
}
