namespace ValbeZa.Plugins.JobsScheduling
{
    /// <summary>
    /// Represents a job to run.
    /// </summary>
    public interface IJob
    {
        /// <summary>
        /// Runs this job.
        /// </summary>
        /// <param name="jobDesc">The job desc.</param>
        void Run(IJobDescriptor jobDesc);
    }
}
