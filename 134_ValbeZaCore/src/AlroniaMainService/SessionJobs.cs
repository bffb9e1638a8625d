using System;
using System.Diagnostics;
using ValbeZa.Plugins.JobsScheduling;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// A piece of the session's work (a call to the main service) queued on its jobs scheduler.
    /// </summary>
    internal sealed class JobDescriptor
    {
        public Action Work { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Set on the ping the session's timer queues.
        /// </summary>
        public bool EnableRegularPingTimer { get; set; }
    }

    /// <summary>
    /// The session's names for the jobs scheduler's operations.
    /// </summary>
    internal static class SessionJobs
    {
        extension(JobsScheduler scheduler)
        {
            /// <summary>
            /// Runs the work at the scheduler's next poll, on a pool thread; a call that fails is traced
            /// and does not end the program.
            /// </summary>
            public IJobDescriptor QueueJob(JobDescriptor job)
            {
                return scheduler.EnqueueJob(job.Description, new ActionJob(d =>
                {
                    try
                    {
                        job.Work();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(DateTime.Now + ": " + job.Description + " failed: " + e, " jobs");
                    }
                }), DateTime.Now);
            }

            /// <summary>
            /// The scheduler polls its queue from its creation on: nothing is left to start.
            /// </summary>
            public void LaunchScheduler()
            {
            }
        }
    }
}
