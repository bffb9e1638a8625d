namespace ValbeZa.Plugins.JobsScheduling
{
    /// <summary>
    /// Represents a job state.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// Members take implicit values in declaration order, so reordering changes them.
        /// </summary>
        Waiting,
        Starting,
        Finished,
        Done,
    }
}
